using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as the editor would hold it: every object, inspector value, prefab and asset
/// that the scripts use, with blank sprites and clips. After each frame it does what the animation
/// clips' events would: a popup told to close closes, and a background whose clip has ended goes off.
/// </summary>
public class Scene {

	const float BackClipLength = 3f;

	public gameManager Game;
	public UIManager Ui;
	public GameObject[] Bombs;
	UIPopUp[] _popups;
	GameObject[] _shown;
	float[] _backShown;

	public Scene () {
		UnityPlayer.Load (Build);
	}

	public void Frame () {
		UnityPlayer.Frame (AfterFrame);
	}

	public void Wait (float seconds) {
		for (float t = 0; t < seconds; t += Time.unscaledDeltaTime) Frame ();
	}

	/// <summary>
	/// A press at a screen point, then the frame that reads it.
	/// </summary>
	public void Tap (float x, float y) {
		UnityPlayer.Press (new Vector2 (x, y));
		Frame ();
	}

	void AfterFrame () {
		foreach (UIPopUp popup in _popups)
			if (popup.gameObject.activeInHierarchy && popup.GetComponent<Animator> ().GetBool ("ClosePopUp")) popup.callClose ();
		for (int i = 0; i < _backShown.Length; i++) {
			GameObject back = Game.RandomBackScreen[i];
			_backShown[i] = back.activeInHierarchy ? _backShown[i] + Time.deltaTime : 0;
			if (_backShown[i] >= BackClipLength) back.GetComponent<BackGroundAnimationsScript> ().Disable ();
		}
	}

	/// <summary>
	/// The number that a digit container's images spell (the units are digit 0), or "-" while its
	/// panel is hidden or no digit shows.
	/// </summary>
	public static string Number (GameObject panel, GameObject[] digits) {
		string number = string.Concat (digits.Reverse ().Where (d => d.activeSelf).Select (d => d.GetComponent<Image> ().overrideSprite.name));
		return panel.activeInHierarchy && number != "" ? number : "-";
	}

	public string Status () {
		UIManager ui = Ui;
		BigFishIA fish = (BigFishIA)UnityEngine.Object.FindObjectOfType (typeof (BigFishIA));
		GameObject mode = new[] { ui.ImgRandom, ui.ImgSunday, ui.ImgMonday, ui.ImgTuesday, ui.ImgWednesday, ui.ImgThursday, ui.ImgFriday, ui.ImgSaturday }.FirstOrDefault (g => g.activeInHierarchy);
		return "time " + Time.timeScale.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture)
			+ " | run " + (gameManager.gameStarted ? "on" : "off")
			+ " | showing " + string.Join (" ", _shown.Where (g => g.activeInHierarchy).Select (g => g.name))
			+ " | distance " + Number (ui.PanelCurDigits, ui.CurDigits)
			+ " | left " + Number (ui.PanelDistance, ui.digits)
			+ " | try " + Number (ui.PanelTry, ui.TryDigits)
			+ " | score " + Number (ui.PanelGameOver, ui.ScoreDigits)
			+ " | mode " + (mode == null ? "-" : mode.name) + " folder " + ui.folder.GetComponent<Animator> ().GetInteger ("Transiction")
			+ " | fish " + (fish == null ? "-" : fish.transform.position + (fish.transform.GetChild (0).GetComponent<Animator> ().GetBool ("Attack") ? " danger" : " safe"))
			+ " | sea " + Game.BlueSea.color
			+ " | backs " + Game.RandomBackScreen.Count (g => g.activeSelf)
			+ " | achievement " + (ui.AchievementsText.text ?? "-");
	}

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, bool active = true) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.position = new Vector3 (x, y);
		g.SetActive (active);
		return g;
	}

	static GameObject MakeUi (string name, Transform parent, bool active = true) {
		GameObject g = new GameObject (name);
		g.AddComponent<RectTransform> ();
		g.AddComponent<Image> ();
		g.transform.parent = parent;
		g.SetActive (active);
		return g;
	}

	static GameObject[] Digits (GameObject container) {
		return Enumerable.Range (0, 5).Select (i => MakeUi ("Digit" + i, container.transform, false)).ToArray ();
	}

	static GameObject Popup (string name, Transform canvas, out Animator animator) {
		GameObject popup = MakeUi (name, canvas, false);
		popup.AddComponent<UIPopUp> ();
		animator = popup.AddComponent<Animator> ();
		return popup;
	}

	static Sprite Blank (string name, float width = 100, float height = 100) {
		return new Sprite { name = name, size = new Vector2 (width, height) };
	}

	static AudioClip Clip (string name, float length) {
		return new AudioClip { name = name, length = length };
	}

	static RectTransform Rect (GameObject g, float y, float width, float height) {
		RectTransform rect = g.GetComponent<RectTransform> ();
		rect.anchoredPosition = new Vector2 (0, y);
		rect.rect = new Rect { width = width, height = height };
		return rect;
	}

	void Build () {
		GameObject camera = Make ("Main Camera");
		camera.AddComponent<Camera> ().orthographic = true;
		camera.AddComponent<pixelPerfectCamera> ();

		// World: the sea, the scrolling foregrounds, the backgrounds that come on with achievements.
		GameObject sea = Make ("BlueSea");
		SpriteRenderer seaRenderer = sea.AddComponent<SpriteRenderer> ();
		sea.AddComponent<DarknessEffect> ().ZoneColor = new[] { Color.white, new Color (0.2f, 0.25f, 0.5f, 1) };
		GameObject ocean = Make ("OceanBackground");
		ocean.AddComponent<SpriteRenderer> ().sprite = Blank ("Ocean", 32, 32);
		ocean.AddComponent<oceanBackground> ();
		Transform[] foregrounds = new Transform[2];
		for (int i = 0; i < foregrounds.Length; i++) {
			GameObject front = Make ("FrontGround" + i, null, i * 2560);
			front.AddComponent<SpriteRenderer> ().sprite = Blank ("FrontGround", 2560, 300);
			front.AddComponent<objectsVelocity> ().offSetSpeed = -200;
			front.AddComponent<Rigidbody2D> ();
			front.AddComponent<FrontGroundScroll> ();
			foregrounds[i] = front.transform;
		}
		GameObject[] backs = new GameObject[11];
		_backShown = new float[backs.Length];
		for (int i = 0; i < backs.Length; i++) {
			backs[i] = Make ("BackScreen" + i, null, 1280, 960, false);
			backs[i].AddComponent<Animator> ();
			backs[i].AddComponent<BackGroundAnimationsScript> ();
		}
		for (int i = 0; i < 3; i++) {
			GameObject cloud = Make ("Cloud" + i, null, 600 + i * 700, 1700);
			cloud.AddComponent<Animator> ();
			cloud.AddComponent<CloudScript> ();
		}
		for (int i = 0; i < 2; i++) {
			GameObject grass = Make ("Grass" + i, null, 400 + i * 1600, 80);
			grass.AddComponent<Animator> ();
			grass.AddComponent<Grass> ();
		}
		GameObject line = Make ("LineDistance", null, 3000);
		line.AddComponent<AudioSource> ().clip = Clip ("Congratulations", 2);
		ParticleSystem lineParticles = line.AddComponent<ParticleSystem> ();
		GameObject playerSpawner = Make ("PlayerSpawner", null, 1400, 600);
		GameObject bigFishSpawner = Make ("BigFishSpawner", null, -400, 600);
		GameObject tileSpawner = Make ("TileSpawner", null, 2800);
		tileSpawner.AddComponent<TileSpawner> ();
		GameObject startScreen = Make ("StartScreen", null, 0, 0, false);
		GameObject folder = Make ("Folder", null, 0, 0, false);
		folder.AddComponent<Animator> ();
		StartScreenFolder folderScript = folder.AddComponent<StartScreenFolder> ();

		GameObject game = Make ("GameManager");
		gameManager manager = Game = game.AddComponent<gameManager> ();
		game.AddComponent<TimeManager> ();
		game.AddComponent<AudioSource> ().clip = Clip ("BackgroundLoop", 600);
		game.AddComponent<TouchDelegate> ();
		GoogleAnalyticsV3 analytics = game.AddComponent<GoogleAnalyticsV3> ();
		game.AddComponent<GooglePlayServicesScript> ();
		game.AddComponent<OneSignalScript> ();
		game.AddComponent<PurchaserManager> ();
		game.AddComponent<UnityAds> ();

		// The canvas: menu, counters, popups and the achievement banner.
		GameObject canvas = MakeUi ("Canvas", null);
		UIManager ui = Ui = canvas.AddComponent<UIManager> ();
		Transform c = canvas.transform;
		ui.canvas = canvas;
		ui.folder = folderScript;
		ui.googleAnalytics = analytics;
		ui.UseCharboost = true;
		ui.UseGoogleBanner = true;
		ui.entraceBounce = AnimationCurve.Linear (0, 0, 1, 1);
		ui.exitBounce = AnimationCurve.Linear (0, 0, 1, 1);
		ui.UiColor = new[] { new Color (1, 0.6f, 0.2f, 1), new Color (0.3f, 0.6f, 1, 1) };
		ui.iconType = new[] { Blank ("IconDaily"), Blank ("IconRandom") };
		ui.numbers = Enumerable.Range (0, 10).Select (i => Blank (i.ToString ())).ToArray ();
		ui.BadgeSprites = Enumerable.Range (1, 9).Select (i => Blank ("Badge" + i)).ToArray ();
		ui.BtGameType = Rect (MakeUi ("BtGameType", c), -100, 400, 200);
		ui.BTGameTypeIcon = MakeUi ("BTGameTypeIcon", ui.BtGameType).GetComponent<Image> ();
		ui.ImgBarInfo = Rect (MakeUi ("ImgBarInfo", c), -300, 1200, 300);
		Transform bar = ui.ImgBarInfo;
		ui.ImgRandom = MakeUi ("ImgRandom", bar);
		ui.ImgSunday = MakeUi ("ImgSunday", bar);
		ui.ImgMonday = MakeUi ("ImgMonday", bar);
		ui.ImgTuesday = MakeUi ("ImgTuesday", bar);
		ui.ImgWednesday = MakeUi ("ImgWednesday", bar);
		ui.ImgThursday = MakeUi ("ImgThursday", bar);
		ui.ImgFriday = MakeUi ("ImgFriday", bar);
		ui.ImgSaturday = MakeUi ("ImgSaturday", bar);
		ui.ImgIconType = MakeUi ("ImgIconType", bar).GetComponent<RectTransform> ();
		ui.BTPress = MakeUi ("BTPress", c);
		ui.PanelCurDigits = MakeUi ("PanelCurDigits", c, false);
		ui.CurNumber = MakeUi ("CurNumber", ui.PanelCurDigits.transform);
		ui.CurDigits = Digits (ui.CurNumber);
		ui.PanelTry = MakeUi ("PanelTry", c);
		ui.TryNumber = MakeUi ("TryNumber", ui.PanelTry.transform);
		ui.TryDigits = Digits (ui.TryNumber);
		ui.PanelDistance = MakeUi ("PanelDistance", c);
		ui.ImgMeters = MakeUi ("ImgMeters", ui.PanelDistance.transform).GetComponent<Image> ();
		ui.StarDistance = MakeUi ("StarDistance", ui.PanelDistance.transform);
		Rect (ui.StarDistance, 0, 100, 100);
		ui.DistanceNumber = MakeUi ("DistanceNumber", ui.PanelDistance.transform);
		ui.digits = Digits (ui.DistanceNumber);
		ui.PanelGameOver = Popup ("PanelGameOver", c, out ui.GameOverAnimator);
		ui.ScoreGameOver = MakeUi ("ScoreGameOver", ui.PanelGameOver.transform);
		ui.ScoreDigits = Digits (ui.ScoreGameOver);
		ui.PanelAds = Popup ("PanelAds", c, out ui.AdsAnimator);
		ui.AdsTab = MakeUi ("AdsTab", c);
		ui.PanelRate = Popup ("PanelRate", c, out ui.RateAnimator);
		ui.PanelSettings = Popup ("PanelSettings", c, out ui.SettingsAnimator);
		ui.PrefabBTSettings = MakeUi ("BTSettings", ui.PanelSettings.transform);
		ui.PanelGiveUp = Popup ("PanelGiveUp", c, out ui.GiveUpAnimator);
		ui.PanelChangeColor = Popup ("PanelChangeColor", c, out ui.ChangeColorAnimator);
		GameObject achievement = MakeUi ("Achievement", c);
		ui.AchievementsAnimator = achievement.AddComponent<Animator> ();
		ui.AchievementIcon = MakeUi ("AchievementIcon", achievement.transform).GetComponent<Image> ();
		ui.AchievementsText = Make ("AchievementText", achievement.transform).AddComponent<Text> ();
		_popups = new[] { ui.PanelGameOver, ui.PanelAds, ui.PanelRate, ui.PanelSettings, ui.PanelGiveUp, ui.PanelChangeColor }.Select (p => p.GetComponent<UIPopUp> ()).ToArray ();
		_shown = new[] { startScreen, folder, canvas, ui.BTPress, ui.PanelCurDigits, ui.PanelDistance, ui.PanelTry, ui.AdsTab, ui.PanelGameOver, ui.PanelAds, ui.PanelRate, ui.PanelSettings, ui.PrefabBTSettings, ui.PanelGiveUp, ui.PanelChangeColor };

		// Prefabs: the small fish, the big fish and the bombs the tile sets bring, all pooled.
		GameObject player = Make ("SmallFish");
		player.AddComponent<recicleGameobjects> ();
		player.AddComponent<KillBigFish> ();
		player.AddComponent<Animator> ();
		player.AddComponent<AudioSource> ().clip = Clip ("Swim", 1);
		player.AddComponent<BoxCollider2D> ().size = new Vector2 (200, 120);
		UnityPlayer.MarkAsset (player);

		GameObject bubbles = Make ("ScreenParticle");
		bubbles.AddComponent<ParticleSystem> ();
		UnityPlayer.MarkAsset (bubbles);

		GameObject bigFish = Make ("BigFish");
		bigFish.tag = "Player";
		bigFish.AddComponent<recicleGameobjects> ();
		BigFishIA fish = bigFish.AddComponent<BigFishIA> ();
		bigFish.AddComponent<AudioSource> ();
		bigFish.AddComponent<BoxCollider2D> ().size = new Vector2 (160, 100);
		Make ("Body", bigFish.transform).AddComponent<Animator> ();
		GameObject beam = Make ("LightBeam", bigFish.transform, 80);
		fish.LightBeam = beam.transform;
		fish.SpriteLightBeam = beam.AddComponent<SpriteRenderer> ();
		fish.pointGlow = Make ("PointGlow", bigFish.transform, 60, 40);
		fish.pointGlow.AddComponent<SpriteRenderer> ();
		fish.pointBounce = Make ("PointBounce", bigFish.transform, 60, 40);
		fish.pointBounce.AddComponent<SpriteRenderer> ();
		fish.particle = Make ("Splash", bigFish.transform).AddComponent<ParticleSystem> ();
		fish.ScreenParticle = bubbles;
		fish.dangerColor = new[] { Color.white, new Color (1, 0.8f, 0, 1), Color.red };
		fish.AudioClips = new[] { Clip ("Splash", 1), Clip ("OpenMouth", 1), Clip ("Growl", 2) };
		UnityPlayer.MarkAsset (bigFish);

		Bombs = new[] { Bomb ("BombLow", 100), Bomb ("BombMiddle", 550), Bomb ("BombHigh", 1200) };
		// One tile set a weekday, each in its own order, and the random set.
		for (int day = 0; day < 7; day++) {
			TileStruct set = ScriptableObject.CreateInstance<TileStruct> ();
			set.tiles = Enumerable.Range (day, Bombs.Length).Select (i => Bombs[i % Bombs.Length]).ToArray ();
			UnityPlayer.Register ("ScriptableObject/" + (DayOfWeek)day, set);
		}
		TileStruct random = ScriptableObject.CreateInstance<TileStruct> ();
		random.tiles = Bombs;
		UnityPlayer.Register ("ScriptableObject/RandomTile", random);

		manager.lineDistance = line.transform;
		manager._particleDistance = lineParticles;
		manager.distanceforAchievement = 20;
		manager.playerPrefab = player;
		manager.bigFishPrefab = bigFish;
		manager.playerSpawner = playerSpawner.transform;
		manager.BigFishSpawner = bigFishSpawner.transform;
		manager.tileSpawner = tileSpawner;
		manager.bigFishAndPlayerOffset = 200;
		manager.BackFrontGround = foregrounds;
		manager.BlueSea = seaRenderer;
		manager.canvas = canvas;
		manager.UiManager = ui;
		manager.StartScreen = startScreen;
		manager.Folder = folder;
		manager.DeadScrathClip = Clip ("DeadScratch", 1);
		manager.googleAnalytics = analytics;
		manager.RandomBackScreen = backs;
	}

	static GameObject Bomb (string name, float y) {
		GameObject bomb = Make (name, null, 0, y);
		bomb.AddComponent<recicleGameobjects> ();
		bomb.AddComponent<obstacle> ();
		KillObstacle kill = bomb.AddComponent<KillObstacle> ();
		kill.bombAnimation = kill.bombRotation = bomb.AddComponent<Animator> ();
		bomb.AddComponent<objectsVelocity> ();
		bomb.AddComponent<destroyOffscreen> ();
		bomb.AddComponent<Rigidbody2D> ();
		bomb.AddComponent<SpriteRenderer> ().sprite = Blank ("Bomb");
		bomb.AddComponent<BoxCollider2D> ();
		UnityPlayer.MarkAsset (bomb);
		return bomb;
	}
}
