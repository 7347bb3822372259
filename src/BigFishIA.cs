/*
 * Drives the chasing fish as a pooled object. Restart slides it in toward the player's x minus
 * playerOffset, subscribes to touches and resets it to the safe state. Each touch made while the
 * fish is in position restarts the inactivity timer and launches a lunge coroutine toward the
 * touch point. Update measures the time since the last touch to switch into the danger state and
 * fade the beam and glow through dangerColor. If the fish stays dangerous long enough, KillFish
 * raises SendKillByBigFish. SendSafe and SendDanger announce each change of state.
 */
using UnityEngine;
using System.Collections;


public class BigFishIA : MonoBehaviour, IRecycle {
	[HideInInspector]
	public Transform playerPosition;
	[HideInInspector]
	public float playerOffset;
	/// <summary>
	/// Player spawn x, captured once in Awake, so a pooled instance keeps the value from its first
	/// creation.
	/// </summary>
	private float _dest;
	/// <summary>
	/// Divides deltaTime in moveToScence's lerp, so a smaller value gives a faster approach.
	/// </summary>
	private float _seconds = 0.3f;
	private Ray _ray;
	private bool _isMoving;
	private Coroutine _movingRoutine;

	private Animator _anim;
	/// <summary>
	/// Seconds without a touch before the danger state starts; Update also uses this value plus 2
	/// and plus 4 as later thresholds.
	/// </summary>
	private int _secondsInactivity = 1;
	private float _timeElapsed;
	private bool _inPosition;
	/// <summary>
	/// Resting x that the idle loop drifts back to, and the base from which lunge distances are
	/// measured.
	/// </summary>
	private float _startPosX;

	private float _minDistance = 1000f;
	private bool _killPlayerState;
	private bool _dangerZone;
	public Transform LightBeam;
	public SpriteRenderer SpriteLightBeam;

	/// <summary>
	/// Index 0 is the safe color, 1 the warning color and 2 the final color, so at least three
	/// entries are needed.
	/// </summary>
	public Color[] dangerColor;
	public GameObject pointGlow;
	public GameObject pointBounce;
	private SpriteRenderer _lightColor;
	private SpriteRenderer _bounceColor;
	private float _colorModule;
	private int _colorIndex;



	private float _tmpX;
	private float _tmpY;
	private int _samePlaceCount;
	private int _samePlaceLimit = 10;


	public GameObject ScreenParticle;
	private ParticleSystem _screenBubbles;
	public ParticleSystem particle;
	[SerializeField]
	private AnimationCurve animationCurve;

	private AudioSource _audioSource;
	public AudioClip[] AudioClips;
	private bool _splashClip;
	private bool _openMouthClip;

	/// <summary>
	/// Each static event starts with an empty delegate, so it can be invoked without a null check
	/// even when nothing is subscribed.
	/// </summary>
	public static event System.Action SendSafe = delegate() {};

	public static event System.Action SendDanger = delegate() {};

	public static event System.Action SendKillByBigFish = delegate() {};

	// Use this for initialization
	void Awake () 
	{
		// playerPosition must already be set here; gameManager assigns it on the prefab before
		// instantiating, so the copy carries it.
		_dest = playerPosition.position.x;

		_timeElapsed = Time.time;

		_lightColor = pointGlow.GetComponent <SpriteRenderer> ();
		_bounceColor = pointBounce.GetComponent <SpriteRenderer> ();

		_audioSource = GetComponent <AudioSource> ();

		_colorModule = (float)_secondsInactivity / dangerColor.Length;
		// The Animator is expected on the first child.
		_anim = transform.GetChild(0).GetComponent<Animator>();

		GameObject bubbles = Instantiate(ScreenParticle) as GameObject;
		_screenBubbles = bubbles.GetComponent <ParticleSystem> ();
	}


	void Start()
	{
		particle.Stop ();
	}
	public void Restart()
	{
		// The coroutine clears _inPosition until the fish arrives, so touches are ignored during
		// the slide-in.
		StartCoroutine(moveToScence(_dest));
		_audioSource.volume = 1;
		// Setting danger first makes enterSafeZone reset the Attack and Iddle animator flags.
		_dangerZone = true;
		_openMouthClip = false;
		_splashClip = false;

		enterSafeZone ();//This return the BigFish to original state once the game is restarted also share this state with other objects
		_startPosX = _dest - playerOffset;
		_lightColor.color = dangerColor [0]; 
		_bounceColor.color = dangerColor [0];
		_killPlayerState = false;
		_samePlaceCount = 0;
		_timeElapsed = Time.time;
		// Each Restart adds one handler, and ShutDown removes a matching one, because delegate
		// equality compares the target and the method.
		TouchDelegate.TouchDetected += new TouchDelegate.onTouch (touchDetected);

	}

	public void ShutDown()
	{
		TouchDelegate.TouchDetected -= new TouchDelegate.onTouch (touchDetected);
	}

	void touchDetected()
	{
		if(_inPosition)
		{
			enterSafeZone ();
			_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Clamps the touch x to at least 750; for example, a touch at 300 is treated as 750.
			if(_ray.origin.x < 750)
			{
				_ray.origin = new Vector2(750, _ray.origin.y);
			}

			// A lunge already running is stopped and restarted from the current pose, so the
			// newest touch wins.
			if (!_isMoving) 
			{
				_movingRoutine = StartCoroutine(moveToTouchPosition(_ray.origin.x, _ray.origin.y));
			}
			else if(_isMoving)
			{
				StopCoroutine (_movingRoutine);
				_movingRoutine = StartCoroutine(moveToTouchPosition(_ray.origin.x, _ray.origin.y));

			}

		}


	}

	void Update()
	{

		//Reset time from others objects
		float timeDiference = Time.time - _timeElapsed;
		LightBeam.rotation = Quaternion.Euler (0, 0, 0);

		// Enters danger once per idle stretch; with _secondsInactivity = 1, this happens one
		// second after the last touch or arrival.
		if (timeDiference > _secondsInactivity && !_dangerZone && _inPosition)
		{
			_dangerZone = true;
			_anim.SetBool("Attack",true);
			_anim.SetBool("Iddle",false);
			SendDanger ();
		}

		if (_dangerZone)
		{

			SpriteLightBeam.color = Color.Lerp (SpriteLightBeam.color, new Color (1, 1, 1, 0.5f), Time.deltaTime * 5);

			// Timeline with the default value: from 1 to 3 seconds the glow eases toward the
			// warning color and the mouth sounds play once; after 3 seconds it eases toward the
			// final color; after 5 seconds KillFish starts.
			if (timeDiference < _secondsInactivity + 2)
			{
				_lightColor.color = Color.Lerp (_lightColor.color, dangerColor [1], Time.deltaTime * 5);
				_bounceColor.color = _lightColor.color;

				if(!_openMouthClip && gameManager.gameStarted)
				{
					_openMouthClip = true;
					_audioSource.PlayOneShot(AudioClips[1]);
					_audioSource.PlayOneShot(AudioClips[2]);
				}
			}
			else
			{
				

				_lightColor.color = Color.Lerp (_lightColor.color, dangerColor [2], Time.deltaTime * 5);
				_bounceColor.color = _lightColor.color;

				// This stops firing once gameManager's kill handler clears gameStarted.
				if (timeDiference > _secondsInactivity + 4 && gameManager.gameStarted)
				{
					StartCoroutine (KillFish());
				}
			}	
		} 
		else
		{
			if(_openMouthClip)
			{
				_audioSource.Stop ();
				_openMouthClip = false;
			}

			SpriteLightBeam.color = Color.Lerp (SpriteLightBeam.color, new Color (1, 1, 1, 0), Time.deltaTime * 5);
			_lightColor.color = Color.Lerp (_lightColor.color, dangerColor [0], Time.deltaTime * 5);
			_bounceColor.color = _lightColor.color;
		}

		//split
		if(_inPosition && Time.timeScale == 1)
		{
			// The splash plays once while y is above 900 and rearms after the fish drops back and
			// the particle stops.
			if(transform.position.y > 900)
			{

				if(!_splashClip)
				{
					_splashClip = true;
					_screenBubbles.Play ();
					particle.Play();
					_audioSource.PlayOneShot(AudioClips[0]);
				}
			}else
			{
				if(particle.isPlaying)
				{
					particle.Stop();
					_splashClip = false;
				}
			}

		}

		//Maine loop idle

		if (_inPosition && !_isMoving && Time.timeScale == 1) 
		{

			// While idle, the fish eases toward _startPosX and bobs by 0.3 × cos(time) each frame.
			float lerpX = Mathf.Lerp(transform.position.x, _startPosX, Time.deltaTime * 2);
			transform.position = new Vector2(lerpX, transform.position.y + 0.3f * Mathf.Cos(Time.time));
		}



	}

	IEnumerator KillFish()
	{
		_audioSource.volume = 0;
		SendKillByBigFish();
		float OffScreen = pixelPerfectCamera.nativeResolution.x;
		float distance = transform.position.x;
		float posY = transform.position.y;
		while(distance < OffScreen)
		{

			float lerp = Mathf.Lerp(transform.position.x, OffScreen, Time.deltaTime * 5);
			transform.position = new Vector2(lerp, posY);
			yield return null;
		}
	}

	IEnumerator moveToTouchPosition(float posX,float posY)
	{
		_isMoving = true;

		float AngleRad = Mathf.Atan2(posY - transform.position.y, posX - transform.position.x);
		float angle = AngleRad * Mathf.Rad2Deg;
		Quaternion lookAt = Quaternion.Euler(0,0,angle);

		//rotation fix
		transform.rotation = lookAt;



		// Fraction of the way from _startPosX to the native width; the target x is _startPosX
		// minus that fraction × 500. Example: _startPosX 500 and posX 1530 give 1030/2060 = 0.5,
		// so the target x is 250.
		float normalizeDistance = (posX - _startPosX) / (pixelPerfectCamera.nativeResolution.x - _startPosX);
		float normalizeDistanceY = transform.position.y / 1250;
		// Higher positions play the animation faster; y 625 gives a speed of 1.5.
		_anim.speed = normalizeDistanceY +1;

		float ely = 0;
		// For a rotation about z only, q.z equals sin(θ/2), so this recovers θ in radians.
		float rzR = Mathf.Asin (transform.rotation.z) * 2;

		bool arrive = false;
		float elr = 0;
		float roundedAngle = 0;
		float lastRoundedAngle = 0;
		int cont = 0;
		// Counting starts only after arrival, once the rounded angle stays the same across two
		// frames. After that it counts every frame until it reaches 50.
		while(cont < 50)
		{		
			//Animation emulator
			ely = elasticityAnim(posY, transform.position.y, 0.9f, 0.009f, ely);


			float lerpX = Mathf.Lerp(transform.position.x, _startPosX - (normalizeDistance * 500), Time.deltaTime * 5);	
			transform.position = new Vector3(lerpX, transform.position.y + ely, transform.position.z);

			// Arrival means being within 10 units of the target y.
			if(Mathf.Abs( posY - transform.position.y) < 10f)
			{
				arrive = true;
			}

			if(arrive)
			{
				// The same spring eases the rotation back toward zero.
				elr = elasticityAnim(0, Mathf.Asin (transform.rotation.z) * 2, 0.9f, 0.005f, elr);
				rzR += elr;
				transform.rotation = Quaternion.Euler(0,0,rzR * Mathf.Rad2Deg);

				roundedAngle = Mathf.Round(rzR * Mathf.Rad2Deg);
				if(roundedAngle == lastRoundedAngle)
				{
					cont ++;
				}
				else if(cont > 0)
				{
					cont ++;
				}
					
				lastRoundedAngle = roundedAngle;

			}

			yield return null;
		}

		_anim.speed = 1f;
		_isMoving = false;
	}
		
	IEnumerator moveToScence(float to)
	{
		_inPosition = false;
		float lerpX = 0;
		to -= playerOffset;

		// Only rightward travel is lerped; the fish snaps to the target once it is within 50
		// units, or at once if it starts past that point.
		while(transform.position.x < to - 50)
		{
			lerpX = Mathf.Lerp(transform.position.x,to, Time.deltaTime / _seconds);
			transform.position = new Vector3(lerpX,transform.position.y,transform.position.z);
			yield return null;
		}

		transform.position = new Vector3(to,transform.position.y,transform.position.z);

		// The danger countdown starts from the moment of arrival.
		_timeElapsed = Time.time;
		_inPosition = true;
	}

	void enterSafeZone()
	{
		// The animator flags change only when leaving danger, but SendSafe fires on every call.
		if (_dangerZone)
		{
			_anim.SetBool("Attack",false);
			_anim.SetBool("Iddle",true);
		}

		_timeElapsed = Time.time;
		_colorModule = (float)_secondsInactivity / dangerColor.Length;
		_colorIndex = 0;
		_dangerZone = false;
		SendSafe();
	}

	float elasticityAnim(float to,float from,float elas,float str,float pos)
	{
		// Damped spring step: the velocity decays by elas and gains the remaining distance times
		// str. Example: velocity 0, to 100, from 0, elas 0.9 and str 0.009 give 0.9.
		pos = pos * elas + (to - from) * str;
		return pos;
	}
}
