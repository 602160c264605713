/*
 * Spawns zombies alternately at the left and right screen edges, at intervals that shrink toward a
 * one-second floor, and keeps them in spawn order. Spawning is a self-rescheduling Invoke chain
 * that begins two seconds after Start and never starts when difficulty is Free.
 * DestroyClosestZombie removes the oldest zombie and adds a point. ResumeAfterContinue kills every
 * zombie and lengthens the interval again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZombieSpawner : MonoBehaviour
{

    public Zombie zombiePrefab;
    public Transform leftTarget;
    public Transform rightTarget;

    private const float initialDelay = 3f;

    private float delay = initialDelay;
    private float decreaseAmount = 0.05f;
    private float minimumDelay = 1f;

    private int LEFT = 0;
    private int RIGHT = 1;

    private int side = 0;

    private List<Zombie> zombies = new List<Zombie>();

    // Use this for initialization
    void Start()
    {
        GameResult.score = 0;
        Invoke("Spawn", 2);
    }


    void Spawn()
    {
        if (Configuration.difficulty != Difficulty.Free)
        {
            var next = GetDelay();
            // This local shadows the side field; its value of 0 or 1 is also used as the viewport
            // x, meaning the left or right edge.
            var side = GetSide();

            var camera = Camera.main;
            // At viewport height 0.47 and the near clip plane, the zombie appears just off the
            // chosen edge.
            var position = camera.ViewportToWorldPoint(new Vector3(side, 0.47f, camera.nearClipPlane));
            var zombie = Instantiate(zombiePrefab, position, transform.rotation, transform);

            if (side == LEFT)
            {
                zombie.SetTarget(leftTarget.position);
            }
            if (side == RIGHT)
            {
                // Right-side zombies are mirrored so they face left, toward their target.
                zombie.GetComponent<SpriteRenderer>().flipX = true;
                zombie.SetTarget(rightTarget.position);
            }

            zombies.Add(zombie);
            Invoke("Spawn", next);
        }
    }



    float GetDelay()
    {
        // Delay is reduced before the floor is applied: from 3, intervals run 2.95, 2.9 and so on,
        // reaching 1 after 40 spawns. The field itself keeps falling below 1.
        return Mathf.Max(delay -= decreaseAmount, minimumDelay);
    }



    int GetSide()
    {
        // Post-increment alternates 0, 1, 0, …, so the first zombie comes from the left.
        return side++ % 2;
    }



    public void DestroyClosestZombie()
    {
        if (zombies.Count > 0)
        {
            // Index 0 holds the earliest-spawned zombie still alive.
            var zombie = zombies[0];
            zombies.RemoveAt(0);
            Remove(zombie);
            GameResult.score++;
        }
    }



    public void ResumeAfterContinue()
    {
        foreach (var zombie in zombies)
        {
            Remove(zombie);
        }

        zombies.Clear();
        // Moves delay halfway back toward 3. For example, 2.0 becomes 2.5. A delay that has fallen
        // below the floor counts as 1, so 0.5 becomes 1.5.
        delay += (initialDelay - Mathf.Max(delay, minimumDelay)) / 2;
    }



    void Remove(Zombie zombie)
    {
        // Disabling the animator freezes the current pose before the fade starts.
        zombie.GetComponent<Animator>().enabled = false;
        zombie.Kill();

        // The object is destroyed after 1.5 seconds, which is longer than the zombie's roughly
        // 0.42-second fade.
        StartCoroutine(Fade(zombie, 1.5f));
    }



    private IEnumerator Fade(Zombie zombie, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Destroy(zombie.gameObject);
    }
}
