// Stand-in for the OneSignal push plug-in, not OneSignal's code: with no server there is no
// notification to hand to the handler, which it keeps. Init prints one line.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal {
	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	internal static NotificationReceived handler;

	public static void Init (string appId, string googleProjectNumber, NotificationReceived notificationHandler) {
		Debug.Log ("[OneSignal] Init " + appId + " " + googleProjectNumber);
		handler = notificationHandler;
	}
}
