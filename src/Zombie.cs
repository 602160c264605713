/*
 * Controls one zombie, which walks toward a target the spawner sets and switches to punching once
 * it is close. Each punch damages the House-tagged object while that house is alive, and a killed
 * zombie fades out while particles play. Start caches components, finds the house and the
 * AudioManager, and sets the Walking state, so SetTarget only needs to be called before the first
 * Update.
 */
using UnityEngine;
using System.Collections;

public class Zombie : MonoBehaviour
{
    private string ANIMATION_STATE_PARAMETER = "state";

    private Vector2 target;
    public float speed;
    public ParticleSystem particles;

    private ZombieState state;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private House house;
    private AudioManager audioManager;



    void Start()
	{
        state = ZombieState.Walking;
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        house = GameObject.FindGameObjectWithTag("House").GetComponent<House>();
        audioManager = (AudioManager)GameObject.FindObjectOfType(typeof(AudioManager));

        // The integer Range excludes its maximum, so one of ZombieSound1 to ZombieSound7 plays.
        var number = Random.Range(1, 8);
        audioManager.Play("ZombieSound" + number);
    }



    public void SetTarget(Vector2 target)
    {
        this.target = target;
    }



    void Update()
    {
        switch (state)
        {
            case ZombieState.Walking:
                var step = speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, target, step);
                // Arrival is measured with the zombie's y forced to 0; within 1 unit of the
                // target, walking stops.
                var position = new Vector2(transform.position.x, 0);
                if (Vector2.Distance(position, target) <= 1f)
                {
                    TransitionToPunchState();
                }
                break;
            case ZombieState.Punching:
                break;
            case ZombieState.Dead:
                break;
        }
    }



    private void TransitionToPunchState()
    {
        state = ZombieState.Punching;
        // The enum's integer value, 1 for Punching, becomes the animator's state parameter.
        animator.SetInteger(ANIMATION_STATE_PARAMETER, (int) ZombieState.Punching);
    }



    void Punch()
    {
        // Once the house is dead, punches play no sound and deal no damage.
        if (!house.IsDead())
        {
            audioManager.Play("Punch");
            house.Damage();
        }
    }



    public void Kill()
    {
        state = ZombieState.Dead;
        // The coroutine is started by name, so renaming FadeOut would break the fade without a
        // compile error.
        StartCoroutine("FadeOut");
        particles.Play();
    }
    


    IEnumerator FadeOut()
    {
        // Alpha drops by 0.05 every 0.02 seconds, about 21 steps or 0.42 seconds. The -0.05 bound
        // absorbs float drift so the final step still reaches roughly zero.
        for (var alpha = 1f; alpha >= -0.05f; alpha -= 0.05f)
        {
            var color = spriteRenderer.material.color;
            color.a = alpha;
            spriteRenderer.material.color = color;
            yield return new WaitForSeconds(0.02f);
        }
    }
}
