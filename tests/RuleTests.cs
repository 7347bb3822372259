/*
 * Each test starts from Launch.Fresh, which resets the game's statics and clears PlayerPrefs, then
 * drives UIManager, gameManager and the object pool directly or through frames, taps and waits.
 * Assertions read panels, saved records, pooled objects or console output. Tests share these
 * statics, so they run one at a time and must not rely on state left by another test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests {

	[Fact]
	public void DigitsSpellZeroOneAndSeveralDigits () {
		UIManager ui = Launch.Menu (Launch.Fresh ()).Ui;
		// Zero hides the distance panel instead of showing "0", while a final score of zero still
		// shows the digit.
		ui.UpdateDistanceLeft (0);
		Assert.False (ui.PanelDistance.activeSelf);
		ui.UpdateDistanceLeft (5);
		Assert.Equal ("5", Scene.Number (ui.PanelDistance, ui.digits));

		ui.ShowGameOver ();
		ui.ShowFinalScore (472);
		Assert.Equal ("472", Scene.Number (ui.PanelGameOver, ui.ScoreDigits));
		ui.ShowFinalScore (0);
		Assert.Equal ("0", Scene.Number (ui.PanelGameOver, ui.ScoreDigits));

		ui.UpdateTryPanel (1234);
		Assert.Equal ("1234", Scene.Number (ui.PanelTry, ui.TryDigits));
		// Four try digits also shift the try number to an anchored x of 650.
		Assert.Equal (650, ui.TryNumber.GetComponent<RectTransform> ().anchoredPosition.x);
	}

	/// <summary>
	/// What each of ten game overs shows: G the game-over panel, I an interstitial, A the
	/// remove-ads offer, R the rate prompt.
	/// </summary>
	static string Rotation (UIManager ui) {
		string shown = "";
		for (int run = 0; run < 10; run++) {
			string printed = Launch.Output (ui.ShowRndAd);
			// Console output is checked first, so an interstitial counts as "I" even though the
			// assertion below still needs one of the panels to be active.
			shown += printed.Contains ("showInterstitial") ? "I" : ui.PanelAds.activeSelf ? "A" : ui.PanelRate.activeSelf ? "R" : "G";
			Assert.True (ui.PanelGameOver.activeSelf || ui.PanelAds.activeSelf || ui.PanelRate.activeSelf);
			// All three panels are hidden so that the next game over is not read from this one's
			// leftover state.
			ui.PanelGameOver.SetActive (false);
			ui.PanelAds.SetActive (false);
			ui.PanelRate.SetActive (false);
		}
		return shown;
	}

	[Fact]
	public void AdsRotateOverTenRunsUnlessRemovedOrRated () {
		UIManager ui = Launch.Menu (Launch.Fresh ()).Ui;
		Assert.Equal ("GIGAGGRGII", Rotation (ui));
		// A second call gives the same ten letters, so the pattern repeats every ten game overs.
		Assert.Equal ("GIGAGGRGII", Rotation (ui));
		gameManager.ARDRATE = true;
		// With ARDRATE set, only the rate slot falls back to the game-over panel; with NOADS also
		// set, every slot does.
		Assert.Equal ("GIGAGGGGII", Rotation (ui));
		gameManager.NOADS = true;
		Assert.Equal ("GGGGGGGGGG", Rotation (ui));
		gameManager.ARDRATE = false;
		// With NOADS set and ARDRATE cleared, the rate prompt appears only on the tenth game over.
		Assert.Equal ("GGGGGGGGGR", Rotation (ui));
	}

	[Fact]
	public void TheRecordIsKeptPerWeekdayAndForTheRandomMode () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		Launch.Hit (scene);
		// The run's record is stored under today's weekday name; the other six days and
		// "RandomTile" stay at zero.
		float record = PlayerPrefs.GetFloat (Launch.Today);
		Assert.True (record > 0);
		foreach (DayOfWeek day in Enum.GetValues (typeof (DayOfWeek)))
			if (day.ToString () != Launch.Today) Assert.Equal (0, PlayerPrefs.GetFloat (day.ToString ()));
		Assert.Equal (0, PlayerPrefs.GetFloat ("RandomTile"));

		// Again keeps PlayerPrefs, so the menu shows the saved record until changeMode switches
		// the display to "-".
		scene = Launch.Menu (Launch.Again ());
		Assert.Equal (record.ToString (), Scene.Number (scene.Ui.PanelDistance, scene.Ui.digits));
		scene.Game.changeMode ();
		Assert.Equal ("-", Scene.Number (scene.Ui.PanelDistance, scene.Ui.digits));
		Launch.Run (scene);
		// The extra half second lets the random-mode run travel farther, so its record beats the
		// daily one, which stays unchanged.
		scene.Wait (0.5f);
		Launch.Hit (scene);
		Assert.True (PlayerPrefs.GetFloat ("RandomTile") > record);
		Assert.Equal (record, PlayerPrefs.GetFloat (Launch.Today));
	}

	[Fact]
	public void DailyTilesComeInTheirOrderAndWrap () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		scene.Tap (600, 425);
		// Pooled children are collected whether active or not, keeping only those that carry
		// KillObstacle.
		Func<Transform[]> bombs = () => gameObjectUtil._pools.Values.SelectMany (pool => pool.transform.Cast<Transform> ())
			.Where (bomb => bomb.GetComponent<KillObstacle> () != null).ToArray ();
		Launch.Until (scene, () => bombs ().Length == 4);
		Assert.True (gameManager.gameStarted);
		TileStruct today = (TileStruct)Resources.Load ("ScriptableObject/" + Launch.Today, typeof (TileStruct));
		string[] spawned = bombs ().OrderBy (bomb => bomb.position.x).Select (bomb => bomb.gameObject.name).ToArray ();
		// The fourth spawn repeats tile 0, so the expected order wraps after three tiles.
		string[] expected = new[] { 0, 1, 2, 0 }.Select (i => today.tiles[i].name + "(Clone)").ToArray ();
		Assert.Equal (expected, spawned);
	}

	[Fact]
	public void APoolReusesTheLastInactiveInstanceAndGrowsWhenNoneIsFree () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		GameObject first = gameObjectUtil.Instantiate (scene.Bombs[1], new Vector3 (2000, 550));
		GameObject second = gameObjectUtil.Instantiate (scene.Bombs[1], new Vector3 (2200, 550));
		Assert.NotSame (first, second);
		gameObjectUtil.Destroy (first);
		gameObjectUtil.Destroy (second);
		Assert.False (first.activeSelf || second.activeSelf);

		GameObject reused = gameObjectUtil.Instantiate (scene.Bombs[1], new Vector3 (2800, 550));
		// The later destroyed instance is handed out first, and it comes back active at the new
		// position.
		Assert.Same (second, reused);
		Assert.True (reused.activeSelf);
		Assert.Equal (new Vector3 (2800, 550), reused.transform.position);
		Assert.Equal (new Vector2 (0, 50), reused.GetComponent<BoxCollider2D> ().offset);
	}

	[Fact]
	public void OnlyBombsMovingAwayOffScreenAreRecycled () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		GameObject right = gameObjectUtil.Instantiate (scene.Bombs[0], new Vector3 (1400, 100));
		scene.Wait (0.2f);
		Assert.True (right.activeSelf);

		GameObject left = gameObjectUtil.Instantiate (scene.Bombs[2], new Vector3 (-1400, 1200));
		// With setVelocity.x at 100, the bomb past the right edge is recycled, while the one past
		// the left edge stays active.
		objectsVelocity.setVelocity.x = 100;
		scene.Wait (0.2f);
		Assert.True (left.activeSelf);
		Assert.False (right.activeSelf);
	}

	[Fact]
	public void TheFishTouchingThePlayerEndsEachRunOnce () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		for (int run = 0; run < 2; run++) {
			Launch.Run (scene);
			string printed = Launch.Output (() => {
				scene.Tap (100, 300);
				scene.Wait (0.5f);
			});
			Assert.False (gameManager.gameStarted);
			// Even with half a second of further contact, the kill must be logged exactly once per
			// run, on the first run and after a replay.
			Assert.Equal (1, Launch.Count (printed, "action=Player Kill"));
			Launch.Replay (scene);
		}
	}

	[Fact]
	public void AHitBombIsResetByATouchBetweenRuns () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		GameObject bomb = Launch.Hit (scene);
		Vector3 fish = Launch.Fish ().transform.position;
		// Moving the bomb away for a frame and then back gives the physics a new contact for the
		// same bomb.
		bomb.transform.position = new Vector3 (2000, 100);
		scene.Frame ();
		bomb.transform.position = fish;
		scene.Frame ();
		Launch.Until (scene, () => Time.timeScale == 0);
		// After the slow motion ends, a tap starts a new run directly.
		scene.Tap (600, 300);
		Assert.True (gameManager.gameStarted);

		bomb.transform.position = new Vector3 (2000, 100);
		scene.Frame ();
		bomb.transform.position = Launch.Fish ().transform.position;
		scene.Frame ();
		// The bomb that hit the fish in the earlier run still ends this one.
		Assert.False (gameManager.gameStarted);
	}
}
