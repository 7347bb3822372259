using UnityEngine;

/// <summary>
/// Removes the object once it is beyond the screen edge and still moving away from it.
/// </summary>
public class destroyOffscreen : MonoBehaviour
{
    private bool _offscreen;
    private float _offscreenX;
    private Rigidbody2D _body2d;
    // This is configurable from the Unity Editor
    public float offset = 16;

    /*Awake is used to initialize any variables or game state before the game starts*/
    void Awake()
    {
        _body2d = GetComponent<Rigidbody2D>(); 
    }

    void Start()
    {
        // Calculate half the screen width in units plus the offset
        _offscreenX = Screen.width / pixelPerfectCamera.pixelsToUnits / 2 + offset;
    }

    // Update is called once per frame (variable length update insted fixedupdate)
    void Update()
    {
        // Get the object's X position
        float x = transform.position.x;

        // Get the object's X velocity
        float velocity = _body2d.velocity.x;

        // Check if the object's X distance from the center exceeds the limit (it means the object may be offscreen)
        if (Mathf.Abs(x) > _offscreenX)
        {
            // Goes left and we are too far left for the screen width
            if (velocity < 0 && x < -_offscreenX)
            {
                _offscreen = true;
            }
            // Goes right and we are too far right for the screen width
            else if (velocity > 0 && x > _offscreenX)
            {
                _offscreen = true;
            }
        }
        else
        {
            // Clearing the flag here lets an object that comes back inside the limit stay alive.
            _offscreen = false;
        }

        // Check if object has left the boundaries of the screen and then destroy it
        if (_offscreen)
        {
            OnOutOfBounds();
        }
    }

    public void OnOutOfBounds()
    {
        _offscreen = false;

        // Goes through gameObjectUtil so that pooled objects can be recycled.
        gameObjectUtil.Destroy(gameObject);
    }
}
