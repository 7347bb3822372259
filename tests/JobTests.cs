using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, through the scene as the example builds it.
/// </summary>
public class JobTests {

	[Fact]
	public void LaunchShowsTheStartScreenSignsInAndFitsTheScreen () {
		Scene scene = null;
		string printed = Launch.Output (() => scene = Launch.Fresh ());
		Assert.True (scene.Game.StartScreen.activeSelf && scene.Game.Folder.activeSelf);
		Assert.True (Social.localUser.authenticated);
		Assert.Contains ("[OneSignal] Init", printed);
		Assert.Equal (960, Camera.main.orthographicSize);
		Assert.Equal (new Vector3 (1280, 960), Camera.main.transform.position);
		Component ocean = (Component)Object.FindObjectOfType (typeof (oceanBackground));
		Assert.Equal (new Vector3 (32 * 80, 32 * 60, 1), ocean.transform.localScale);
		Assert.Equal (new Vector2 (80, 60), ocean.GetComponent<Renderer> ().material.mainTextureScale);
		float cloudSpeed = ((Component)Object.FindObjectOfType (typeof (CloudScript))).GetComponent<Animator> ().speed;
		Assert.InRange (cloudSpeed, 0.2f, 0.8f);
		Assert.InRange (((Component)Object.FindObjectOfType (typeof (Grass))).GetComponent<Animator> ().speed, 0, 1);

		AudioSource music = scene.Game.GetComponent<AudioSource> ();
		scene.Wait (1.9f);
		Assert.False (music.isPlaying);
		scene.Wait (0.6f);
		Assert.True (music.isPlaying && music.volume > 0.5f);
	}

	[Fact]
	public void TheFolderOpensTheMenuWithTodaysRecordAndTries () {
		Launch.Fresh ();
		PlayerPrefs.SetFloat (Launch.Today, 42);
		PlayerPrefs.SetInt ("tryCounter", 6);
		Scene scene = Launch.Again ();
		string printed = Launch.Output (() => Launch.Menu (scene));
		UIManager ui = scene.Ui;
		Assert.True (ui.canvas.activeSelf);
		Assert.Contains ("[BannerView] Show", printed);
		Assert.True (((GameObject)typeof (UIManager).GetField ("Img" + Launch.Today).GetValue (ui)).activeSelf);
		Assert.False (ui.ImgRandom.activeSelf);
		Assert.Equal (ui.UiColor[0], ui.BtGameType.GetComponent<Image> ().color);
		Assert.Equal ("42", Scene.Number (ui.PanelDistance, ui.digits));
		Assert.Equal ("6", Scene.Number (ui.PanelTry, ui.TryDigits));
		Component player = (Component)Object.FindObjectOfType (typeof (KillBigFish));
		Assert.Equal (new Vector3 (1400, 600), player.transform.position);
	}

	[Fact]
	public void ChangingModeSwitchesColoursImageFolderAndRecord () {
		Launch.Fresh ();
		PlayerPrefs.SetFloat ("RandomTile", 77);
		Scene scene = Launch.Menu (Launch.Again ());
		UIManager ui = scene.Ui;
		Animator folder = ui.folder.GetComponent<Animator> ();

		scene.Game.changeMode ();
		Assert.Equal (1, folder.GetInteger ("Transiction"));
		Assert.True (ui.ImgRandom.activeSelf);
		Assert.Equal (ui.UiColor[1], ui.ImgMeters.color);
		Assert.Equal ("77", Scene.Number (ui.PanelDistance, ui.digits));

		scene.Game.changeMode ();
		Assert.Equal (0, folder.GetInteger ("Transiction"));
		Assert.False (ui.ImgRandom.activeSelf);
		Assert.Equal ("-", Scene.Number (ui.PanelDistance, ui.digits));
	}

	[Fact]
	public void PressStartsARunWithTodaysTilesAndSavesTheTry () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		Assert.True (gameManager.gameStarted);
		Assert.False (scene.Ui.BTPress.activeSelf);
		TileStruct today = (TileStruct)Resources.Load ("ScriptableObject/" + Launch.Today, typeof (TileStruct));
		Component bomb = (Component)Object.FindObjectOfType (typeof (KillObstacle));
		Assert.Equal (today.tiles[0].name + "(Clone)", bomb.gameObject.name);
		Assert.Equal (2, PlayerPrefs.GetInt ("tryCounter"));
	}

	[Fact]
	public void ARunCountsDistanceAndCelebratesNearTheRecord () {
		Launch.Fresh ();
		PlayerPrefs.SetFloat (Launch.Today, 30);
		Scene scene = Launch.Menu (Launch.Again ());
		Launch.Run (scene);
		UIManager ui = scene.Ui;
		int distance = int.Parse (Scene.Number (ui.PanelCurDigits, ui.CurDigits));
		Assert.InRange (distance, 5, 12);
		Assert.Equal ((30 - distance).ToString (), Scene.Number (ui.PanelDistance, ui.digits));
		Assert.True (scene.Game.lineDistance.position.x < 2560);
		Assert.True (scene.Game._particleDistance.isPlaying);
		Assert.True (scene.Game.lineDistance.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void EveryTwentyUnitsABackgroundAndAnAchievementComeOn () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		string printed = Launch.Output (() => {
			for (int i = 0; i < 4; i++) {
				scene.Tap (600, 425);
				scene.Wait (1.5f);
			}
		});
		Assert.True (gameManager.gameStarted);
		Assert.Contains ("[Social] ReportProgress ACHIEVEMENT_1_ID 100", printed);
		Assert.Contains ("[Social] ReportProgress ACHIEVEMENT_2_ID 100", printed);
		Assert.Equal ("Sharp teeth", scene.Ui.AchievementsText.text);
		Assert.True (scene.Game.RandomBackScreen[1].activeSelf);
	}

	[Fact]
	public void TheFishFollowsTapsThenGrowsDangerousAndKills () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		BigFishIA fish = Launch.Run (scene);
		Animator body = fish.transform.GetChild (0).GetComponent<Animator> ();
		scene.Tap (600, 425);
		scene.Wait (0.9f);
		Assert.True (fish.transform.position.y > 800);
		Assert.False (body.GetBool ("Attack"));
		Assert.Equal (Color.white, scene.Game.BlueSea.color);

		scene.Wait (0.2f);
		Assert.True (body.GetBool ("Attack"));
		Assert.True (scene.Game.BlueSea.color.b < 1);

		scene.Wait (3.8f);
		Assert.True (gameManager.gameStarted);
		scene.Wait (0.2f);
		Assert.False (gameManager.gameStarted);
	}

	[Fact]
	public void ABombHitEndsTheRunOnce () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		string printed = Launch.Output (() => Launch.Hit (scene));
		Assert.False (gameManager.gameStarted);
		Assert.Equal (1, Launch.Count (printed, "action=Player Kill"));
		Assert.True (Time.timeScale < 0.1f);
	}

	[Fact]
	public void GameOverShowsTheScoreAndSavesTheRecord () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		string printed = Launch.Output (() => {
			Launch.Hit (scene);
			Launch.Until (scene, () => Time.timeScale == 0);
		});
		UIManager ui = scene.Ui;
		string score = Scene.Number (ui.PanelGameOver, ui.ScoreDigits);
		Assert.Equal (Scene.Number (ui.PanelCurDigits, ui.CurDigits), score);
		Assert.Equal (float.Parse (score), PlayerPrefs.GetFloat (Launch.Today));
		Assert.Contains ("[Social] ReportScore " + score + " LEADERBOARD_FINAL_ID", printed);
		Assert.Contains ("IncrementEvent EVENT_FINAL_SCORE_ID " + score, printed);
	}

	[Fact]
	public void ATapRestartsAndEveryThirdReplayOffersTheVideo () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		Launch.Run (scene);
		scene.Tap (600, 425);
		Launch.Until (scene, () => Time.timeScale == 0);
		scene.Tap (600, 300);
		Launch.Until (scene, () => Launch.Fish ().transform.position.x == 1200);
		Assert.True (gameManager.gameStarted);

		Launch.Hit (scene);
		Launch.Until (scene, () => Time.timeScale == 0);
		UIManager ui = scene.Ui;
		Assert.Equal (Scene.Number (ui.PanelCurDigits, ui.CurDigits), Scene.Number (ui.PanelGameOver, ui.ScoreDigits));
		Launch.Replay (scene);
		Assert.False (ui.PanelChangeColor.activeSelf);
		Launch.Run (scene);
		Launch.Hit (scene);
		Launch.Replay (scene);
		Assert.False (ui.PanelGameOver.activeSelf);
		Assert.True (ui.BTPress.activeSelf);
		Assert.Null (Launch.Fish ());
		Assert.True (ui.PanelChangeColor.activeSelf);

		((UnityAds)Object.FindObjectOfType (typeof (UnityAds))).ShowRewardedVideo ();
		scene.Frame ();
		Assert.False (ui.PanelChangeColor.activeSelf);
	}

	[Fact]
	public void TheStoreDeclinesAndOnlyATestApprovesRemovingAds () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		UIManager ui = scene.Ui;
		ui.ShowMyAds ();
		string printed = Launch.Output (() => {
			PurchaserManager.Purchaser.BuyNoAds ();
			scene.Frame ();
		});
		Assert.Contains ("PaymentDeclined", printed);
		Assert.False (ui.PanelAds.activeSelf);
		Assert.True (ui.AdsTab.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("NoAds"));

		UnityPurchasing.approved = true;
		ui.ShowMyAds ();
		printed = Launch.Output (PurchaserManager.Purchaser.BuyNoAds);
		Assert.Contains ("LogTransaction id=NOADS", printed);
		Assert.Equal (1, PlayerPrefs.GetInt ("NoAds"));
		Assert.False (ui.AdsTab.activeSelf);
		Assert.False (Launch.Menu (Launch.Again ()).Ui.AdsTab.activeSelf);
	}

	[Fact]
	public void RatingOpensTheStorePageAndIsRemembered () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		scene.Ui.ShowRate ();
		string printed = Launch.Output (() => {
			scene.Ui.RateApp ();
			scene.Frame ();
		});
		Assert.Contains ("[Application] OpenURL https://play.google.com/store/apps/details?id=", printed);
		Assert.False (scene.Ui.PanelRate.activeSelf);
		Launch.Again ();
		Assert.True (gameManager.ARDRATE);
	}

	[Fact]
	public void TheBackKeyOffersToGiveUpAndQuitsAfterTheInterstitial () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		UnityPlayer.Key (KeyCode.Escape);
		scene.Frame ();
		Assert.True (scene.Ui.PanelGiveUp.activeInHierarchy);
		scene.Ui.keepPlaying ();
		scene.Frame ();
		Assert.False (scene.Ui.PanelGiveUp.activeSelf);

		UnityPlayer.Key (KeyCode.Escape);
		scene.Frame ();
		string printed = Launch.Output (scene.Ui.appQuit);
		Assert.True (UnityPlayer.quit);
		Assert.InRange (printed.IndexOf ("showInterstitial GameOver"), 0, printed.IndexOf ("[Application] Quit"));

		// A destroyed canvas no longer hears the back key.
		scene = Launch.Menu (Launch.Fresh ());
		Object.Destroy (scene.Ui.gameObject);
		UnityPlayer.Key (KeyCode.Escape);
		scene.Frame ();
		Assert.False (scene.Ui.PanelGiveUp.activeSelf);
	}

	[Fact]
	public void SettingsShowRankingAndAchievementsAndSignOut () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		UIManager ui = scene.Ui;
		ui.ShowSettings ();
		scene.Frame ();
		Assert.True (ui.PrefabBTSettings.activeInHierarchy);
		string printed = Launch.Output (() => {
			ui.ShowRanking ();
			ui.ShowAchievements ();
			ui.SignOutGoogle ();
			ui.SharePress ();
			ui.HideSettings ();
			scene.Frame ();
		});
		Assert.Contains ("ShowLeaderboardUI LEADERBOARD_FINAL_ID", printed);
		Assert.Contains ("[Social] ShowAchievementsUI", printed);
		Assert.False (Social.localUser.authenticated);
		Assert.False (ui.PrefabBTSettings.activeSelf);
		Assert.Contains ("action=SharePress", printed);
		Assert.False (ui.PanelSettings.activeSelf);
	}

	[Fact]
	public void OffScreenBombsAreRecycledAndForegroundsWrap () {
		Scene scene = Launch.Menu (Launch.Fresh ());
		GameObject bomb = gameObjectUtil.Instantiate (scene.Bombs[0], new Vector3 (-1290, 100));
		scene.Wait (0.2f);
		Assert.False (bomb.activeSelf);

		Transform front = scene.Game.BackFrontGround[0];
		front.position = new Vector3 (-2559, 0);
		scene.Frame ();
		Assert.Equal (2560, front.position.x);
	}

	[Fact]
	public void TheEditorDrawsTheNativeAndSafeAreas () {
		Launch.Fresh ();
		string printed = Launch.Output (UnityPlayer.DrawGizmos);
		Assert.Contains ("[Gizmos] DrawWireCube (1280, 960, 0) (2560, 1920, -100) RGBA(0.00, 1.00, 1.00, 1.00)", printed);
		Assert.Contains ("[Gizmos] DrawWireCube (1280, 720, 0) (2560, 1440, -100) RGBA(1.00, 0.00, 0.00, 1.00)", printed);
	}
}
