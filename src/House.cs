using UnityEngine;

/// <summary>
/// The house the zombies punch. The punch that takes its last health ends the game.
/// </summary>
public class House : MonoBehaviour
{
    public int health;

    public void Damage()
    {
        health--;
        if (IsDead())
        {
            Initiate.Fade("GameOver", Color.black, 3.0f);
        }
    }

    public bool IsDead()
    {
        return health <= 0;
    }
}
