using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System;
using GoogleMobileAds;
using UnityEngine.Purchasing;
using ChartboostSDK;

/// <summary>
/// Drives the menu, in-game counters, popups and ad placement. Every panel, array and animator
/// field is an inspector reference that Awake and Start dereference with no null check.
/// </summary>
public class UIManager : MonoBehaviour {

	//Declare a private enumerator to animate IN or OUt
	private enum ANIMDIRECTION{top, left, right};
	private ANIMDIRECTION _direction;

	public GameType.TYPE CurGametype;
	//Declare a public animation curve to animate in our UI elements

	public AnimationCurve entraceBounce;
	public AnimationCurve exitBounce;

	/// <summary>
	/// Counts finished runs for the ad and rate rotation in ShowRndAd and the every-third-run check
	/// in MountSameGameType; it wraps back to 0 after reaching 10.
	/// </summary>
	private int _playCount;

	//Declare a canvas
	public GameObject canvas;

	//Declare folder
	public StartScreenFolder folder;

	//Declare the RectTransform to reference our Button
	public RectTransform BtGameType;

	//Declare a float to store the initial Position of BTGAme Type
	private float _gameTypeFinalPos;

	//Declare Button img
	public Image BTGameTypeIcon;

	//Declare the RectTransform to reference the Bar Info
	public RectTransform ImgBarInfo;

	//Declare a float to store the initial Position of the Image Bar
	private float _imgBarInfoFinalPos;

	//Declare date img 
	public GameObject ImgRandom;
	public GameObject ImgSunday;
	public GameObject ImgMonday;
	public GameObject ImgTuesday;
	public GameObject ImgWednesday;
	public GameObject ImgThursday;
	public GameObject ImgFriday;
	public GameObject ImgSaturday;

	//Declare Icon type
	public Sprite[] iconType;
	public RectTransform ImgIconType;

	//Declare bt press sprite

	public GameObject BTPress;

	//Declare numbers sprite
	public Sprite[] numbers;
	[Header("Cur Dist Panel")]
	public GameObject[] CurDigits;
	public GameObject PanelCurDigits;
	public GameObject CurNumber;
	/// <summary>
	/// Cached Image components, built once in Awake so the digit updates avoid a GetComponent call
	/// per digit.
	/// </summary>
	private Image[] _CurDigitsImage;


	//Delcare The try details
	[Header("Try Panel")]
	public GameObject PanelTry;
	public GameObject[] TryDigits;
	private Image[] _TryDigitsImage;
	public GameObject TryNumber;
	private RectTransform _tryPanelRect;

	//delcare the digits
	[Header("Distance Panel")]
	public GameObject PanelDistance;
	public GameObject[] digits;
	private Image[] _digitsImage;
	public Image ImgMeters;
	public GameObject StarDistance;
	private RectTransform _starRect;
	public GameObject DistanceNumber;

	//UI GameOver
	[Header("UI GameOver")]
	public GameObject PanelGameOver;
	public GameObject ScoreGameOver;
	public GameObject[] ScoreDigits;
	private Image[] _ScoreDigitsImage;
	public Animator GameOverAnimator;

	//UI Ads
	[Header("UI Ads")]
	public GameObject PanelAds;
	public Animator AdsAnimator;
	public GameObject AdsTab;

	//UI Rate
	[Header("UI Rate")]
	public GameObject PanelRate;
	public Animator RateAnimator;

	//UI Settings
	[Header("UI Settings")]
	public GameObject PanelSettings;
	public Animator SettingsAnimator;

	//Give Up
	[Header("UI GiveUp")]
	public GameObject PanelGiveUp;
	public Animator GiveUpAnimator;

	//UI Change Color 
	[Header("UI Change Color")]
	public GameObject PanelChangeColor;
	public Animator ChangeColorAnimator;

	//Array colors
	public Color[] UiColor;

	//AD Properties
	[Header("Ads")]
	public bool UseCharboost;
	public bool UseGoogleBanner;

	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private GoogleMobileAds.Api.AdRequest request;
	private GoogleMobileAds.Api.BannerView bannerView;

	PlayerPrefsClass _playerPrefs;

	//Analytics
	[Header("Analytics")]
	public GoogleAnalyticsV3 googleAnalytics;	

	//Achievelents
	[Header("Achievements")]
	public Animator AchievementsAnimator;

	public Image AchievementIcon;
	public Sprite[] BadgeSprites;
	public Text AchievementsText;

	//Google Services
	[Header("Google Services")]
	public GameObject PrefabBTSettings;

	/// <summary>
	/// Start positions are read here before any animation moves the elements, so the captured
	/// values are the resting positions the later animations return to.
	/// </summary>
	void Awake(){

		//References initial positions to private vars
		_gameTypeFinalPos = BtGameType.anchoredPosition.y;
		_imgBarInfoFinalPos = ImgBarInfo.anchoredPosition.y;

		//Set Star Reference
		_starRect = StarDistance.GetComponent<RectTransform>();
		_tryPanelRect = PanelTry.GetComponent<RectTransform>();

		//Create the PlayerPrefs helper
		_playerPrefs = new PlayerPrefsClass();

		//GameType digits
		//Set GameType Digits
		_CurDigitsImage = new Image[CurDigits.Length];
		for (int i = 0; i < CurDigits.Length; i++) {
			_CurDigitsImage[i] = CurDigits[i].GetComponent<Image>();
		}

		//Set Distance
		_digitsImage = new Image[digits.Length]; //Initialize Imgage array
		for (int i=0; i < digits.Length; i++){
			_digitsImage[i] = digits[i].GetComponent<Image>();
		}

		//Set Rry Final
		_TryDigitsImage = new Image[TryDigits.Length]; //Initilize Image array try
		for (int i = 0; i < TryDigits.Length; i++) {
			_TryDigitsImage[i] = TryDigits[i].GetComponent<Image>();
		}

		//Set Score
		_ScoreDigitsImage = new Image[ScoreDigits.Length];
		for (int i=0; i < ScoreDigits.Length; i++) {
			_ScoreDigitsImage[i] = ScoreDigits[i].GetComponent<Image>();
		}
		//Add a delegate to any touch on the screen
		TouchDelegate.QuitDetected += ShowGiveUp;

		//Add a delegate to Achievments
		gameManager.SendAchievement += ShowAchievements;
		//Deactivate Canvasgroup
		gameObject.SetActive(false);

		//Desactite panels
		PanelGameOver.SetActive(false);
		PanelAds.SetActive(false);
		PanelRate.SetActive(false);
	}

	/// <summary>
	/// Releases the subscriptions made in Awake, which runs only once, so they last until destroy.
	/// </summary>
	void OnDestroy () {
		gameManager.SendAchievement -= ShowAchievements;
		TouchDelegate.QuitDetected -= ShowGiveUp;
	}

	/// <summary>
	/// Ads are set up before the banner is shown or hidden, because MountChangeGameType calls
	/// bannerView, which exists only when UseGoogleBanner created it.
	/// </summary>
	private void Start () {
		//Init Charboost
		if (UseCharboost) {
			initCharBoost ();
		}

		//Init google banner
		if (UseGoogleBanner) {
			initGoogleBanner ();
		}

		//Hide ADS Tab
		if (gameManager.NOADS) {
			AdsTab.SetActive (false);
		} else {
			AdsTab.SetActive (true);
		}

		//Activate Canvas Group
		canvas.SetActive(true);

		//Change the Gametype
		ChangeGameType ();

		//Mount Change Game Type
		MountChangeGameType();
	}

	private void initGoogleBanner () {

		bannerView = new BannerView ("YOUR_ADMOB_BANNER_UNIT_ID" ,AdSize.Banner, AdPosition.Bottom);
		//Create ad request
		request= new AdRequest.Builder().Build();
		//Load an add request into the ad view
		bannerView.LoadAd(request);
	}

	private void initCharBoost () {
		//Enable Cacheing
		Chartboost.setAutoCacheAds(true);

		//Cache Ads
		Chartboost.cacheInterstitial(CBLocation.GameOver);
		Chartboost.cacheInterstitial(CBLocation.HomeScreen);
	}

	private void HideGooglePlayServices () {
		PrefabBTSettings.SetActive (false);
	}

	/// <summary>
	/// Runs when returning to the menu after a run. The rewarded-video handler is kept to one copy
	/// while ads are ready; HideChangeColor removes it.
	/// </summary>
	public void MountSameGameType(){
		if (!(gameManager.NOADS)) {
			if (Advertisement.IsReady ("rewardedVideo")) {
				UnityAds.SendRewardVideo -= HideChangeColor;
				UnityAds.SendRewardVideo += HideChangeColor;
				// Shows the change-color popup every third run, for example at counts 3, 6 and 9;
				// count 0 is excluded.
				if ((_playCount % 3 == 0) && _playCount != 0) {
					ShowChangeColor ();
				}
			} else {
				Debug.Log ("Ads not ready for Rewarded Video!");
			}

			showBanner();
		} else {
			hideBanner();	}

		//Stop Coroutines¨
		StopAllCoroutines();

		//Reactivate the button
		BTPress.SetActive(true);
		PanelCurDigits.SetActive(false);

		HideGameOver();

		//Mount the GameType Button Animation
		StartCoroutine(animateUI(0.8f, BtGameType, BtGameType.rect.height, _gameTypeFinalPos, 0f, entraceBounce, -1, ANIMDIRECTION.top));

		//Mount the Image UI
		StartCoroutine(animateUI(0.8f, ImgBarInfo, ImgBarInfo.rect.height , _imgBarInfoFinalPos, 0.2f, entraceBounce, -1 , ANIMDIRECTION.top));
		// The try panel slides in from x = 2300 to x = 0, starting 0.4 s after the button.
		StartCoroutine(animateUI(0.8f, _tryPanelRect, 2300f, 0, 0.4f, entraceBounce, -1, ANIMDIRECTION.right));
	}

	/// <summary>
	/// Same entrance as MountSameGameType but without the try panel, the game-over close or the
	/// rewarded-video check.
	/// </summary>
	public void MountChangeGameType (){
		if (!(gameManager.NOADS)) {
			showBanner();
		} else {
			hideBanner();
		}
		//Stop Coroutines
		StopAllCoroutines();

		//Mount the GameType Button Animation
		StartCoroutine(animateUI(0.8f, BtGameType, BtGameType.rect.height, _gameTypeFinalPos, 0f, entraceBounce, -1, ANIMDIRECTION.top));

		//Mount the Image UI
		StartCoroutine(animateUI(0.8f, ImgBarInfo, ImgBarInfo.rect.height , _imgBarInfoFinalPos, 0.2f, entraceBounce, -1 , ANIMDIRECTION.top));
	}

	public void DeactivateOnClick(){
	}

	/// <summary>
	/// Recolors the UI and picks the day or random image for CurGametype. UiColor and iconType need
	/// index 0 for daily and index 1 for every other type.
	/// </summary>
	public void ChangeGameType () {
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("GamePlay")
			.SetEventAction ("Change Game Type"));

		//De Activate all Image
		ImgRandom.SetActive(false);
		ImgSunday.SetActive(false);
		ImgMonday.SetActive(false);
		ImgTuesday.SetActive(false);
		ImgWednesday.SetActive(false);
		ImgThursday.SetActive(false);
		ImgFriday.SetActive(false);
		ImgSaturday.SetActive(false);

		if (CurGametype == GameType.TYPE.daily) {
			folder.UseTransiction (0);
		} else {
			folder.UseTransiction (1);
		}
		
		//Check which Type is  playing
		switch (CurGametype) {
		case GameType.TYPE.daily:

			//Atribute Colors
			BtGameType.GetComponent<Image>().color = UiColor[0];
			BTGameTypeIcon.overrideSprite = iconType[0];

			ImgBarInfo.GetComponent<Image>().color = UiColor[0];
			ImgIconType.GetComponent<Image>().overrideSprite = iconType[0];

			ImgMeters.color = UiColor[0];
			StarDistance.GetComponent<Image>().color = UiColor[0];

			for (int i = 0; i < _digitsImage.Length; i++) {
				_digitsImage[i].color = UiColor[0];
			}

			//Updatge images
			switch (System.DateTime.Now.DayOfWeek.ToString()){
				
			case "Sunday":
				ImgSunday.SetActive(true);
			break;
				
			case "Monday":
				ImgMonday.SetActive(true);
			break;
				
			case "Tuesday":
				ImgTuesday.SetActive(true);
			break;
				
			case "Wednesday":
				ImgWednesday.SetActive(true);
			break;
				
			case "Thursday":
				ImgThursday.SetActive(true);
			break;
				
			case "Friday":
				ImgFriday.SetActive(true);
			break;
				
			case "Saturday":
				ImgSaturday.SetActive(true);
			break;
				
			default:
			break;
				
			}
			break;
			default:

			//Atribute Colors
			BtGameType.GetComponent<Image>().color = UiColor[1];
			BTGameTypeIcon.overrideSprite = iconType[1];

			ImgBarInfo.GetComponent<Image>().color = UiColor[1];
			ImgIconType.GetComponent<Image>().overrideSprite = iconType[1];
			ImgMeters.color = UiColor[1];
			StarDistance.GetComponent<Image>().color = UiColor[1];

			for (int i = 0; i < _digitsImage.Length; i++) {
				_digitsImage[i].color = UiColor[1];
			}

			ImgRandom.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Draws number as digit sprites, least significant first: ScoreDigits[0] holds the units. For
	/// 472, q=0 gives 2, q=1 gives 72-2=70 then 7, q=2 gives 472-72=400 then 4.
	/// </summary>
	public void ShowFinalScore(int number) {


		//Local Var
		int numberofdigits = Mathf.Max(1, (int)Mathf.Floor(Mathf.Log10(number) + 1));
		int multiplier = 10;
		int digit = 0;
		int lastdigit = 0;

		//Loop over the digits
		for (int q=0; q < numberofdigits; q++) {

			//Get The remainder
			digit = number % multiplier;

			//Decrease the lastresult
			digit -= lastdigit;

			//Set the last result accoding with the multiplier
			lastdigit = number % multiplier;

			//Keep dividing the digit bye 10 until we not find muliply dividers
			while (digit >= 10) digit /= 10;

			//Do when the digits are not found
			ScoreDigits [q].SetActive (true);

			//Print Sprites accoding to the number
			_ScoreDigitsImage[q].overrideSprite = numbers [digit];

			//Increement the Multiplier
			multiplier *= 10;
		}

		//Washout the unsuded digits
		for (int i = numberofdigits; i < ScoreGameOver.transform.childCount; i++) {
			ScoreDigits[i].SetActive(false);
		}

		//Socila ReportScore
		Social.ReportScore(number, "LEADERBOARD_FINAL_ID", (bool success) => {

		});

		//Game Services Report Score
		uint score = (uint)number;
		GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent(
			"EVENT_FINAL_SCORE_ID", score);

		//Report qty tries
		uint tries = (uint)_playerPrefs.getTry("tryCounter");

		//Call the google Events
		GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent(
			"EVENT_TRIES_ID", tries);
	}

	/// <summary>
	//Update try Panel
	//</summary>
	public void UpdateTryPanel(int number){

		//If the number is zero, desactivate the number
		if (number == 0) {
			PanelTry.SetActive (false);
			return;
		}

		//Check if the panel is activated
		if (!(PanelTry.activeSelf)) {
			PanelTry.SetActive (true);
		}


		//Local Var
		int numberofdigits = (int)Mathf.Floor(Mathf.Log10(number) + 1);
		int multiplier = 10;
		int digit = 0;
		int lastdigit = 0;

		// Shifts the label 100 units right for each extra digit: 1 digit gives x=350, 3 digits
		// give x=550.
		TryNumber.GetComponent<RectTransform> ().anchoredPosition = new Vector2 ((numberofdigits -1) * 100 +350, 0f);
		
		//Loop over the digits
		for (int q=0; q < numberofdigits; q++) {
			
			//Get The remainder
			digit = number % multiplier;
			
			//Decrease the lastresult
			digit -= lastdigit;
			
			//Set the last result accoding with the multiplier
			lastdigit = number % multiplier;
			
			//Keep dividing the digit bye 10 until we not find muliply dividers
			while (digit >= 10) digit /= 10;
			
			//Do when the digits are not found
			TryDigits [q].SetActive (true);
			
			//Print Sprites accoding to the number
			_TryDigitsImage[q].overrideSprite = numbers [digit];
			
			//Increement the Multiplier
			multiplier *= 10;
		}
		
		//Washout the unsuded digits
		for (int i = numberofdigits; i < TryNumber.transform.childCount; i++) {
			TryDigits[i].SetActive(false);
		}
	}

	/// <summary>
	/// Updates current distance
	/// </summary>
	public void UpdateCurDistance (int number) {

		//If the number is zero, desactivate the number
		if (number == 0) {
			PanelCurDigits.SetActive (false);
			return;
		}
		
		//Check if the panel is activated
		if (!(PanelCurDigits.activeSelf)) {
			PanelCurDigits.SetActive (true);
		}
		
		
		//Local Var
		int numberofdigits = (int)Mathf.Floor(Mathf.Log10(number) + 1);
		int multiplier = 10;
		int digit = 0;
		int lastdigit = 0;
		
		//Loop over the digits
		for (int q=0; q < numberofdigits; q++) {
			
			//Get The remainder
			digit = number % multiplier;
			
			//Decrease the lastresult
			digit -= lastdigit;
			
			//Set the last result accoding with the multiplier
			lastdigit = number % multiplier;
			
			//Keep dividing the digit bye 10 until we not find muliply dividers
			while (digit >= 10) digit /= 10;
			
			//Do when the digits are not found
			CurDigits [q].SetActive (true);
			
			//Print Sprites accoding to the number
			_CurDigitsImage[q].overrideSprite = numbers [digit];
			
			//Increement the Multiplier
			multiplier *= 10;
		}
		
		//Washout the unsuded digits
		for (int i = numberofdigits; i < CurNumber.transform.childCount; i++) {
			CurDigits[i].SetActive(false);
		}
	}
		/// <summary>
		/// Updates the Distance UI 
		/// </summary>
		public void UpdateDistanceLeft(int number){

			//If the number is zero, desactivate the number
			if (number == 0) {
				PanelDistance.SetActive (false);
				return;
			}

			//Check if the panel is activated
			if (!(PanelDistance.activeSelf)) {
					PanelDistance.SetActive (true);
			}


			//Local Var
			int numberofdigits = (int)Mathf.Floor(Mathf.Log10(number) + 1);
			int multiplier = 10;
			int digit = 0;
			int lastdigit = 0;

			//Readjust The Posiotion of the star
			_starRect.anchoredPosition = new Vector2(numberofdigits * -100 + (_starRect.rect.width/2)*-1, 0f);

			//Loop over the digits
			for (int i=0; i < numberofdigits; i++) {

				//Get The remainder
				digit = number % multiplier;

				//Decrease the lastresult
				digit -= lastdigit;

				//Set the last result accoding with the multiplier
				lastdigit = number % multiplier;

				//Keep dividing the digit bye 10 until we not find muliply dividers
				while (digit >= 10) digit/=10;

				//Do when the digits are not found
				digits[i].SetActive(true);

				//Print Sprites accoding to the number
				_digitsImage[i].overrideSprite = numbers[digit];

				//Increement the Multiplier
				multiplier *= 10;
			}

			//Washout the unsuded digits
			for (int i = numberofdigits; i < DistanceNumber.transform.childCount; i++) {
				digits[i].SetActive(false);
			}
		}

		/// <summary>
		/// Rates the app.
		/// </summary>
		public void RateApp () {
			googleAnalytics.LogEvent (new EventHitBuilder ()
				.SetEventCategory ("GamePlay")
				.SetEventAction ("Rate"));

			_playerPrefs.setAlrdRate (1);
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
			HideRate ();
		}

		/// <summary>
		/// Buy remove ads
		/// </summary>
		public void BuyRemoveAds () {
			googleAnalytics.LogTransaction (new TransactionHitBuilder ()
				.SetTransactionID ("NOADS")
				.SetAffiliation ("No Ads")
				.SetRevenue (0.99)
				.SetTax (0)
				.SetShipping (0));

			_playerPrefs.setNoAds (1);
			AdsTab.SetActive (false);
		}

		/// <summary>
		/// Index 9 reports its achievement but gets no banner because of the index &lt; 9 check;
		/// BadgeSprites needs entries for 0 to 8.
		/// </summary>
		private void ShowAchievements(int index){

			//Var declare
			string title = string.Empty;

			switch (index) {
				
			case 0:
				title = "Memos";
				Social.ReportProgress("ACHIEVEMENT_1_ID", 100.0f, (bool success) => {});
				break;
				
			case 1:
				title = "Sharp teeth";
				Social.ReportProgress("ACHIEVEMENT_2_ID", 100.0f, (bool success) => {});
				break;
				
			case 2:
				title = "We are lost!";
				Social.ReportProgress("ACHIEVEMENT_3_ID", 100.0f, (bool success) => {});
				break;
				
			case 3:
				title ="I saw the Whale";
				Social.ReportProgress("ACHIEVEMENT_4_ID", 100.0f, (bool success) => {});
				break;
				
			case 4:
				title ="Yellow Submarine";
				Social.ReportProgress("ACHIEVEMENT_5_ID", 100.0f, (bool success) => {});
				break;
				
			case 5:
				title = "Scuba Doo!";
			Social.ReportProgress("ACHIEVEMENT_6_ID", 100.0f, (bool success) => {});
				break;
				
			case 6:
				title = "Double Rainbow";
				Social.ReportProgress("ACHIEVEMENT_7_ID", 100.0f, (bool success) => {});
				break;
				
			case 7:
				title = "You are too far";
				Social.ReportProgress("ACHIEVEMENT_8_ID", 100.0f, (bool success) => {});
				break;
				
			case 8:
				title = "Bug ahead!";
				Social.ReportProgress("ACHIEVEMENT_9_ID", 100.0f, (bool success) => {});
				break;
				
			case 9:
				title = "The Chosen One";
				Social.ReportProgress("ACHIEVEMENT_10_ID", 100.0f, (bool success) => {});
				break;
				
			default:
			break;
			}

			//Play the animation to the Achievements
			if (index < 9) {
				AchievementsAnimator.Play("AchievementAnimation", 0, 0f);

				//Change the sprite icon to the respective achievement
				AchievementIcon.overrideSprite = BadgeSprites[index];

				//Attribute the achievemts title
				AchievementsText.text = title;
			}
		}

		public void SignOutGoogle (){
			if (Social.localUser.authenticated) {
				GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
				HideGooglePlayServices ();
			}
		}

		//Show Ranking
		public void ShowRanking () {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_FINAL_ID");
		}

		//Show Achievements
		public void ShowAchievements (){
			Social.ShowAchievementsUI ();
		}
		

		

		/// <summary>
		/// Called at the end of a run. It subscribes ShowGameOver to popup closing first, so a rate
		/// or ads popup opened here shows the game-over panel when closed.
		/// </summary>
		public void ShowRndAd () {

			UIPopUp.PopUpClosed += ShowGameOver;
			_playCount++;
		
			if (!(gameManager.NOADS)) {

				// Rotation over ten runs: game over, interstitial, game over, remove-ads offer,
				// three game overs with the rate prompt on the 7th unless already rated, then
				// interstitials.
				switch (_playCount) {
					case 1:
						ShowGameOver ();
						break;
		
					case 2:
						ShowAds ();
						break;
		
					case 3:
						ShowGameOver ();
						break;
		
					case 4:
						//Show my Ads
						ShowMyAds ();
						break;
		
					case 5:
						ShowGameOver ();
						break;
		
					case 6:
						ShowGameOver ();
						break;
		
					case 7:
						//Show Rate
						if (!(gameManager.ARDRATE)) {
							ShowRate ();
						} else {
							ShowGameOver ();
						}

						break;
			
					case 8:
						ShowGameOver ();
						break;
			
					case 9:
						ShowAds ();
						break;
			
					case 10:
						ShowAds ();
						break;
			
					default:
						ShowAds ();
						break;
				}
			}else {

				//Played 10 Times
				//So show Rate!
				if(_playCount == 10){
					if (!(gameManager.ARDRATE)) {
						ShowRate ();
					} else {
						ShowGameOver ();
					}
				}else {
					ShowGameOver ();
				}
			}

			//Release if exceed
			if (_playCount >= 10)
				_playCount = 0;
		}

		//Show Ad
		private void ShowAds () {
			
			if (UseCharboost) {
				ShowCharboostAd ();
			}
		}

		//Show Video ADs
		private void ShowVideoAds () {

			if (UseCharboost) {
				ShowCharBoostVideo();
			}
		}

		//Show GameOver
		public void ShowGameOver () {
			// Unsubscribes itself so one popup close does not reopen the game-over panel on later
			// closes.
			UIPopUp.PopUpClosed -= ShowGameOver;
			PanelGameOver.SetActive(true);
			GameOverAnimator.SetBool("ClosePopUp", false);
		}

		//Show charboost ad
		public void ShowCharBoostVideo () {

			//Create new delegates
			Chartboost.didDismissInterstitial += didCloseInterstitial;
			Chartboost.didClickInterstitial += didCloseInterstitial;
			Chartboost.didCloseInterstitial += didCloseInterstitial;

			//Check the interstitial
			if (Chartboost.hasInterstitial (CBLocation.HomeScreen)) {
				Chartboost.showInterstitial (CBLocation.HomeScreen);
			} else {
				// With nothing cached, this requests an ad for next time and goes straight to the
				// game-over panel.
				Chartboost.cacheInterstitial (CBLocation.HomeScreen);
				didCloseInterstitial (CBLocation.HomeScreen);
			}
		}

		/// <summary>
		//Show the Charboost Add
		/// </summary>
		public void ShowCharboostAd () {

			//Create new delegates
			Chartboost.didDismissInterstitial += didCloseInterstitial;
			Chartboost.didClickInterstitial += didCloseInterstitial;
			Chartboost.didCloseInterstitial += didCloseInterstitial;

			//Check the interstitial
			if (Chartboost.hasInterstitial (CBLocation.GameOver)) {
				Chartboost.showInterstitial (CBLocation.GameOver);
			} else {
				Chartboost.cacheInterstitial (CBLocation.GameOver);
				didCloseInterstitial (CBLocation.GameOver);
			}
		}

		/// <summary>
		/// Removes all three subscriptions, so a second end event from the same ad does not call
		/// ShowGameOver again.
		/// </summary>
		public void didCloseInterstitial (CBLocation location) {
			//Show Game Over
			ShowGameOver ();

			//Remove Closing Delegates
			Chartboost.didDismissInterstitial -= didCloseInterstitial;
			Chartboost.didClickInterstitial -= didCloseInterstitial;
			Chartboost.didCloseInterstitial -= didCloseInterstitial;
		}

		//Show banner
		public void showBanner () {
			bannerView.Show ();
		}

		//hide banner
		public void hideBanner () {
			bannerView.Hide ();
		}

		public void SharePress(){
			googleAnalytics.LogEvent (new EventHitBuilder ()
				.SetEventCategory ("GamePlay")
				.SetEventAction ("SharePress"));
		}

		//Show my ads
		public void ShowMyAds () {

			// The purchase handlers are added each time the offer opens and removed only by
			// HideMyAds.
			PurchaserManager.Purchaser.BuySuccess += BuyRemoveAds;
			PurchaserManager.Purchaser.BuyFail += HideMyAds;
			PanelAds.SetActive(true);
			AdsAnimator.SetBool("ClosePopUp", false);
		}

		/// <summary>
		/// Shows Press to continpue
		/// </summary>
		public void ShowChangeColor () {
			PanelChangeColor.SetActive(true);
			ChangeColorAnimator.SetBool("ClosePopUp", false);
		}

		//Show Settings
		public void ShowSettings () {
			PanelSettings.SetActive(true);
			SettingsAnimator.SetBool("ClosePopUp", false);
		}

		//Show Rate
		public void ShowRate () {
			PanelRate.SetActive(true);
			RateAnimator.SetBool("ClosePopUp", false);
		}

		//ShowGiveUp
		public void ShowGiveUp () {
			PanelGiveUp.SetActive(true);
			GiveUpAnimator.SetBool("ClosePopUp", false);
		}

		//Hide Settings
		public void HideSettings () {
			SettingsAnimator.SetBool("ClosePopUp", true);
		}

		/// <summary>
		/// Hide GameOver 
		/// </summary>
		public void HideGameOver () {
			GameOverAnimator.SetBool("ClosePopUp", true);
		}

		//Hide MyAds
		public void HideMyAds () {
			PurchaserManager.Purchaser.BuySuccess -= BuyRemoveAds;
			PurchaserManager.Purchaser.BuyFail -= HideMyAds;
			AdsAnimator.SetBool("ClosePopUp", true);
		}

		//HideChangeColor
		public void HideChangeColor () {
			ChangeColorAnimator.SetBool("ClosePopUp", true);
			UnityAds.SendRewardVideo -= HideChangeColor;
		}

		//Hide Rate
		public void HideRate () {
			RateAnimator.SetBool("ClosePopUp", true);
		}

		//Hide Give up
		public void HideGiveUp () {
			GiveUpAnimator.SetBool("ClosePopUp", true);
		}

		//Hide UI
		public void HideUI () {

			//Hide Google Play Services
			if (!Social.localUser.authenticated) {
				HideGooglePlayServices();
			}

			//Hide Banner
			hideBanner ();

			//Desactivate the Btn
			BTPress.SetActive(false);
		
			// Turns the in-run distance panel on as the menu slides away, the reverse of
			// MountSameGameType.
			PanelCurDigits.SetActive (true);

			//Mount the GameType Button Animation
			StartCoroutine(animateUI(0.8f, BtGameType, _gameTypeFinalPos, BtGameType.rect.height, 0f, exitBounce, -1, ANIMDIRECTION.top));
		
			//Mount the Image UI
			StartCoroutine(animateUI(0.8f, ImgBarInfo, _imgBarInfoFinalPos , ImgBarInfo.rect.height, 0.2f, exitBounce, -1, ANIMDIRECTION.top));
			// Slides the try panel from x = 0 to x = 2300, the reverse of its entrance.
			StartCoroutine(animateUI(0.8f, _tryPanelRect, 0f, 2300f, 0.4f, exitBounce, -1, ANIMDIRECTION.right));
		}

		/// <summary>
		/// When an ad is cached and ads are on, the app quits only after the interstitial is
		/// dismissed, clicked or closed.
		/// </summary>
		public void appQuit () {
			if (!(gameManager.NOADS)) {
				if (Chartboost.hasInterstitial (CBLocation.GameOver)){
					Chartboost.didDismissInterstitial += CloseInterstitialAndQuit;
					Chartboost.didClickInterstitial += CloseInterstitialAndQuit;
					Chartboost.didCloseInterstitial += CloseInterstitialAndQuit;

					Chartboost.showInterstitial (CBLocation.GameOver);
				} else {
					//Close App with out Interstitial
					CloseInterstitialAndQuit(CBLocation.GameOver);
				}
			} else {
				CloseInterstitialAndQuit(CBLocation.GameOver);
			}
		}

		void CloseInterstitialAndQuit(CBLocation location){
			//Remove the delegates
			Chartboost.didDismissInterstitial -= CloseInterstitialAndQuit;
			Chartboost.didClickInterstitial -= CloseInterstitialAndQuit;
			Chartboost.didCloseInterstitial -= CloseInterstitialAndQuit;
			Application.Quit();
		}

		//Keep playing
		public void keepPlaying () {
			HideGiveUp ();
		}

    #region certo Improvisado

	/// <summary>
	/// Animates one axis of ob from "from" toward moveTo after delay seconds, then snaps to moveTo.
	/// "left" is never handled: it gets no reset and no movement.
	/// </summary>
	private IEnumerator animateUI(float duration, RectTransform ob, float from, float moveTo, float delay, AnimationCurve bounceType, int back, ANIMDIRECTION dir) {
		
		//Create float timer
		float timer = 0;
		
		//Reenable animation - reset to initial  pos
		switch (dir) {
			
		case ANIMDIRECTION.top:
			ob.anchoredPosition = new Vector2 (ob.anchoredPosition.x, from);
			break;
			
		case ANIMDIRECTION.right:
			ob.anchoredPosition = new Vector2 (from, ob.anchoredPosition.y);
			break;
			
		default:
			break;
		}

		//Create Timer
		yield return new WaitForSeconds (delay);
		//Chekc the anim DIrection
		if (dir == ANIMDIRECTION.top) {
			
			//Loop The animation
			while (timer < 1f) {
				
				//Update The timer
				timer += Time.deltaTime / duration;
				
				//Update ob Position
				float posY = from + bounceType.Evaluate (timer) * (moveTo + from * back);
				
				// GO to posY
				ob.anchoredPosition = new Vector2 (ob.anchoredPosition.x, posY);
				
				//Cannel loop, check the next FRAME
				yield return null;
				
			}
			
			//Animation Finished
			ob.anchoredPosition = new Vector2 (ob.anchoredPosition.x, moveTo);
		}
		
		if (dir == ANIMDIRECTION.right) {
			
			//Loop The animation
			while (timer < 1f) {
				
				//Update The timer
				timer += Time.deltaTime / duration;
				
				//Update ob Position
				float posX = from + bounceType.Evaluate (timer) * (moveTo + from * back);
				
				// GO to posX
				ob.anchoredPosition = new Vector2 (posX, ob.anchoredPosition.y);
				
				
				//Cannel loop, check the next FRAME
				yield return null;
				
			}
			
			//Animation Finished
			ob.anchoredPosition = new Vector2 (moveTo, ob.anchoredPosition.y);
		}

	}
    #endregion
}
