using UnityEngine;

public class obstacle : MonoBehaviour, IRecycle
{
    /* Collider size and position offset */
    public Vector2 colliderOffset = Vector2.zero;

    /* Resize the 2d collider based on a given offset */
    public void Restart()
    {
        // Fits the collider to the sprite bounds, adds the Y offset, and anchors it from the
        // bottom upward.
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        BoxCollider2D coll = GetComponent<BoxCollider2D>();

        // Reset the collider's size
        Vector3 colliderSize = sr.bounds.size;

        // Add the offset to the Y axis size
        colliderSize.y += colliderOffset.y;

        coll.size = colliderSize;

        // Adjust the offset value of the collider
        coll.offset = new Vector2(-colliderOffset.x, coll.size.y / 2- colliderOffset.y);
    }

    // Implemented as defined in the interface but no need to use it
    public void ShutDown()
    {}
}
