using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Initializes OneSignal push notifications on start; its callback body is empty, so a notification
/// triggers no game logic.
/// </summary>
public class OneSignalScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		OneSignal.Init ("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}

	private void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
