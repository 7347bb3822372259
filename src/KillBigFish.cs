using UnityEngine;

/// <summary>
/// Reports a hit on the big fish while the game is running. Listeners subscribe to the static
/// event.
/// </summary>
public class KillBigFish : MonoBehaviour
{
    public delegate void onDestroy();
    public static event onDestroy DestroyCallback;

    /* Emits the destroy callback when the player collides with the attached game object */
    void OnTriggerEnter2D(Collider2D col)
    {
        // First, we check if the object is the player and if the game has already started
        if (col.gameObject.tag == "Player" && gameManager.gameStarted)
        {
            // Second, if the callback is not null, it means that someone is listening to its output 
            if (DestroyCallback != null)
            {
                // Finally, we emmit the callback
                DestroyCallback();
            }
        }
    }
}
