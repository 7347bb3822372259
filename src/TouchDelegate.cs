using UnityEngine;

/// <summary>
/// Turns a press on the screen and the back key into static events that any script can listen to.
/// </summary>
public class TouchDelegate : MonoBehaviour {

	public delegate void onTouch();
	public static event onTouch TouchDetected = delegate() {};
	public static event onTouch QuitDetected = delegate() {};

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			TouchDetected();
		}

		// Escape is the Android back key.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			QuitDetected();
		}
	}
}
