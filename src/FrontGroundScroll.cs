/*
 * When x drops below minus pixelPerfectCamera.nativeResolution.x, the object jumps to plus that
 * value, keeping y and z, so the layer loops.
 */
using UnityEngine;

public class FrontGroundScroll : MonoBehaviour
{
    void Update()
    {
        if (gameObject.transform.position.x < pixelPerfectCamera.nativeResolution.x * -1)
        {
            gameObject.transform.position = new Vector3(pixelPerfectCamera.nativeResolution.x, gameObject.transform.position.y, gameObject.transform.position.z);
        }
    }
}
