/*
 * Spins its object clockwise around z at a set revolutions-per-minute rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float rotationsPerMinute;

    private void Update()
    {
        // One RPM is 6 degrees per second; the minus sign makes the turn clockwise.
        transform.Rotate(0, 0, -6 * rotationsPerMinute * Time.deltaTime);
    }
}
