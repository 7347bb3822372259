/*
 * Sets the rigidbody's horizontal velocity on every physics step from a shared static base speed,
 * reset in each instance's Awake, plus this object's offset.
 */
using UnityEngine;

public class objectsVelocity : MonoBehaviour {

    public float offSetSpeed;
    public static Vector2 setVelocity = new Vector2(0, 0);
    private Rigidbody2D _body2d;
    /* Initialize any variables or game state before the game starts*/
    void Awake()
    {
        setVelocity = new Vector2(gameManager.GAMESPPED, 0);
        _body2d = GetComponent<Rigidbody2D>();
    }

    /* Implementing MOVEMENT  */
    void FixedUpdate()
    {
        if (gameManager.gameStarted)
        {
            _body2d.velocity = new Vector2(setVelocity.x + this.offSetSpeed, 0);
        }

        else
        {
            // Before the game starts, only a tenth of the offset is added; offset 10 gives base
            // plus 1.
            _body2d.velocity = new Vector2(setVelocity.x + this.offSetSpeed/10, 0);
        }
    }
}
