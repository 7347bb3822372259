using UnityEngine;

/// <summary>
/// A bomb that explodes and reports once per round when the player touches it.
/// </summary>
public class KillObstacle : MonoBehaviour
{
    public Animator bombAnimation;
    public Animator bombRotation;

    public delegate void onDestroy();
    public static event onDestroy DestroyCallback;

    private bool _hit = false;

    /* Explodes the bomb and emits the destroy callback when the player collides with it */
    void OnTriggerEnter2D(Collider2D col)
    {
        // First, we check if the object is the player and if the game has already started
        if (col.gameObject.tag == "Player" && gameManager.gameStarted && !_hit)
        {
            // Set before playing and emitting, so repeat triggers in the same round are ignored
            // until ReEnableBomb runs.
            _hit = true;

            bombAnimation.Play("BombExplodeAnimation");

            // Second, if the callback is not null, it means that someone is listening to its output 
            if (DestroyCallback != null)
            {
                // Finally, we emmit the callback
                DestroyCallback();
            }
        }

        // Before the game starts, any trigger entry resets the bomb for the next round.
        if (!gameManager.gameStarted)
                ReEnableBomb();

    }

    private void ReEnableBomb()
    {
        _hit = false;
        bombAnimation.Play("BombIddleAnimation");
        // Each reset gives the spin a random speed between 0.5 and 3.
        bombRotation.speed = Random.Range(0.5f, 3);
    }

    void Start()
    {
        ReEnableBomb();
    }
}
