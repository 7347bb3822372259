using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the scene as the Unity player would: one command a line from standard input, then a status
/// line of what the screen shows.
/// </summary>
public static class Program {

	const string Usage = "commands: wait SECONDS | tap X Y | back | click Type.Method | gizmos";

	public static void Main () {
		Scene scene = new Scene ();
		scene.Frame ();
		Console.WriteLine (scene.Status ());
		string line;
		while (!UnityPlayer.quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (scene, line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				// As Unity's console would show it; the game goes on.
				Console.WriteLine (e);
			}
			Console.WriteLine (scene.Status ());
		}
	}

	static void Run (Scene scene, string[] words) {
		switch (words.Length == 0 ? "" : words[0]) {
		case "wait":
			scene.Wait (float.Parse (words[1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			scene.Tap (float.Parse (words[1], CultureInfo.InvariantCulture), float.Parse (words[2], CultureInfo.InvariantCulture));
			break;
		case "back":
			UnityPlayer.Key (KeyCode.Escape);
			scene.Frame ();
			break;
		case "click":
			Click (words[1]);
			scene.Frame ();
			break;
		case "gizmos":
			UnityPlayer.DrawGizmos ();
			break;
		default:
			Console.WriteLine (Usage);
			break;
		}
	}

	/// <summary>
	/// A button: the public parameterless method of the scene's active component of that type.
	/// </summary>
	static void Click (string button) {
		string[] parts = button.Split ('.');
		Type type = typeof (gameManager).Assembly.GetType (parts[0]);
		MethodInfo method = type == null ? null : type.GetMethod (parts[1], Type.EmptyTypes);
		UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType (type);
		if (method == null || target == null) {
			Console.WriteLine ("no button " + button + " on the screen");
			return;
		}
		method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
