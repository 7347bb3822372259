using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch: the stand-in's and the game's statics back to their first
/// values, the example's scene built and its first frame run.
/// </summary>
static class Launch {

	public static string Today { get { return DateTime.Now.DayOfWeek.ToString (); } }

	/// <summary>
	/// A first launch: nothing saved.
	/// </summary>
	public static Scene Fresh () {
		UnityPlayer.Reset (typeof (gameManager).Assembly);
		PlayerPrefs.DeleteAll ();
		return Again ();
	}

	/// <summary>
	/// A launch that finds what the earlier ones saved.
	/// </summary>
	public static Scene Again () {
		UnityPlayer.Reset (typeof (gameManager).Assembly);
		Scene scene = new Scene ();
		scene.Frame ();
		return scene;
	}

	/// <summary>
	/// The folder opened and the menu's first frame run.
	/// </summary>
	public static Scene Menu (Scene scene) {
		scene.Game.PlaceObjects ();
		scene.Frame ();
		return scene;
	}

	/// <summary>
	/// The press button, then the frames until the big fish is in place.
	/// </summary>
	public static BigFishIA Run (Scene scene) {
		scene.Ui.HideUI ();
		scene.Game.ResetGame ();
		Until (scene, () => Fish ().transform.position.x == 1200);
		return Fish ();
	}

	public static BigFishIA Fish () {
		return (BigFishIA)UnityEngine.Object.FindObjectOfType (typeof (BigFishIA));
	}

	/// <summary>
	/// A bomb where the big fish is, and the frame whose physics brings them together.
	/// </summary>
	public static GameObject Hit (Scene scene) {
		GameObject bomb = gameObjectUtil.Instantiate (scene.Bombs[0], Fish ().transform.position);
		scene.Frame ();
		return bomb;
	}

	/// <summary>
	/// The end of the game-over slow motion, then the replay button.
	/// </summary>
	public static void Replay (Scene scene) {
		Until (scene, () => Time.timeScale == 0);
		scene.Ui.MountSameGameType ();
		scene.Game.PlaceObjects ();
		scene.Frame ();
	}

	public static void Until (Scene scene, Func<bool> done) {
		for (int frame = 0; frame < 600 && !done (); frame++) scene.Frame ();
		Assert.True (done ());
	}

	public static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static int Count (string text, string part) {
		return text.Split (part).Length - 1;
	}
}
