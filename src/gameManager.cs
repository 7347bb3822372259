/*
 * Runs the round lifecycle. Awake loads stored flags and subscribes to touches. A touch while time
 * is stopped calls PlaceObjects to clear pools and spawn the player, then startGame to spawn the
 * fish, load tiles and subscribe to the three kill events. Update accumulates distance from the
 * world velocity, drives the record line, the UI and the back-screen rewards, and sends
 * achievements. OnPlayerKill stops the round, starts the death slow-motion, saves a beaten record
 * and unsubscribes the kill events. gameStarted and GAMESPPED are static state that other objects
 * read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class gameManager : MonoBehaviour
{
	public static bool gameStarted;
	/// <summary>
	/// Written into objectsVelocity.setVelocity.x: -100 in the menu and after death, -800 while
	/// playing.
	/// </summary>
	public static float GAMESPPED = -100f;

	public static event System.Action<int> SendAchievement = delegate(int a){};

	//NOADS
	public static bool NOADS;
	public bool DeleteBuyNoAds; //This must be inactive unless you want to delete the value and allow user not to have NoAds after buy it

	//ARD - established rate and delay
	public static bool ARDRATE;
	public bool DeleteArdRate; //This must be inactive unless you want to delete the value and allow show dialog window saing abou your rate in the market

	//Distance VFX
	public Transform lineDistance;
	public ParticleSystem _particleDistance;
	/// <summary>
	/// Measured in units of 100 world distance, the same scale as _distanceNormalize.
	/// </summary>
	public int distanceforAchievement;

	//Prefabs
	public GameObject playerPrefab;
	public GameObject bigFishPrefab;

	//Poisitions
	public Transform playerSpawner;
	public Transform BigFishSpawner;
	public GameObject tileSpawner;
	public float bigFishAndPlayerOffset;


	//Misc	
	public  bool  deleteStats;
    public Transform[] BackFrontGround;
    /// <summary>
    /// Captured in Awake so that each new round restores the original layout.
    /// </summary>
    private Vector3[] BackFrontGroundPos;
	public SpriteRenderer BlueSea;

	//auxiliaries
	private bool _beatLastDistance;
	private float _bestDistance;
	private bool _blink;
	private TimeManager _timeManager;
	private GameObject _player;
	private GameObject _bigFish;
	private float _distance;
	private float _distanceNormalize;
	private PlayerPrefsClass _playerData;
	private int _tries;
	/// <summary>
	/// Spawn x divided by 100 and rounded; for example, spawn x 640 gives 6. The distance panel
	/// hides once the remaining distance falls to this value.
	/// </summary>
	private float _distanceOfset;
	private GameType.TYPE _gametype;

	public GameObject canvas;

	//UI
	public UIManager UiManager;
	public GameObject StartScreen;
	public GameObject Folder;

	//audio
	private AudioSource _audioSource;
	private AudioSource _audioBackgroundLoop;
	private bool _congrats;
	public AudioClip DeadScrathClip;

	//googleAnalitycs
	public GoogleAnalyticsV3 googleAnalytics;


	//Back screen animation
	public GameObject[] RandomBackScreen;
	private float _distanceBackAnimation;
	/// <summary>
	/// Index into RandomBackScreen and the achievement id that is sent.
	/// </summary>
	private int _distanceRewardCounter;

	// Use this for initialization
	void Awake () 
	{
        Application.targetFrameRate = 30;

		_timeManager = GetComponent<TimeManager>();
		_audioSource = lineDistance.GetComponent<AudioSource>();
		_audioBackgroundLoop = GetComponent<AudioSource>();
		_playerData = new PlayerPrefsClass();
		_distanceOfset = Mathf.Round(playerSpawner.transform.position.x / 100);
		_gametype = GameType.TYPE.daily;
		UiManager.CurGametype = _gametype;

        BackFrontGroundPos = new Vector3[BackFrontGround.Length];
		//Saving the original position
        for(int i =0;i< BackFrontGround.Length;i++)
        {
            BackFrontGroundPos[i] = BackFrontGround[i].position;
        }
        
		//event handlers
		TouchDelegate.TouchDetected += new TouchDelegate.onTouch(touchDetected);

		//No AdsActiveValue
		if(DeleteBuyNoAds)
		{
			_playerData.setNoAds(0);
		}

		if(_playerData.getNoAds() == 0)
		{
			NOADS = false;
		}
		else
		{
			NOADS = true;
		}

		//No AdsArdRateValue
		if(DeleteArdRate)
		{
			_playerData.setAlrdRate(0);
		}

		if(_playerData.getAlrdRate() == 0)
		{
			ARDRATE = false;
		}
		else
		{
			ARDRATE = true;
		}
	}

	// Use this for initialization
	void Start()
	{
        
		googleAnalytics.LogScreen (new AppViewHitBuilder ()
			.SetScreenName ("Start Screen"));

		StartScreen.SetActive(true);
		Folder.SetActive(true);
        
		if(deleteStats)
		{
			PlayerPrefs.DeleteAll ();
		}

		_bestDistance = getData ();
		// A stored count of 0 is treated as 1.
		_tries = getCounterTry() == 0 ? 1 : getCounterTry();

        Time.timeScale = 1;

		StartCoroutine (loopBackGroundMusic ());
	}

	void OnDestroy()
	{
		TouchDelegate.TouchDetected -= new TouchDelegate.onTouch(touchDetected);
	}



	//Main Gameloop
	void Update () 
	{
		if (!gameStarted)
			return;
         
		// The velocity is negative, so it is negated; at -800 and 30 fps, this adds about 26.7 per
		// frame.
		_distance += objectsVelocity.setVelocity.x * Time.deltaTime * -1;
		_distanceNormalize = Mathf.Round (_distance / 100);
        
		// Places the record line at best × 100 - distance; for example, a best of 50 at distance
		// 3000 puts it at x 2000.
		lineDistance.position = new Vector3 (_bestDistance * 100 - _distance, 0, lineDistance.position.z);
		UiManager.UpdateCurDistance ((int)_distanceNormalize);

		float distanceLeft = _bestDistance - _distanceNormalize;


		_distanceBackAnimation += objectsVelocity.setVelocity.x * Time.deltaTime * -1;
		// Every distanceforAchievement hundred units, the next back screen is shown. Counters 0 to
		// 8 send their achievement and advance; at 9 the counter jumps to 10 without sending.
		if(Mathf.Round(_distanceBackAnimation / 100) > distanceforAchievement)
		{
			_distanceBackAnimation = 0f;
			RandomBackScreen[_distanceRewardCounter].SetActive(true);

			if(_distanceRewardCounter < 9)
			{
				SendAchievement(_distanceRewardCounter);
				_distanceRewardCounter ++;
			}
			else
			{
				_distanceRewardCounter = 10;//easter egg
			}
		}

		// When the record line enters the native width and a record exists, the particles play and
		// the congratulation sound plays once per round.
		if(lineDistance.transform.position.x < pixelPerfectCamera.nativeResolution.x && _bestDistance > 0)
		{
			_particleDistance.Play ();
			if(!_audioSource.isPlaying && !_congrats)
			{
				_congrats = true;
				_audioSource.PlayOneShot(_audioSource.clip);	
			}

		}

		// Example: best 50, current 40 and offset 6 leave 10, which is shown because it is greater
		// than 6.
		if (distanceLeft > _distanceOfset)
		{
			UiManager.UpdateDistanceLeft((int)distanceLeft);
		}
		else
		{
			_particleDistance.Stop ();
			UiManager.PanelDistance.SetActive(false);
		}
	}

	void touchDetected()
	{
		if (!gameStarted)
		{
			// A restart is accepted only once DeadSpeed has left time stopped and a key or touch
			// arrives.
			if(Time.timeScale == 0 && Input.anyKeyDown)
			{
				_timeManager.ManipulateTime (1f, 1f);
				PlaceObjects ();
				ResetGame ();
			}
		}
	}

    //ME EJECUTO PRIMERO
	void OnPlayerKill()
	{
		_audioSource.PlayOneShot (DeadScrathClip);
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("GamePlay")
			.SetEventAction ("Player Kill"));

        //INDICAMOS QUE NO HAY GAMESTARTED 
		gameStarted = false;
		GAMESPPED = -100f;

		float duration = 2f;
		// The game-over UI waits for this ramp to pass 0.9.
		_timeManager.ManipulateDeadTime (duration);
		StartCoroutine (ShowGameOverUI ());
		_player.GetComponent <Animator> ().Play ("swimDead");
		// All three sources are removed, so a second kill cannot rerun this during death;
		// startGame adds them back.
		KillObstacle.DestroyCallback -= new KillObstacle.onDestroy(OnPlayerKill);
		KillBigFish.DestroyCallback -= new KillBigFish.onDestroy(OnPlayerKill);
		BigFishIA.SendKillByBigFish -= new System.Action(OnPlayerKill);

        //GUARDAR DATOS
		if (_distanceNormalize > _bestDistance )
		{
			_beatLastDistance = true;
			_bestDistance = _distanceNormalize;
			saveData ();
		}
	}

	IEnumerator ShowGameOverUI()
	{		
		while (Time.timeScale < 0.9f)
		{
			yield return null;
		}

		googleAnalytics.LogScreen (new AppViewHitBuilder ()
			.SetScreenName ("Game Over"));

		UiManager.ShowRndAd ();
		UiManager.ShowFinalScore ((int)_distanceNormalize);
	}
		
	IEnumerator loopBackGroundMusic()
	{
		_audioBackgroundLoop.volume = 0f;
		// WaitForSeconds uses scaled time, which Start has just set to 1.
		yield return  new WaitForSeconds(2f);//Tiempo que le da para que cuando le de al play cargue la escena

		_audioBackgroundLoop.Play ();

		while(_audioBackgroundLoop.volume < 1f)
		{	
			float audioLerp = Mathf.Lerp (_audioBackgroundLoop.volume, 1, Time.deltaTime * 5);
			_audioBackgroundLoop.volume = audioLerp;
			yield return null;
	
		}

	}


	//Recibe el mensaje del boton de GUI Folder
	public void PlaceObjects()
	{
		Time.timeScale = 1;
		if(!canvas.activeSelf)
		{
			canvas.SetActive(true);
		}

		if (!gameStarted)
		{

			BlueSea.color = Color.white;//Cambiando el fondo

			//Colocando los objetos de fondo en la posicion inicial
			for(int i =0;i< BackFrontGround.Length;i++)
			{
				BackFrontGround[i].position = BackFrontGroundPos[i];
			}


			UiManager.UpdateDistanceLeft((int)_bestDistance);
			UiManager.UpdateTryPanel (_tries);
           
            //Borrar los objetos que se crearon durante el juego 
           //Esto es necesario con el object poll
            
			foreach(objectPoll o in gameObjectUtil._pools.Values)
			{
				foreach(Transform child in o.gameObject.transform)
				{
					gameObjectUtil.Destroy(child.gameObject);
				}
			}

			objectsVelocity.setVelocity.x = GAMESPPED;
			lineDistance.position = new Vector3 (3000, 0, lineDistance.position.z);//Rechaza el efecto de la flecha hasta llegar al record actual

			_player = gameObjectUtil.Instantiate(playerPrefab, new Vector3(playerSpawner.position.x,playerSpawner.position.y,playerSpawner.position.z));
		}

	}

	public void ResetGame()
	{
        //PRIMERO EJECUTO EL BOTON DEL PANEL LUEGO EL CALL BACK EXCUTE ESTA FUNCION.
        //Estado inicial
		if (!gameStarted)
		{
			startGame ();
		}
	}

	public void startGame()
	{
        //SOLO ME EJECUTO POR CALL BACK
		_distanceRewardCounter = 0;
		_distanceBackAnimation = 0f;

		foreach(AudioSource a in _player.GetComponents<AudioSource> ())
		{
			a.Play ();
			a.volume  = 1;
		}

		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("GamePlay")
			.SetEventAction ("Start Game"));

		_congrats = false;
		GAMESPPED = -800f;
		objectsVelocity.setVelocity.x = GAMESPPED;
		// The fields are set on the prefab itself, so a newly created instance copies them.
		BigFishIA prefabFish = bigFishPrefab.GetComponent <BigFishIA> ();
		prefabFish.playerPosition = playerSpawner.transform;
		prefabFish.playerOffset = bigFishAndPlayerOffset;
		_bigFish = gameObjectUtil.Instantiate(bigFishPrefab, new Vector3(BigFishSpawner.position.x, BigFishSpawner.position.y, 50f));
		// The try count is persisted before the analytics events read it back.
		_tries++;
		counterTry (_tries);


		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("GamePlay")
			.SetEventAction ("Try"));

		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("GamePlay")
			.SetEventAction ("Try per user")
			.SetCustomMetric (getCounterTry(), "Tries"));

		if (_distanceNormalize > 0)
		{
			googleAnalytics.LogTiming (new TimingHitBuilder ()
				.SetTimingCategory ("Distance")
				.SetTimingInterval((int)_distanceNormalize));
		}

		UiManager.PanelDistance.SetActive(true);

		TileStruct strTile;
		// Daily mode loads the tile set named after today's weekday; the other mode loads the
		// RandomTile asset.
		if (_gametype == GameType.TYPE.daily)
		{
			strTile = Resources.Load("ScriptableObject/" + System.DateTime.Now.DayOfWeek.ToString(), typeof(TileStruct)) as TileStruct;
		}else
		{
			strTile = Resources.Load("ScriptableObject/" + EnumDay.dailyName.RandomTile.ToString(), typeof(TileStruct)) as TileStruct;

		}


		TileSpawner objTile = tileSpawner.GetComponent <TileSpawner> ();
		objTile.counter = 0;//Reiniciando el contador de los tiles para que estos emepecen otra vez desdse el principio
		objTile.prefabs = strTile.tiles;
		objTile.tileType = _gametype.ToString();
		objTile.tileGenerator();

		KillObstacle.DestroyCallback += new KillObstacle.onDestroy(OnPlayerKill);
		KillBigFish.DestroyCallback += new KillBigFish.onDestroy(OnPlayerKill);
		BigFishIA.SendKillByBigFish += new System.Action(OnPlayerKill);

		// Set last, so Update stays idle until the round is fully set up.
		gameStarted = true;
		_distance = 0;
	}

	public void changeMode()
	{
		// Toggles between the two modes, then reloads the best distance under the new mode's key.
		_gametype = _gametype == GameType.TYPE.daily ? GameType.TYPE.RandomTile : GameType.TYPE.daily;
		UiManager.CurGametype = _gametype;
		UiManager.ChangeGameType ();

		_bestDistance = getData ();
		UiManager.UpdateDistanceLeft((int)_bestDistance);
	}

	string FormatTime(float value)
	{
		System.TimeSpan time = System.TimeSpan.FromSeconds(value);
		// Uses only the minutes and seconds components: 75 seconds gives "01:15", and 3700 seconds
		// gives "01:40" because the hours are dropped.
		return string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
	}

	void counterTry(int tries)
	{
		_playerData.setTry ("tryCounter", tries);
	}
	int getCounterTry()
	{
		return _playerData.getTry ("tryCounter");
	}

	void saveData()
	{
		// In daily mode the key is the weekday name, so each weekday keeps its own record.
		if (_gametype == GameType.TYPE.daily) {
			_playerData.setData (System.DateTime.Now.DayOfWeek.ToString (), _bestDistance);
		} else {
			_playerData.setData (GameType.TYPE.RandomTile.ToString (), _bestDistance);
		}
	}

	float getData()
	{
		if (_gametype == GameType.TYPE.daily) {
			return _playerData.getData (System.DateTime.Now.DayOfWeek.ToString ());
		} else {
			return _playerData.getData (GameType.TYPE.RandomTile.ToString ());
		}

	}
}
