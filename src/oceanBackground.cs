/*
 * Scales the object to cover the screen in whole texture tiles, and sets the material's texture
 * scale to the tile counts so the texture repeats once per tile.
 */
using UnityEngine;

public class oceanBackground : MonoBehaviour {

    public int textureSize = 32;
    public bool scaleHorizontally = true;
    public bool scaleVertically = true;

    void Start () {
        // With width 1024, textureSize 32 and scale 2, this gives 16 tiles across.
        float xScale = (scaleHorizontally) ? Mathf.Ceil(Screen.width / (textureSize *  pixelPerfectCamera.scale)) : 1;
        float yScale = (scaleVertically) ? Mathf.Ceil(Screen.height / (textureSize * pixelPerfectCamera.scale)) : 1;
     
        transform.localScale = new Vector3(xScale * textureSize, yScale * textureSize, 1);
        GetComponent<Renderer>().material.mainTextureScale = new Vector3(xScale, yScale, 1);
    }
}
