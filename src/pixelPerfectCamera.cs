/*
 * Sizes an orthographic camera so the 2560-wide native layout fills the screen width. The
 * resulting scale and the native resolution are exposed statically for gameplay code.
 */
using UnityEngine;

public class pixelPerfectCamera : MonoBehaviour
{

	public static float pixelsToUnits = 1;
	public static float scale = 1;
	public static Vector2 nativeResolution = new Vector2(2560,1920); // nativeResolution for horizontal fit
	Camera mainCamera;

	void Awake() {
		mainCamera = GetComponent<Camera>();
		if(mainCamera.orthographic) {
			// Example for a 1280×720 screen: scale 0.5, pixelsToUnits 0.5, orthographic size
			// 720/2/0.5 = 720, and the camera sits at (1280, 720), so the view spans 2560 wide.
			scale = Screen.width/nativeResolution.x;
			pixelsToUnits *= scale;
			float desiredOrtho = Screen.height/2f/pixelsToUnits;
			mainCamera.orthographicSize = desiredOrtho;
			transform.position = new Vector3(nativeResolution.x/2,mainCamera.orthographicSize);

		}
	}		

	void OnDrawGizmos() 
	{
		// The red box marks 75% of the native height.
		float safeArea = 0.75f;
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireCube(new Vector3(transform.position.x, (nativeResolution.y/2), transform.position.z), new Vector3(nativeResolution.x, nativeResolution.y, -100));

		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(new Vector3(transform.position.x, (nativeResolution.y/2) * safeArea, transform.position.z), new Vector3(nativeResolution.x, nativeResolution.y * safeArea, -100));
	}


}
