/*
 * Runs a three-reel, nine-payline slot machine whose whole Unity UI is built in code. Start loads
 * the saved credits, reel stops and reward times, then initGameView and initFreeView build the
 * machine screen and the free-credits panel. StartSpin takes the stake, picks each reel's stop
 * with an adjustable bias and scores every active line in GetWin before any animation starts. The
 * Reel components then report back through onReelBroke and onReelStopped, which lead to StopSpin
 * and UpdateResult to pay, save and report scores. isSpinning blocks new spins and bet changes
 * until StopSpin (no win) or onNumberAnimationEnded (win) clears it. isRunningEffect gates the
 * self-restarting light, coin and payline coroutines, while hourly and daily rewards, rewarded
 * video, notifications and a cross-promotion banner run beside the game.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Holds all game state in one MonoBehaviour; it adds and calls components of types Reel, Number,
/// Blink and Coin, and finds many generated objects again by name with GameObject.Find, such as
/// "Reel_0" or "Light_21".
/// </summary>
public class Game : MonoBehaviour
{
	/// <summary>
	/// PROJECT_NAME is the title and part of the text of every local notification scheduled in
	/// OnApplicationPause.
	/// </summary>
	private const string PROJECT_NAME = "TRIPLE 9 LINES";
	private const string PROJECT_ID = "triple9";
	private const string PROJECT_VERSION = "1.0";
	private const string DEVELOPER_CODE = "examplestudio";

	/// <summary>
	/// Paths are passed to Resources.Load&lt;Font&gt;, so they are relative to a Resources folder
	/// and carry no file extension.
	/// </summary>
	private const string NUMBER_FONT = "Fonts/Digital-7MonoA";
	private const string COMMON_FONT = "Fonts/Exo2-Bold";
	private const string TITLE_FONT = "Fonts/Titania-Regular";
	private const string BOLD_FONT = "Fonts/Exo2-ExtraBold";

	private const string APPLE_ID = "YOUR_APPLE_ID";
	private const string APP_ID = "com.examplestudio.triple9";
	/// <summary>
	/// CROSS_URL already carries a query string, so wwwBannerInfo appends its platform and language
	/// parameters with '&amp;'.
	/// </summary>
	private const string CROSS_URL = "http://cross.promo.example/cross/?title=examplestudio.triple9";
	private const string REVIEW_URL_IOS = @"http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_APPLE_ID&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";
	/// <summary>
	/// onReview and onCompany open these Android store addresses whatever the runtime platform is.
	/// </summary>
	private const string REVIEW_URL_ANDROID = "market://details?id=com.examplestudio.triple9";
	private const string DEVELOPER_URL_IOS = @"itms-apps://itunes.apple.com/developer/example-studio/idYOUR_DEVELOPER_ID";
	private const string DEVELOPER_URL_ANDROID = @"market://search?q=pub:Example Studio";

	/// <summary>
	/// Credits added by GetHourly, GetDaily and GetAdReward; AD_REWARD is also written into the
	/// video button label and the reward alert text.
	/// </summary>
	private const int HOURLY_REWARD = 30;
	private const int DAILY_REWARD = 300;
	private const int AD_REWARD = 25;

	/// <summary>
	/// REEL_COUNT sizes every per-reel array and loop. MULTIPLE is the factor GetWin applies for
	/// each wild symbol 1 on a line. PAYLINES is both the number of defined lines and the top of
	/// the 1..PAYLINES cycle used for _payline.
	/// </summary>
	private const int REEL_COUNT = 3;
	private const int MULTIPLE = 3;
	private const int PAYLINES = 9;
	private const int MAX_BET = 3;

	/// <summary>
	/// The "__Internal" library name binds these declarations to native functions linked statically
	/// into the player, the form Unity uses for iOS plugin calls.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _ShowAlertView(string title, string message, string buttonOKText);
	[DllImport("__Internal")]
	public static extern void _ShowConfirmView(string title, string message, string buttonNoText, string buttonYesText);
	
	/// <summary>
	/// S_WIDTH and S_HEIGHT are the screen size in pixels. W_WIDTH and W_HEIGHT are the canvas size
	/// in world units, with the height fixed at 1136 and the width scaled by the screen aspect in
	/// Awake. Every full-screen overlay is sized from the W_ values.
	/// </summary>
	private float S_WIDTH;
	private float S_HEIGHT;
	private float W_WIDTH;
	private float W_HEIGHT;
	
	/// <summary>
	/// Indexed by win_type - 1, so entries 0..4 belong to win types 1..5 in UpdateResult.
	/// </summary>
	private string[] achievementID = {"ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_3", "ACHIEVEMENT_ID_4", "ACHIEVEMENT_ID_5"};
	
	public AudioClip buttonSound;
	public AudioClip stopSound;
	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip creditSound;
	
	/// <summary>
	/// reelSound needs at least four clips, because Awake uses index 0 and SpinReels draws an index
	/// from 0 to 3.
	/// </summary>
	public AudioClip[] reelSound;
	/// <summary>
	/// audioSource plays the one-shot effects and is shared with the credit counters. reelSource
	/// loops the spinning sound and is stopped on its own once every reel has stopped.
	/// </summary>
	private AudioSource audioSource;
	private AudioSource reelSource;
	
	/// <summary>
	/// Scene objects found by name in Start, and all generated UI is parented under them. freeView
	/// is hidden by moving it one canvas width to the left, not by deactivating it.
	/// </summary>
	private GameObject gameView;
	private GameObject freeView;
	private GameObject bannerView;
	
	/// <summary>
	/// isReview, once true, suppresses every review prompt; it is saved under the key
	/// "isReview1.0".
	/// </summary>
	private bool isSound;
	private bool isNoAD;
	private bool isReview;
	
	/// <summary>
	/// isSpinning blocks StartSpin, onBetMax, onBetOne and onPayline. isRunningEffect is checked by
	/// the light, coin and payline coroutines at each step, so clearing it ends each chain on its
	/// next step.
	/// </summary>
	private bool isSpinning;
	private bool isRunningEffect;
	
	/// <summary>
	/// spin_count is the saved spin total that drives the review-prompt threshold and the lucky
	/// trigger. lucky_timer counts the spins still left in a lucky streak.
	/// </summary>
	private int spin_count;
	private int lucky_timer;
	
	/// <summary>
	/// Widgets whose Number or Text components are refreshed as credit, win and stake change;
	/// creditNumber_free repeats the credit inside the free-credits panel.
	/// </summary>
	private GameObject creditNumber;
	private GameObject creditNumber_free;
	private GameObject winNumber;
	private GameObject betNumber;
	private GameObject freeCredit;
	
	/// <summary>
	/// One faint overlay per payline, where index i shows line i + 1; it is brightened while that
	/// line is highlighted.
	/// </summary>
	private GameObject[] paylineImage;
	
	/// <summary>
	/// hourly and daily are the UTC moments when each reward unlocks, and ticks is the time of the
	/// last UpdateTimer run in 100-nanosecond DateTime ticks. isHourly and isDaily start false on
	/// every launch, so both buttons stay disabled until the first timer check finds the unlock
	/// time has passed.
	/// </summary>
	private	System.DateTime hourly;
	private	System.DateTime daily;
	private long ticks;
	private	Text hourlyText;
	private	Text dailyText;
	private bool isHourly;
	private bool isDaily;
	
	private int _credit;
	private int _payline;
	private int _bet;
	private int _win;
	
	/// <summary>
	/// REEL holds one symbol strip per reel. For each line, PAYLINE gives the visible row used on
	/// each reel: 0 is the strip entry before the stop, 1 the stop itself and 2 the entry after it.
	/// PAYOUT holds the base amounts indexed as in GetWin.
	/// </summary>
	private int[][] REEL;
	private int[][] PAYLINE;
	private int[] PAYOUT;
	
	/// <summary>
	/// LUCKY_BASE is the percent chance per reel of drawing its stop from the whole strip;
	/// LUCKY_BONUS is added to it during a lucky streak.
	/// </summary>
	private int LUCKY_BASE;
	private int LUCKY_BONUS;
	
	/// <summary>
	/// reel_index holds each reel's chosen stop and is saved as "a|b|c". reel_item[i] holds the
	/// three visible symbols of reel i. reel_status is 1 while a reel spins and 0 once it has
	/// reported stopping.
	/// </summary>
	private int[] reel_index;
	private int[][] reel_item;
	private int[] reel_status;
	
	/// <summary>
	/// Per-line results of the last GetWin: the payout, the win type (0 for none, 1 to 7), and
	/// per-reel marks where 1 is part of the win, -1 is not, and all three are 0 when the line did
	/// not win.
	/// </summary>
	private int[][] win_position;
	private int[] win_type;
	private int[] win_payline;
	
	/// <summary>
	/// Link opened when the banner image is tapped, taken from the second '|' field of the banner
	/// info response.
	/// </summary>
	private string bannerLink;
	
	/// <summary>
	/// isBanner stops a second banner from opening while one is shown; isFreeView is true while the
	/// free-credits panel is on screen.
	/// </summary>
	private bool isBanner;
	private bool isFreeView;

	/// <summary>
	/// Unity Ads settings set in the Inspector; Start initializes the SDK with androidGameId and
	/// enableTestMode.
	/// </summary>
	[SerializeField] private string iosGameId;
	[SerializeField] private string androidGameId;
	[SerializeField] private bool enableTestMode;
	
	/// <summary>
	/// Sets up the coordinate system and audio before Start runs, because initGameView and
	/// initFreeView size every widget from W_WIDTH and W_HEIGHT.
	/// </summary>
	void Awake()
	{
		// Global physics gravity is set to zero for every rigidbody in the scene.
		Physics.gravity = new Vector3(0f, 0f, 0f);
		
		S_WIDTH = Screen.width;
		S_HEIGHT = Screen.height;
		// An orthographic size of 568 shows 1136 world units vertically, matching W_HEIGHT, and
		// the width follows the aspect ratio. For example, a 1080×1920 screen gives 1136 × 0.5625
		// = 639 units.
		Camera.main.orthographicSize = 568f;
		W_WIDTH = 1136.0f * (S_WIDTH / S_HEIGHT);
		W_HEIGHT = 1136.0f;
	
		Application.targetFrameRate = 60;
	
		// The fixed step is 0.005 s, 200 physics steps per second, whatever the screen height.
		if(S_HEIGHT > 1000)
		{
			Time.fixedDeltaTime = 0.005f;
		}
		else
		{
			Time.fixedDeltaTime = 0.005f;
		}
	
		// Both sources are added at runtime with playOnAwake off, so nothing plays until PlaySound
		// or SpinReels starts a clip.
		audioSource = gameObject.AddComponent < AudioSource > ();
		audioSource.playOnAwake = false;
		
		reelSource = gameObject.AddComponent < AudioSource > ();
		reelSource.playOnAwake = false;
		reelSource.volume = 0.5f;
		reelSource.loop = true;
		reelSource.clip = reelSound[0];

		// Activating Google Play Games makes it the active Social platform, so the later
		// ReportScore, ReportProgress and achievement UI calls go through it. Sign-in starts here
		// and is retried from the leaderboard and achievement buttons.
		GooglePlayGames.PlayGamesPlatform.Activate();

		Social.localUser.Authenticate(HandleAuthenticated);
	}

	/// <summary>
	/// Loads saved state before building any UI, because initGameView and initFreeView read
	/// _credit, _bet, _payline and reel_index while creating their widgets.
	/// </summary>
	void Start()
	{
		// Booleans are stored as "True"/"False" strings from bool.ToString and read back with
		// bool.Parse.
		isSound = bool.Parse(SecurityPlayerPrefs.GetString("isSound", true.ToString()));
		// The credit counters play through audioSource too, so it is muted while sound is off.
		audioSource.mute = !isSound;
		isReview = bool.Parse(SecurityPlayerPrefs.GetString("isReview1.0", false.ToString()));
		isNoAD = false;
		
		// On first launch the hourly reward unlocks five minutes from now and the daily one an
		// hour from now. Writing the values straight back keeps these defaults from moving forward
		// on each later launch.
		hourly = System.DateTime.Parse(SecurityPlayerPrefs.GetString("hourly",System.DateTime.UtcNow.AddMinutes(5).ToString()));
		daily = System.DateTime.Parse(SecurityPlayerPrefs.GetString("daily",System.DateTime.UtcNow.AddHours(1).ToString()));
		   
		SecurityPlayerPrefs.SetString("hourly",hourly.ToString());
		SecurityPlayerPrefs.SetString("daily",daily.ToString());
		
		// Credit starts at 500 when nothing is saved. The bet always resets to 1, while the line
		// count is restored.
		spin_count = SecurityPlayerPrefs.GetInt("SpinCount", 0);
		_credit = SecurityPlayerPrefs.GetInt("Credit", 500);
		_bet = 1;
		_payline = SecurityPlayerPrefs.GetInt("Payline", PAYLINES);
		_win = 0;
		
		lucky_timer = 0;
		
		isSpinning = false;
		
		// The saved stops must be three '|'-separated integers. The default "0|0|0" puts symbol 1
		// on the middle row of every reel.
		string[] reel_position = SecurityPlayerPrefs.GetString("Reel","0|0|0").Split('|');
		
		Debug.Log("reel_position: " + reel_position[0] + "," + reel_position[1] + "," + reel_position[2]);
		
		REEL = new int[REEL_COUNT][];
		// Each strip has 26 entries: a symbol from 1 to 5 at every even index and the blank 0 at
		// every odd index, with symbol 1 only at index 0. GetWin and the reel bias in StartSpin
		// depend on this layout.
		REEL[0] = new int[]{1, 0, 4, 0, 5, 0, 3, 0, 2, 0, 5, 0, 2, 0, 3, 0, 4, 0, 5, 0, 3, 0, 2, 0, 4, 0};
		REEL[1] = new int[]{1, 0, 5, 0, 3, 0, 4, 0, 2, 0, 4, 0, 5, 0, 3, 0, 2, 0, 4, 0, 2, 0, 3, 0, 5, 0};
		REEL[2] = new int[]{1, 0, 4, 0, 2, 0, 3, 0, 5, 0, 3, 0, 4, 0, 2, 0, 5, 0, 3, 0, 5, 0, 4, 0, 2, 0};
		
		// Indexed as GetWin uses it: 0 is three 1s, 1 a line of 2s, 2 of 3s, 3 of 4s, 4 of 5s, 5
		// two 1s with a blank, and 6 any mix of 3, 4 and 5.
		PAYOUT = new int[]{2000, 100, 40, 20, 10, 10, 5};
		
		LUCKY_BASE = 35;
		LUCKY_BONUS = 30;
		
		// On every line, the rows used on reel 0 and reel 2 have the same parity (both 1, both
		// 0/2, or 0 and 2). The jackpot reduction in StartSpin relies on this.
		PAYLINE = new int[][]
		{
			new int[]{1, 1, 1},
			new int[]{2, 2, 2},
			new int[]{0, 0, 0},
			new int[]{2, 1, 0},
			new int[]{0, 1, 2},
			new int[]{1, 2, 1},
			new int[]{1, 0, 1},
			new int[]{0, 1, 0},
			new int[]{2, 1, 2}
		};
		// int.Parse throws here if the saved string has fewer than three numeric fields, before
		// any UI exists.
		reel_index = new int[REEL_COUNT];
		reel_index[0] = int.Parse(reel_position[0]);
		reel_index[1] = int.Parse(reel_position[1]);
		reel_index[2] = int.Parse(reel_position[2]);
		reel_status = new int[REEL_COUNT];
		reel_item = new int[REEL_COUNT][];
		// The win arrays always have PAYLINES slots, but GetWin fills only the first _payline of
		// them on each spin.
		win_position = new int[PAYLINES][];
		win_type = new int[PAYLINES];
		win_payline = new int[PAYLINES];
		
		// These names must match objects in the scene, since every later UI method parents into
		// them.
		gameView = GameObject.Find("GameView");
		freeView = GameObject.Find("FreeView");
		bannerView = GameObject.Find("BannerView");
		
		initGameView();
		initFreeView();
		
		// The banner is requested at launch only from the second run on, because OpenCount is
		// still 0 on the first.
		int count = SecurityPlayerPrefs.GetInt("OpenCount", 0);
		
		if(count > 0)
		{
			StartCoroutine(wwwBannerInfo());
		}
		
		SecurityPlayerPrefs.SetInt("OpenCount", count+1);

		// Initializes Unity Ads with the Android game ID. The chain logs and skips initialization
		// when the ID is empty, the platform is unsupported or the SDK is already initialized.
		string gameId = androidGameId;

		if (string.IsNullOrEmpty(gameId))
		{
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if (!Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if (Advertisement.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized." + enableTestMode);
		}
		else
		{
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, (enableTestMode) ? "enabled" : "disabled"));
			Advertisement.Initialize(gameId, enableTestMode);
		}
	}

	/// <summary>
	/// Sign-in callback used at startup and by the leaderboard and achievement buttons; it only
	/// logs the outcome.
	/// </summary>
	void HandleAuthenticated(bool success) 
	{
		Debug.Log("HandleAuthenticated: " + success);
	}
	
	/// <summary>
	/// Builds the free-credits panel inside freeView and then moves it off screen. The panel has a
	/// dimming layer, a popup with a close button, the credit readout, the hourly and daily buttons
	/// and a rewarded-video button. UpdateTimer later finds the reward buttons by the names
	/// "HourlyObject" and "DailyObject" to enable them.
	/// </summary>
	void initFreeView()
	{
		GameObject ref_obj;
		GameObject view;
		GameObject obj;
			
		view = new GameObject();
		// A full-canvas half-transparent black layer. As an Image it is a raycast target by
		// default, so it also catches taps meant for the machine underneath.
		view.AddComponent < Image >().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));
		view.GetComponent < RectTransform > ().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
		view.GetComponent < RectTransform > ().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		view.transform.SetParent(freeView.transform, false);
		view.transform.localPosition = new Vector3(0, 0, 0);
		
		GameObject bg = new GameObject();
		bg.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/popup");
		bg.GetComponent < Image >().type = Image.Type.Sliced;
		bg.GetComponent < RectTransform > ().offsetMax = new Vector2(270, 300);
		bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-270, -300);
		bg.transform.SetParent(view.transform, false);
		bg.transform.localPosition = Vector3.zero;
		
		obj = new GameObject();
		obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_close");
		obj.GetComponent < Image >().SetNativeSize();
		obj.AddComponent < Button >().image = obj.GetComponent < Image > ();
		// Closing moves the panel off screen, sets its counter without animation and clears
		// isRunningEffect, ending any reward coin chain. It also has a 10% chance of showing the
		// review prompt once more than 50 spins have been played.
		obj.GetComponent < Button > ().onClick.AddListener(delegate () {
			PlaySound(buttonSound);
			
			freeView.transform.localPosition = new Vector3(-W_WIDTH, 0);
			creditNumber_free.GetComponent < Number > ().SetNumber(_credit);
			
			isRunningEffect = false;
			isFreeView = false;
			
			if(!isReview &&  (Random.Range(0 ,100) < 10) && spin_count > 50)
			{
				// review
				ShowConfirm("REVIEW", "Do you like `TRIPLE 9 LINES'? Please write a review!\n<size=45><color=#ffff00ff>★★★★★</color></size>", "LATER", "REVIEW NOW", "REVIEW", gameView);
			}
		});
		
		obj.transform.SetParent(view.transform, false);
		// Half the popup's width and height puts the button's centre on the popup's top-right
		// corner; for the 540×600 popup that is (270, 300).
		obj.transform.localPosition = new Vector3(bg.GetComponent < RectTransform > ().rect.size.x / 2, bg.GetComponent < RectTransform > ().rect.size.y / 2);
		
		obj = new GameObject();
		obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/txt_freecredits");
		obj.GetComponent < Image >().SetNativeSize();
		obj.transform.SetParent(bg.transform, false);
		obj.transform.localPosition = new Vector3(0, bg.GetComponent < RectTransform > ().rect.size.y / 2 - 60);
		
		GameObject fc_bg = new GameObject();
		fc_bg.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/number_bg");
		fc_bg.GetComponent < Image >().type = Image.Type.Sliced;
		fc_bg.GetComponent < RectTransform > ().offsetMax = new Vector2(bg.GetComponent < RectTransform > ().rect.size.x / 2 - 30, 30);
		fc_bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-bg.GetComponent < RectTransform > ().rect.size.x / 2 + 30, -30);
		fc_bg.transform.SetParent(bg.transform, false);
		fc_bg.transform.localPosition = new Vector3(0, bg.GetComponent < RectTransform > ().rect.size.y / 2 - 150);
		
		// A faint all-eights text is created first, so the red live number created next, as a
		// later sibling, draws over it.
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		ref_obj.GetComponent < Text >().text = "888,888,888";
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleRight;
		ref_obj.GetComponent < Text >().color = new Color(100f / 255f, 90f / 255f, 90f / 255f, 0.5f);
		ref_obj.GetComponent < Text >().fontSize = 45; 
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 20, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 20, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 3);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		ref_obj.GetComponent < Text >().text = string.Empty;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleRight;
		ref_obj.GetComponent < Text >().color = Color.red;
		ref_obj.GetComponent < Text >().fontSize = 45;
		// Number is seeded with the current credit and given audioSource and creditSound;
		// creditNumber_free keeps the reference for later updates.
		ref_obj.AddComponent < Number >().SetNumber(_credit);
		ref_obj.GetComponent < Number > ().SetAudio(audioSource, creditSound);
		ref_obj.AddComponent < Outline >().effectColor = new Color(150f / 255f, 0.0f, 0.0f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 20, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 20, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 3);
		creditNumber_free = ref_obj;
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		ref_obj.GetComponent < Text >().text = "CREDIT";
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleLeft;
		ref_obj.GetComponent < Text >().fontSize = 30;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 20, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 20, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 0);
		
		// hourly
		
		ticks = System.DateTime.UtcNow.Ticks;
		
		// ticks was just set to now, so Update first calls UpdateTimer once the next whole second
		// begins. Only disabledSprite is set, so the gray sprite shows whenever a reward button is
		// not interactable; the hourly, daily and video buttons share this SpriteState.
		UnityEngine.UI.SpriteState sprite_state = new UnityEngine.UI.SpriteState();
		sprite_state.disabledSprite = Resources.Load < Sprite > ("Images/bt_gray");
		
		fc_bg = new GameObject("HourlyObject");
		fc_bg.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_blue");
		fc_bg.GetComponent < Image >().type = Image.Type.Sliced;
		fc_bg.GetComponent < RectTransform > ().offsetMax = new Vector2(bg.GetComponent < RectTransform > ().rect.size.x / 2 - 30, 50);
		fc_bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-bg.GetComponent < RectTransform > ().rect.size.x / 2 + 30, -50);
		fc_bg.AddComponent < Button >().image = fc_bg.GetComponent < Image > ();
		fc_bg.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		fc_bg.GetComponent < Button >().spriteState = sprite_state;
		fc_bg.GetComponent < Button > ().onClick.AddListener(GetHourly);
		// isHourly is still false at this point on every launch, so the button starts gray until
		// UpdateTimer finds the unlock time has passed.
		fc_bg.GetComponent < Button >().interactable = isHourly;
		
		fc_bg.transform.SetParent(bg.transform, false);
		fc_bg.transform.localPosition = new Vector3(0, bg.GetComponent < RectTransform > ().rect.size.y / 2 - 250);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		ref_obj.GetComponent < Text >().text = "HOURLY FREE CREDITS";
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 27;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 40, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 40, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 22);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		// The fixed placeholder shows only until the first UpdateTimer call writes the real
		// countdown through hourlyText.
		ref_obj.GetComponent < Text >().text = isHourly?"COLLECT NOW":"00:12:12";
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 40;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 40, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 40, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, -12);
		hourlyText = ref_obj.GetComponent < Text >();
		
		
		// daily
		
		fc_bg = new GameObject("DailyObject");
		fc_bg.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_blue");
		fc_bg.GetComponent < Image >().type = Image.Type.Sliced;
		fc_bg.GetComponent < RectTransform > ().offsetMax = new Vector2(bg.GetComponent < RectTransform > ().rect.size.x / 2 - 30, 50);
		fc_bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-bg.GetComponent < RectTransform > ().rect.size.x / 2 + 30, -50);
		fc_bg.AddComponent < Button >().image = fc_bg.GetComponent < Image > ();
		fc_bg.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		fc_bg.GetComponent < Button >().spriteState = sprite_state;
		fc_bg.GetComponent < Button > ().onClick.AddListener(GetDaily);
		fc_bg.GetComponent < Button >().interactable = isDaily;
		
		fc_bg.transform.SetParent(bg.transform, false);
		fc_bg.transform.localPosition = new Vector3(0, bg.GetComponent < RectTransform > ().rect.size.y / 2 - 370);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		ref_obj.GetComponent < Text >().text = "DAILY FREE CREDITS";
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 27;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 40, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 40, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 22);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		ref_obj.GetComponent < Text >().text = isDaily?"COLLECT NOW":"00:00:00";
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 40;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 - 40, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-fc_bg.GetComponent < RectTransform > ().rect.size.x / 2 + 40, -30);
		ref_obj.transform.SetParent(fc_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, -12);
		dailyText = ref_obj.GetComponent < Text >();
		
		
		// The video button is always interactable, because onRewardAds checks for itself whether
		// an ad is ready.
		GameObject bt = new GameObject("RewardAds");
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_green");
		bt.GetComponent < Image >().type = Image.Type.Sliced;
		bt.GetComponent < RectTransform > ().offsetMax = new Vector2(bg.GetComponent < RectTransform > ().rect.size.x / 2 - 30, 55);
		bt.GetComponent < RectTransform > ().offsetMin = new Vector2(-bg.GetComponent < RectTransform > ().rect.size.x / 2 + 30, -55);
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		bt.GetComponent < Button >().spriteState = sprite_state;
		bt.GetComponent < Button > ().onClick.AddListener(onRewardAds);
		bt.transform.SetParent(bg.transform, false);
		bt.transform.localPosition = new Vector3(0, bg.GetComponent < RectTransform > ().rect.size.y / 2 - 495);
		
		GameObject label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		// AD_REWARD is inserted once, when the label is built; the padding spaces and line break
		// split the text over two lines.
		label.GetComponent < Text >().text = "WATCH VIDEO &        \n     GET " + AD_REWARD + " CREDITS";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		label.GetComponent < Text >().fontSize = 35;
		label.GetComponent < Text >().lineSpacing = 0.9f;
		label.GetComponent < Text >().color = Color.white;
		label.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(bt.GetComponent < RectTransform > ().rect.size.x / 2 - 40, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-bt.GetComponent < RectTransform > ().rect.size.x / 2 + 40, -50);
		label.transform.SetParent(bt.transform, false);
		label.transform.localPosition = new Vector3(0, 0);
		
		// Starts hidden one canvas width to the left; onFreeCredits moves it to the origin and its
		// close button moves it back.
		freeView.transform.localPosition = new Vector3(-W_WIDTH, 0);
	}
	
	/// <summary>
	/// Builds the machine screen inside gameView: background, machine image, three masked reel
	/// panels with Reel components named Reel_0 to Reel_2, a 4×3 light grid, nine payline overlays,
	/// the stake, win and credit readouts, and the buttons. Other methods find the reels and lights
	/// by these names, so renaming them breaks their GameObject.Find lookups.
	/// </summary>
	void initGameView()
	{
		GameObject view;
		GameObject ref_obj;
		GameObject bt;
		
		view = new GameObject();
		view.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/pattern");
		view.GetComponent < Image >().type = Image.Type.Tiled;
		view.GetComponent < RectTransform > ().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
		view.GetComponent < RectTransform > ().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		view.transform.SetParent(gameView.transform, false);
		view.transform.localPosition = new Vector3(0, 0, 0);
		
		GameObject background = new GameObject();
		background.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/machine");
		background.GetComponent < Image >().SetNativeSize();
		background.transform.SetParent(view.transform, false);
		background.transform.localPosition = new Vector3(0, 0, 0);
		
		bt = new GameObject();
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_setting");
		bt.GetComponent < Image >().SetNativeSize();
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button > ().onClick.AddListener(onSetting);
		bt.transform.SetParent(view.transform, false);
		// Puts the button in the canvas's top-right corner, 50 units in from each edge.
		bt.transform.localPosition = new Vector3(W_WIDTH / 2 - 50, W_HEIGHT / 2 - 50);
		
		GameObject reel_view = new GameObject();
		reel_view.transform.SetParent(background.transform, false);
		reel_view.transform.localPosition = new Vector3(0, -110);

		GameObject reel;

		for(int i = 0; i < REEL_COUNT; i++)
		{
			reel = new GameObject("Panel");
			// RectMask2D clips the Reel child to the 170×260 panel. The panels sit at x = -197, 0
			// and 197 for i = 0, 1 and 2.
			reel.AddComponent < RectMask2D > ();
			reel.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/reel");
			reel.GetComponent < Image >().type = Image.Type.Sliced;
			reel.GetComponent < RectTransform > ().offsetMax = new Vector2(85, 130);
			reel.GetComponent < RectTransform > ().offsetMin = new Vector2(-85, -130);
			reel.transform.SetParent(reel_view.transform, false);
			reel.transform.localPosition = new Vector3((i - 1) * 197, 0);
			
			ref_obj = new GameObject("Reel_" + i);
			// Passes the reel number, its symbol strip and the stop restored into reel_index.
			ref_obj.AddComponent < Reel >().initReel(i, REEL[i], reel_index[i]);
			ref_obj.AddComponent < RectTransform > ().offsetMax = new Vector2(100, 100);
			ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -100);
			ref_obj.transform.SetParent(reel.transform, false);
			ref_obj.transform.localPosition = new Vector3(0, 0);
			
			GameObject reel_cover = new GameObject("ReelCover_" + i);
			reel_cover.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/reel_cover");
			reel_cover.GetComponent < Image >().SetNativeSize();
			reel_cover.transform.SetParent(reel_view.transform, false);
			reel_cover.transform.localPosition = new Vector3((i - 1) * 197, 0);
			
		}
		
		// payline highlight
		
		for (int i = 0; i < 4; i++)
		{
			for(int j=0; j < 3; j++)
			{
				// Light columns i = 0..3 sit at x = -300, -98.5, 98.5 and 300, and rows j = 0..2
				// at y = -100, 0 and 100. Each spot gets a dim light_off image and, above it, a
				// hidden light_on image named Light_ij that ShowLightEffect switches.
				ref_obj = new GameObject();
				ref_obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/light_off");
				ref_obj.GetComponent < Image >().SetNativeSize();
				ref_obj.GetComponent < Image >().color = new Color(1f, 1f, 1f, 0.25f);
				ref_obj.transform.SetParent(reel_view.transform, false);
				ref_obj.transform.localPosition = new Vector3((float)((i == 0 || i == 3)?200:197) / 2 * ((2 * i) - 3), 100 * (j - 1));
				
				ref_obj = new GameObject("Light_"+i+""+j);
				ref_obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/light_on");
				ref_obj.GetComponent < Image >().SetNativeSize();
				ref_obj.GetComponent < Image >().enabled = false;
				ref_obj.transform.SetParent(reel_view.transform, false);
				ref_obj.transform.localPosition = new Vector3((float)((i == 0 || i == 3)?200:197) / 2 * ((2 * i) - 3), 100 * (j - 1));
			}
		}
	
		
		// paylineImage[i] loads sprite line_(i+1), and HighlightPayline and RunPaylineEffect use
		// index i for PAYLINE[i].
		paylineImage = new GameObject[PAYLINES];
		
		for(int i = 0; i < PAYLINES; i++)
		{
			GameObject obj = new GameObject();
			obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/line_" + (i+1));
			obj.GetComponent < Image >().SetNativeSize();
			obj.GetComponent < Image >().color = new Color(1f, 1f, 1f, 0.3f);
			obj.transform.SetParent(reel_view.transform, false);
			
			paylineImage[i] = obj;
		}

		ref_obj = new GameObject();
		ref_obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/number_bg");
		ref_obj.GetComponent < Image >().type = Image.Type.Sliced;
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(40, 27);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-40, -27);
		ref_obj.transform.SetParent(background.transform, false);
		ref_obj.transform.localPosition = new Vector3(240, -290, 0);
		
		GameObject label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		label.GetComponent < Text >().text = "8";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		label.GetComponent < Text >().color = new Color(100f / 255f, 90f / 255f, 90f / 255f, 0.5f);
		label.GetComponent < Text >().fontSize = 45;
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(20, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-20, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, 5, 0);
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		// Shows the total stake, e.g. 1 × 9 = 9 with all lines active.
		label.GetComponent < Text >().text = string.Empty+(_bet * _payline);
		label.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		label.GetComponent < Text >().color = Color.red;
		label.GetComponent < Text >().fontSize = 45;
		label.AddComponent < Outline >().effectColor = new Color(150f / 255f, 0.0f, 0.0f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(20, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-20, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, 5, 0);
		betNumber = label;
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		label.GetComponent < Text >().text = "BET LINES";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		label.GetComponent < Text >().fontSize = 25;
		label.GetComponent < Text >().color = new Color(1.0f, 0.0f, 1.0f);
		label.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(100, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, -37, 0);
		
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/number_bg");
		ref_obj.GetComponent < Image >().type = Image.Type.Sliced;
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(79, 27);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-79, -27);
		ref_obj.transform.SetParent(background.transform, false);
		ref_obj.transform.localPosition = new Vector3(86, -290, 0);
	
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		label.GetComponent < Text >().text = "88,888";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleRight;
		label.GetComponent < Text >().color = new Color(100f / 255f, 90f / 255f, 90f / 255f, 0.5f);
		label.GetComponent < Text >().fontSize = 45;
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(55, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-55, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, 5, 0);
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		// The #,###0 format groups thousands and still prints 0, e.g. 12345 becomes 12,345.
		label.GetComponent < Text >().text = string.Format("{0:#,###0}", _win);
		label.GetComponent < Text >().alignment = TextAnchor.MiddleRight;
		label.GetComponent < Text >().color = Color.red;
		label.GetComponent < Text >().fontSize = 45;
		label.AddComponent < Number >().SetNumber(0);
		label.AddComponent < Outline >().effectColor = new Color(150f / 255f, 0.0f, 0.0f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(55, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-55, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, 5, 0);
		winNumber = label;
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		label.GetComponent < Text >().text = "WINNER PAID";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		label.GetComponent < Text >().fontSize = 25;
		label.GetComponent < Text >().color = new Color(1.0f, 0.0f, 1.0f);
		label.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(100, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, -37, 0);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/number_bg");
		ref_obj.GetComponent < Image >().type = Image.Type.Sliced;
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(129, 27);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-129, -27);
		ref_obj.transform.SetParent(background.transform, false);
		ref_obj.transform.localPosition = new Vector3(-150, -290, 0);
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		label.GetComponent < Text >().text = "888,888,888";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleRight;
		label.GetComponent < Text >().color = new Color(100f / 255f, 90f / 255f, 90f / 255f, 0.5f);
		label.GetComponent < Text >().fontSize = 45;
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(105, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-105, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, 5, 0);
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (NUMBER_FONT);
		label.GetComponent < Text >().text =  string.Empty;
		label.GetComponent < Text >().alignment = TextAnchor.MiddleRight;
		label.GetComponent < Text >().color = Color.red;
		label.GetComponent < Text >().fontSize = 45;
		label.AddComponent < Number >().SetNumber(_credit);
		label.GetComponent < Number > ().SetAudio(audioSource, creditSound);
		label.AddComponent < Outline >().effectColor = new Color(150f / 255f, 0.0f, 0.0f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(105, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-105, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, 5, 0);
		creditNumber = label;
		
		label = new GameObject();
		label.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		label.GetComponent < Text >().text = "CREDITS";
		label.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		label.GetComponent < Text >().fontSize = 25;
		label.GetComponent < Text >().color = new Color(1.0f, 0.0f, 1.0f);
		label.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		label.GetComponent < RectTransform > ().offsetMax = new Vector2(100, 50);
		label.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -50);
		label.transform.SetParent(ref_obj.transform, false);
		label.transform.localPosition = new Vector3(0, -37, 0);
		
		bt = new GameObject();
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_spin");
		bt.GetComponent < Image >().SetNativeSize();
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		UnityEngine.UI.SpriteState sprite_state = new UnityEngine.UI.SpriteState();
		sprite_state.pressedSprite = Resources.Load < Sprite > ("Images/bt_spin_on");
		bt.GetComponent < Button >().spriteState = sprite_state;
		// The spin button calls StartSpin directly. BET MAX sets nine lines and then spins, while
		// BET ONE only changes the line count.
		bt.GetComponent < Button > ().onClick.AddListener(StartSpin);
		bt.transform.SetParent(background.transform, false);
		bt.transform.localPosition = new Vector3(240, -400);
		
		bt = new GameObject();
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_betmax");
		bt.GetComponent < Image >().SetNativeSize();
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		sprite_state = new UnityEngine.UI.SpriteState();
		sprite_state.pressedSprite = Resources.Load < Sprite > ("Images/bt_betmax_on");
		bt.GetComponent < Button >().spriteState = sprite_state;
		bt.GetComponent < Button > ().onClick.AddListener(onBetMax);
		bt.transform.SetParent(background.transform, false);
		bt.transform.localPosition = new Vector3(110, -400);
		
		bt = new GameObject();
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_betone");
		bt.GetComponent < Image >().SetNativeSize();
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		sprite_state = new UnityEngine.UI.SpriteState();
		sprite_state.pressedSprite = Resources.Load < Sprite > ("Images/bt_betone_on");
		bt.GetComponent < Button >().spriteState = sprite_state;
		bt.GetComponent < Button > ().onClick.AddListener(onBetOne);
		bt.transform.SetParent(background.transform, false);
		bt.transform.localPosition = new Vector3(-10, -400);
		
		bt = new GameObject();
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_leader");
		bt.GetComponent < Image >().SetNativeSize();
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		sprite_state = new UnityEngine.UI.SpriteState();
		sprite_state.pressedSprite = Resources.Load < Sprite > ("Images/bt_leader_on");
		bt.GetComponent < Button >().spriteState = sprite_state;
		bt.GetComponent < Button > ().onClick.AddListener(onLeaderBoard);
		bt.transform.SetParent(background.transform, false);
		bt.transform.localPosition = new Vector3(-135, -400);
		
		bt = new GameObject();
		bt.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_free");
		bt.GetComponent < Image >().SetNativeSize();
		bt.AddComponent < Button >().image = bt.GetComponent < Image > ();
		bt.GetComponent < Button >().transition = Selectable.Transition.SpriteSwap;
		sprite_state = new UnityEngine.UI.SpriteState();
		sprite_state.pressedSprite = Resources.Load < Sprite > ("Images/bt_free_on");
		bt.GetComponent < Button >().spriteState = sprite_state;
		bt.GetComponent < Button > ().onClick.AddListener(onFreeCredits);
		bt.transform.SetParent(background.transform, false);
		bt.transform.localPosition = new Vector3(-250, -400);
		freeCredit = bt;
		
		// The free-credits button starts blinking; Update pauses the blink while both rewards are
		// locked, and UpdateTimer resumes it when one unlocks.
		freeCredit.AddComponent < Blink >();
		freeCredit.GetComponent < Blink > ().startBlink("Images/bt_free_fire");
	}
	
	/// <summary>
	/// Takes the stake and settles the outcome before any animation: it chooses the stops, GetWin
	/// scores them, and SpinReels then hands the chosen indices to the Reel components. Does
	/// nothing if the stake is more than the credit or a spin is already in progress.
	/// </summary>
	void StartSpin()
	{
		
		// Both checks return without sound or any change of state. For example, 5 credits cannot
		// cover 9 lines at bet 1, but they can cover 5 lines.
		if(_credit < _bet * _payline)
		{
			return;
		}
		
		if(isSpinning)
		{
			return;
		}
		
		PlaySound(buttonSound);
		
		isSpinning = true;
		isRunningEffect = false;
		// _win is reset here, so the counters show the credit after the stake and a zero win until
		// UpdateResult adds the payout.
		_credit -= _bet * _payline;
		_win = 0;
		spin_count++;
		
		creditNumber.GetComponent < Number > ().SetNumber(_credit);
		winNumber.GetComponent < Number > ().SetNumber(_win);
		
		// A new lucky streak can start only when none is running.
		if(lucky_timer <= 0)
		{
			// The streak always starts when the credit left is under ten times the bet. Below 1000
			// credits it has a 20% roll while spin_count is under 50, or else a 0.5% roll. From
			// 1000 to 4999 the chance is 0.4%, and from 5000 up it is 0.3%.
			if(spin_count == 0 || _credit < (_bet * 10) || (((_credit < 1000) && ((spin_count < 50 && Random.Range(0 ,100) < 20) || Random.Range(0 ,1000) < 5)) || ((_credit >= 1000 && _credit < 5000) && Random.Range(0 ,1000) < 4) || ((_credit >= 5000) && Random.Range(0 ,1000) < 3)))
			{
				lucky_timer = Random.Range(7, 12); // lucky timer runs 7 to 11 spins
			}
		}
		
		int lucky_factor = LUCKY_BASE;
		
		// The bias covers this spin as well, since the timer is decremented at once. A streak of 7
		// therefore runs from this spin through the next six at lucky_factor 35 + 30 = 65.
		if(lucky_timer > 0)
		{
			lucky_factor += LUCKY_BONUS;
			lucky_timer--;
		}
		
		// Each reel rolls a percent on its own: below lucky_factor it may stop anywhere on the
		// strip (0..25), otherwise only at 2..24.
		if(Random.Range(0 ,100) < lucky_factor)
		{
			reel_index[0] = Random.Range(0, REEL[0].Length);
		}
		else
		{
			// Random.Range(int, int) excludes its upper bound, so this picks 2..24. The previous
			// entry is then 1..23 and the next 3..25, so index 0, the only place holding symbol 1,
			// never shows on this reel. Symbol 1 shows only through the full range: stop 0 puts it
			// on row 1, stop 1 on row 0, and stop 25 on row 2 by wrap-around.
			reel_index[0] = Random.Range(2, REEL[0].Length-1);
		}
		
		if(Random.Range(0 ,100) < lucky_factor)
		{
			reel_index[1] = Random.Range(0, REEL[1].Length);
		}
		else
		{
			reel_index[1] = Random.Range(2, REEL[1].Length-1);
		}
		
		if(Random.Range(0 ,100) < lucky_factor)
		{
			reel_index[2] = Random.Range(0, REEL[2].Length);
		}
		else
		{
			// Outside a streak, reel 2 may also be moved one step so its stop has the opposite
			// parity to reel 0's. Strips hold symbols only at even indices, and every line uses
			// rows of equal parity on reels 0 and 2, so one of those two cells is then blank and
			// no three-symbol line can win. For example, r0 = 4 and r2 = 10 give 7 % 2 = 1, so r2
			// becomes 11. With r0 = 4 and r2 = 2, C# gives -1 % 2 = -1, so r2 becomes 1. An odd
			// gap gives 0 and no move.
			reel_index[2] = Random.Range(2, REEL[2].Length-1);
			// adjust and reduce jackpot
			if(lucky_factor < 50 && Random.Range(0 ,100) < 5)
			{
				// 5% chance fail close
				reel_index[2] = (reel_index[2] + (reel_index[2] - reel_index[0] + 1) % 2) % REEL[2].Length;
			}
		}
		
		// Reads the three visible symbols around each stop, wrapping at both ends. With 26
		// entries, stop 0 gives rows (REEL[25], REEL[0], REEL[1]) = (0, 1, 0).
		for(int i = 0; i < REEL_COUNT; i++)
		{
			int prev = (reel_index[i] - 1 + REEL[i].Length) % REEL[i].Length;
			int next = (reel_index[i] + 1) % REEL[i].Length;
			int index = reel_index[i];
			
			reel_item[i] = new int[3];
			
			reel_item[i][0] = REEL[i][prev];
			reel_item[i][1] = REEL[i][index];
			reel_item[i][2] = REEL[i][next];
		}
		
		// GetWin must run before SpinReels, because onReelBroke reads reel_item and every later
		// step reads the win arrays.
		GetWin();
		SpinReels();
	}
	
	void GetWin()
	{
		for(int i = 0; i < _payline; i++)
		{
			int win = 0;
			int type = 0;
			int[] result = new int[] {reel_item[0][PAYLINE[i][0]], reel_item[1][PAYLINE[i][1]], reel_item[2][PAYLINE[i][2]]};
			int[] pos = new int[3];
			
			
			// Three wilds pay PAYOUT[0] = 2000, or 2000 × 5 / 2 = 5000 with all nine lines active.
			// The integer expression multiplies before it divides, so nothing is lost.
			if(result[0] == 1 && result[1] == 1 && result[2] == 1)
			{
				if(_payline == PAYLINES)
				{
					win = PAYOUT[0] * 5/2;
				}
				else
				{
					win = PAYOUT[0];
				}
				type = 1;
				pos = new int[]{1,1,1};
			}
			else if((result[0] == 2 || result[0] == 1) && (result[1] == 2 || result[1] == 1) && (result[2] == 2 || result[2] == 1))
			{
				// For example, (2, 1, 2) pays 100 × 1 × 3 = 300 at bet 1, and (1, 1, 2) pays 100 ×
				// 9 = 900.
				win = PAYOUT[1] * _bet * (result[0] == 1 ? MULTIPLE : 1) * (result[1] == 1 ? MULTIPLE : 1) * (result[2] == 1 ? MULTIPLE : 1);
				type = 2;
				pos = new int[]{1,1,1};
			}
			else if((result[0] == 3 || result[0] == 1) && (result[1] == 3 || result[1] == 1) && (result[2] == 3 || result[2] == 1))
			{
				// Because the single-symbol branches come first, (1, 1, 3) is scored here as 40 ×
				// 9 = 360 rather than as a mixed line. A 0 on any reel fails every branch before
				// the two-wild check.
				win = PAYOUT[2] * _bet * (result[0] == 1 ? MULTIPLE : 1) * (result[1] == 1 ? MULTIPLE : 1) * (result[2] == 1 ? MULTIPLE : 1);
				type = 3;
				pos = new int[]{1,1,1};
			}
			else if((result[0] == 4 || result[0] == 1) && (result[1] == 4 || result[1] == 1) && (result[2] == 4 || result[2] == 1))
			{
				win = PAYOUT[3] * _bet * (result[0] == 1 ? MULTIPLE : 1) * (result[1] == 1 ? MULTIPLE : 1) * (result[2] == 1 ? MULTIPLE : 1);
				type = 4;
				pos = new int[]{1,1,1};
			}
			else if((result[0] == 5 || result[0] == 1) && (result[1] == 5 || result[1] == 1) && (result[2] == 5 || result[2] == 1))
			{
				win = PAYOUT[4] * _bet * (result[0] == 1 ? MULTIPLE : 1) * (result[1] == 1 ? MULTIPLE : 1) * (result[2] == 1 ? MULTIPLE : 1);
				type = 5;
				pos = new int[]{1,1,1};
			}
			else if((result[0] == 3 || result[0] == 4 || result[0] == 5 || result[0] == 1) && (result[1] == 3 || result[1] == 4 || result[1] == 5 || result[1] == 1) && (result[2] == 3 || result[2] == 4 || result[2] == 5 || result[2] == 1))
			{
				// A mixed line of 3, 4 and 5 with wilds allowed; for example, (3, 4, 1) pays
				// PAYOUT[6] × 3 = 15. A 2 anywhere rules this case out.
				win = PAYOUT[6] * _bet * (result[0] == 1 ? MULTIPLE : 1) * (result[1] == 1 ? MULTIPLE : 1) * (result[2] == 1 ? MULTIPLE : 1);
				type = 6;
				pos = new int[]{1,1,1};
			}
			else if(((result[0] == 1 ? 1 : 0) + (result[1] == 1 ? 1 : 0) + (result[2] == 1 ? 1 : 0)) == 2)
			{
				// Reached only with exactly two wilds and a blank, since any other third symbol
				// matched an earlier branch. It pays PAYOUT[5] × _bet = 10 at bet 1 and marks the
				// blank reel with -1, so RunPaylineEffect highlights only the wild cells.
				win = PAYOUT[5] * _bet;
				type = 7;
				pos[0] = (result[0] == 1 ? 1 : -1);
				pos[1] = (result[1] == 1 ? 1 : -1);
				pos[2] = (result[2] == 1 ? 1 : -1);
			}
			
			Debug.Log("Result: (" + reel_item[0][PAYLINE[i][0]] + "," + reel_item[1][PAYLINE[i][1]] + "," + reel_item[2][PAYLINE[i][2]] + ") Win Type : (" + pos[0] + "," + pos[1] + "," + pos[2] + ") Win: " + win);
			
			win_payline[i] = win;
			win_type[i] = type;
			win_position[i] = pos;

			_win += win_payline[i];
		}
	}
	
	/// <summary>
	/// Starts all three reels, passing 0.2 × i to spinReel (0, 0.2 and 0.4), and marks them as
	/// spinning. It schedules only reel 0's stop, with 10..19 × 0.03 = 0.30 to 0.57; reels 1 and 2
	/// are stopped one after another from onReelBroke.
	/// </summary>
	void SpinReels()
	{
		if(isSound)
		{
			reelSource.clip = reelSound[Random.Range(0, 4)];
			reelSource.Play();	
		}
		
		for(int i = 0; i < REEL_COUNT; i++)
		{
			GameObject target = GameObject.Find("Reel_" + i);
			target.GetComponent < Reel >().spinReel(0.2f * i);
			reel_status[i] = 1;
		}
		
		GameObject.Find("Reel_0").GetComponent < Reel >().stopReel(Random.Range(10, 20) * 0.03f, reel_index[0]);
	}
	
	/// <summary>
	/// The value packs a gap in its tens and a reel number in its units, so 32 means gap 3 for reel
	/// 2. For reels 0 and 1 it schedules the next reel's stop after (delay + gap) × 0.03, with
	/// delay drawn from 2..4. Reel 2 ends the chain.
	/// </summary>
	void onReelBroke(int value)
	{
		int gap = value / 10;
		int reel = value % 10;
		
		Debug.Log("Value: " + gap + ", " + reel);
		
		if(reel < 2)
		{
			int delay = Random.Range(2, 5);
			
			// When reel 1 drew the shortest delay and the highest active line already has wilds on
			// reels 0 and 1, 20 to 29 extra steps are added. For example, (2 + 25 + 0) × 0.03 =
			// 0.81 before reel 2 stops.
			if(reel == 1 && delay == 2 && reel_item[0][PAYLINE[_payline-1][0]] == 1 && reel_item[1][PAYLINE[_payline-1][1]] == 1)
			{
				delay += Random.Range(20, 30);
			}
			
			GameObject target = GameObject.Find("Reel_" + (reel + 1));
			target.GetComponent < Reel >().stopReel((delay + gap) * 0.03f, reel_index[reel + 1]);
		}	
	}
	
	/// <summary>
	/// Clears the stopped reel's flag. Once no reel is still marked as spinning, it stops the reel
	/// loop and finishes the spin; a reel reported twice only clears its flag again.
	/// </summary>
	void onReelStopped(int reel)
	{
		PlaySound(stopSound);
		reel_status[reel] = 0;
		
		int result = 0;
		
		for(int i=0; i<REEL_COUNT; i++)
		{
			if(reel_status[i] == 1)
			{
				result = 1;
			}
		}
		
		if(result == 0)
		{
			if(isSound)
			{
				reelSource.Stop();
			}
			StopSpin();
		}
	}
	
	/// <summary>
	/// On a win it starts the three effect chains under isRunningEffect and leaves isSpinning set,
	/// so the controls stay blocked until onNumberAnimationEnded. With no win it frees the controls
	/// at once. UpdateResult runs in both cases.
	/// </summary>
	void StopSpin()
	{
		if(_win > 0)
		{
			PlaySound(winSound);
		}
		else
		{
			PlaySound(loseSound);
		}
		
		if(_win > 0)
		{
			isRunningEffect = true;
			StartCoroutine(ShowLightEffect());
			// The second argument is 50 + _win / 5, capped at 100: a win of 300 gives 100 and a
			// win of 10 gives 52.
			StartCoroutine(ShowCoins(gameView, Mathf.Min(50 + _win / 5, 100)));
			StartCoroutine(RunPaylineEffect());
		}
		else
		{
			isSpinning = false;
		}
		
		
		UpdateResult();
	}
	
	/// <summary>
	/// Runs a 42-stage light show at 0.15 s per stage, 6.3 s per cycle, each stage starting a new
	/// copy for the next. Every stage first turns all twelve lights off, so once isRunningEffect is
	/// false the next stage leaves the grid dark and ends. Stages 0–11 light one row across the
	/// grid, moving from row 2 (top) down. Stages 12–23 flash the whole grid on even stages. Stages
	/// 24–41 light the lowest 0, 1, 2, 3, 2, 1 rows of every column as stage % 6 runs 0 to 5.
	/// </summary>
	IEnumerator ShowLightEffect(int stage = 0)
	{
		for(int i=0; i<12; i++)
		{
			GameObject.Find("Light_" + (i / 3) + "" + (i % 3)).GetComponent < Image >().enabled = false;
		}
		
		if(!isRunningEffect)
		{
			yield break;
		}
		
		
		if(stage % 42 < 12)
		{
			for(int i=0; i<4; i++)
			{
				GameObject.Find("Light_" + (i) + "" + (2 - stage % 3)).GetComponent < Image >().enabled = true;
			}
			
			yield return new WaitForSeconds(0.15f);
			StartCoroutine(ShowLightEffect(stage + 1));
		}
		else if(stage % 42 < 24)
		{
			if(stage % 2 == 0)
			{
				for(int i=0; i<12; i++)
				{
					GameObject.Find("Light_" + (i / 3) + "" + (i % 3)).GetComponent < Image >().enabled = true;
				}
			}
			
			yield return new WaitForSeconds(0.15f);
			StartCoroutine(ShowLightEffect(stage + 1));
		}	
		else if(stage % 42 < 42)
		{
			for(int i=0; i<4; i++)
			{
				for(int j=0; j<Mathf.Min(stage % 6,6 - (stage % 6)); j++)
				{
					GameObject.Find("Light_" + (i) + "" + (j)).GetComponent < Image >().enabled = true;
				}
			}
			
			yield return new WaitForSeconds(0.15f);
			StartCoroutine(ShowLightEffect(stage + 1));
		}	
	}
	
	/// <summary>
	/// Adds one Coin object every 0.05 s, each step starting the next, and passes it the view, half
	/// the canvas height and the canvas width. The chain runs until something clears
	/// isRunningEffect, such as the free panel's close button, onNumberAnimationEnded or the end of
	/// RunPaylineEffect.
	/// </summary>
	IEnumerator ShowCoins(GameObject view, int total, int stage = 0)
	{
		if(!isRunningEffect)
		{
			yield break;
		}
		
		GameObject obj = new GameObject();
		obj.AddComponent < Coin > ().Drop(view, W_HEIGHT / 2, W_WIDTH);
		
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(ShowCoins(view, total, stage + 1));
	}
	
	/// <summary>
	/// Brightens overlays 0 to lines - 1 and dims the rest, then dims the bright ones again after
	/// 0.3 s. SetAsLastSibling draws each brightened overlay above the others. For example, lines =
	/// 4 brightens overlays 0 to 3.
	/// </summary>
	IEnumerator HighlightPayline(int lines)
	{
		for(int i=0; i<lines; i++)
		{
			paylineImage[i].GetComponent < Image >().color = new Color(1f, 1f, 1f, 1f);
			paylineImage[i].transform.SetAsLastSibling();
		}
		
		for(int i=lines; i<paylineImage.Length; i++)
		{
			paylineImage[i].GetComponent < Image >().color = new Color(1f, 1f, 1f, 0.3f);
		}
		
		yield return new WaitForSeconds(0.3f);
		
		for(int i=0; i<lines; i++)
		{
			paylineImage[i].GetComponent < Image >().color = new Color(1f, 1f, 1f, 0.3f);
		}
	
		
	}
	
	/// <summary>
	/// Cycles through the active lines modulo _payline, spending 0.5 s on each winning line: it
	/// brightens the overlay and calls runEffect on each winning cell, passing rows 0..2 as -1..1.
	/// Lines without a win are skipped within the same frame, so the cycle depends on at least one
	/// line having won; StopSpin starts it only when _win &gt; 0. Once isSpinning is cleared, the
	/// pass that reaches line _payline - 1 clears isRunningEffect, which also ends the light and
	/// coin chains.
	/// </summary>
	IEnumerator RunPaylineEffect(int line = 0)
	{
		if(isRunningEffect)
		{
			if(win_position[line][0] > 0 || win_position[line][1] > 0 || win_position[line][2] > 0)
			{
				paylineImage[line].GetComponent < Image >().color = new Color(1f, 1f, 1f, 1f);
				paylineImage[line].transform.SetAsLastSibling();
				
				for(int i=0; i<REEL_COUNT; i++)
				{
					if(win_position[line][i] > 0)
					{
						GameObject.Find("Reel_" + i).GetComponent < Reel >().runEffect(PAYLINE[line][i] - 1);
					}
				}
				
				yield return new WaitForSeconds(0.5f);
				paylineImage[line].GetComponent < Image >().color = new Color(1f, 1f, 1f, 0.3f);
				StartCoroutine(RunPaylineEffect((line + 1) % (_payline)));
			}
			else
			{
				StartCoroutine(RunPaylineEffect((line + 1) % (_payline)));
			}
			
			if(!isSpinning && line == _payline-1)
			{
				isRunningEffect = false;
			}
		
		}
		else
		{
			yield break;
		}
	}
	
	
	
	/// <summary>
	/// Clears isRunningEffect, so every effect chain ends at its next step.
	/// </summary>
	void onStopEffect()
	{
		isRunningEffect = false;
	}
	
	/// <summary>
	/// After a winning spin, this is what clears isSpinning and calls stopEffect(0) on every reel.
	/// While the free panel is open, it ends the reward coin chain instead. Either branch may show
	/// the review prompt, with a 3% chance once spin_count passes 50, unless a review was already
	/// accepted.
	/// </summary>
	void onNumberAnimationEnded()
	{
		if(isSpinning)
		{
			isSpinning = false;
		
			for(int i = 0; i < REEL_COUNT; i++)
			{
				GameObject.Find("Reel_" + i).GetComponent < Reel >().stopEffect(0);
			}
		
			if(!isReview &&  (Random.Range(0 ,100) < 3) && spin_count > 50)
			{
				// review
				ShowConfirm("REVIEW", "Do you like `TRIPLE 9 LINES'? Please write a review!\n<size=45><color=#ffff00ff>★★★★★</color></size>", "LATER", "REVIEW NOW", "REVIEW", gameView);
			}
		}
		else if(isFreeView)
		{
			isRunningEffect = false;
			
			if(!isReview &&  (Random.Range(0 ,100) < 3) && spin_count > 50)
			{
				// review
				ShowConfirm("REVIEW", "Do you like `TRIPLE 9 LINES'? Please write a review!\n<size=45><color=#ffff00ff>★★★★★</color></size>", "LATER", "REVIEW NOW", "REVIEW", gameView);
			}
		}
	}
	
	/// <summary>
	/// Adds the win to the credit, animates both counters and saves credit, bet, line count, reel
	/// stops and running totals. WinAll gathers every win and, when this spin won, is reported as
	/// the leaderboard score. Each win_type slot holding 1 to 5 reports its achievement at 100%.
	/// </summary>
	void UpdateResult()
	{
		_credit += _win;
		
		creditNumber.GetComponent < Number > ().SetNumberWithAnimation(_credit);
		winNumber.GetComponent < Number > ().SetNumberWithAnimation(_win);
		
		SecurityPlayerPrefs.SetInt("Credit", _credit);
		SecurityPlayerPrefs.SetInt("WinAll", SecurityPlayerPrefs.GetInt("WinAll", 0) + _win);
		SecurityPlayerPrefs.SetInt("Bet", _bet);
		SecurityPlayerPrefs.SetInt("Payline", _payline);
		SecurityPlayerPrefs.SetInt("SpinCount", SecurityPlayerPrefs.GetInt("SpinCount", 0) + 1);
		// Saved in the same "a|b|c" form that Start parses.
		SecurityPlayerPrefs.SetString("Reel", "" + reel_index[0] + "|" + reel_index[1] + "|" + reel_index[2]);
		
		int winAll = SecurityPlayerPrefs.GetInt("WinAll", _win);

		if(_win > 0)
		{
			//report leader board
			Social.ReportScore(winAll, "LEADERBOARD_ID", delegate(bool success) {
				if(success)
				{
					Debug.Log("ReporotScore: Success");
				}
				else
				{
					Debug.Log("ReporotScore: Fail");
				}
			});
			
			for (int i = 0; i < PAYLINES; i++)
			{
				if(win_type[i] > 0 && win_type[i] <= 5)
				{
					Social.ReportProgress(achievementID[win_type[i]-1], 100.0, delegate(bool success) {});
				}
			}
		}
	}
	
	/// <summary>
	/// Builds a fresh options popup over gameView on each call, with buttons for sound,
	/// achievements, leaderboard, the developer page and the review page. The close button destroys
	/// the popup's root, taking every child with it. Unless ads are turned off, it shows an
	/// interstitial through the GoogleMobileAdsScript component on this object, which must be
	/// present.
	/// </summary>
	void onSetting()
	{
		Debug.Log("onSetting");
		PlaySound(buttonSound);
		
		GameObject bg = new GameObject();
		bg.AddComponent < Image >().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));
		bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
		bg.GetComponent < RectTransform > ().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent(gameView.transform, false);
		bg.transform.localPosition = new Vector3(0, 0, 0);
		
		GameObject view = new GameObject();
		view.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/popup");
		view.GetComponent < Image >().type = Image.Type.Sliced;
		view.GetComponent < RectTransform > ().offsetMax = new Vector2(270, 390);
		view.GetComponent < RectTransform > ().offsetMin = new Vector2(-270, -390);
		view.transform.SetParent(bg.transform, false);
		view.transform.localPosition = Vector3.zero;
		
		
		GameObject bt_close = new GameObject();
		bt_close.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_close");
		bt_close.GetComponent < Image >().SetNativeSize();
		bt_close.AddComponent < Button >().image = bt_close.GetComponent < Image > ();
		bt_close.GetComponent < Button > ().onClick.AddListener(delegate()
		{
			PlaySound(buttonSound);
			Destroy(bg);
			
			// Closing the options popup gives the same 10% review chance after 50 spins as closing
			// the free panel.
			if(!isReview &&  (Random.Range(0 ,100) < 10) && spin_count > 50)
			{
				// review
				ShowConfirm("REVIEW", "Do you like `TRIPLE 9 LINES'? Please write a review!\n<size=45><color=#ffff00ff>★★★★★</color></size>", "LATER", "REVIEW NOW", "REVIEW", gameView);
			}
		});
		bt_close.transform.SetParent(view.transform, false);
		bt_close.transform.localPosition = new Vector3(view.GetComponent < RectTransform > ().rect.size.x / 2, view.GetComponent < RectTransform > ().rect.size.y / 2);
		
		
		GameObject title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (TITLE_FONT);
		title.GetComponent < Text >().text = "OPTIONS";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().color = new Color(196f / 255f, 48f / 255f, 0f / 255f);
		title.GetComponent < Text >().fontSize = 65;
		title.AddComponent < Outline >().effectColor = new Color(1f, 1f, 0.0f, 0.7f);
		title.GetComponent < Outline >().effectDistance = new Vector2(2, -2);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(200, 70);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-200, -70);
		title.transform.SetParent(view.transform, false);
		title.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 60);
		
		
		GameObject sound = new GameObject();
		sound.AddComponent < Image >().sprite = Resources.Load < Sprite > (isSound?"Images/bt_green":"Images/bt_gray");
		sound.GetComponent < Image >().type = Image.Type.Sliced;
		sound.GetComponent < RectTransform > ().offsetMax = new Vector2(240, 40);
		sound.GetComponent < RectTransform > ().offsetMin = new Vector2(-240, -40);
		sound.AddComponent < Button >().image = sound.GetComponent < Image > ();
		sound.GetComponent < Button > ().onClick.AddListener(delegate() {
			
			onChangeSoundSetting(sound);
		});
		// With worldPositionStays false, SetParent keeps this local position although it is set
		// before parenting.
		sound.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 160);
		sound.transform.SetParent(view.transform, false);
		
		title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		title.GetComponent < Text >().text = isSound?"SOUND ON":"SOUND OFF";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().color = isSound?Color.white:new Color(1.0f, 1.0f, 0.7f);
		title.GetComponent < Text >().fontSize = 35;
		title.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(200, 40);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-200, -40);
		title.transform.SetParent(sound.transform, false);
		title.transform.localPosition = new Vector3(0, 0);
		
		
		GameObject achievement = new GameObject();
		achievement.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_green");
		achievement.GetComponent < Image >().type = Image.Type.Sliced;
		achievement.GetComponent < RectTransform > ().offsetMax = new Vector2(240, 40);
		achievement.GetComponent < RectTransform > ().offsetMin = new Vector2(-240, -40);
		achievement.AddComponent < Button >().image = achievement.GetComponent < Image > ();
		achievement.GetComponent < Button > ().onClick.AddListener(onAchievement);
		achievement.transform.SetParent(view.transform, false);
		achievement.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 260);
		
		title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		title.GetComponent < Text >().text = "ACHIEVEMENTS";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().fontSize = 35;
		title.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(200, 40);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-200, -40);
		title.transform.SetParent(achievement.transform, false);
		title.transform.localPosition = new Vector3(0, 0);
		
		
		GameObject leaderBoard = new GameObject();
		leaderBoard.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_green");
		leaderBoard.GetComponent < Image >().type = Image.Type.Sliced;
		leaderBoard.GetComponent < RectTransform > ().offsetMax = new Vector2(240, 40);
		leaderBoard.GetComponent < RectTransform > ().offsetMin = new Vector2(-240, -40);
		leaderBoard.AddComponent < Button >().image = leaderBoard.GetComponent < Image > ();
		leaderBoard.GetComponent < Button > ().onClick.AddListener(onLeaderBoard);
		leaderBoard.transform.SetParent(view.transform, false);
		leaderBoard.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 360);
		
		title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		title.GetComponent < Text >().text = "LEADERBOARD";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().fontSize = 35;
		title.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(200, 40);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-200, -40);
		title.transform.SetParent(leaderBoard.transform, false);
		title.transform.localPosition = new Vector3(0, 0);
		
		
		GameObject moreGames = new GameObject();
		moreGames.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_blue");
		moreGames.GetComponent < Image >().type = Image.Type.Sliced;
		moreGames.GetComponent < RectTransform > ().offsetMax = new Vector2(240, 40);
		moreGames.GetComponent < RectTransform > ().offsetMin = new Vector2(-240, -40);
		moreGames.AddComponent < Button >().image = moreGames.GetComponent < Image > ();
		moreGames.GetComponent < Button > ().onClick.AddListener(onCompany);
		moreGames.transform.SetParent(view.transform, false);
		moreGames.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 460);
		
		title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		title.GetComponent < Text >().text = "★★ MORE GAMES ★★";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().fontSize = 35;
		title.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(200, 40);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-200, -40);
		title.transform.SetParent(moreGames.transform, false);
		title.transform.localPosition = new Vector3(0, 0);
		
		
		title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		title.GetComponent < Text >().text = "Do you like 'TRIPLE 9 LINES'? Please write a review!\n<size=45><color=#ffff00ff>★★★★★</color></size>";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().fontSize = 30;
		title.GetComponent < Text >().lineSpacing = 0.9f;
		title.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(240, 100);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-240, -100);
		title.transform.SetParent(view.transform, false);
		title.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 600);
		
		GameObject review = new GameObject();
		review.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_blue");
		review.GetComponent < Image >().type = Image.Type.Sliced;
		review.GetComponent < RectTransform > ().offsetMax = new Vector2(240, 40);
		review.GetComponent < RectTransform > ().offsetMin = new Vector2(-240, -40);
		review.AddComponent < Button >().image = review.GetComponent < Image > ();
		review.GetComponent < Button > ().onClick.AddListener(onReview);
		review.transform.SetParent(view.transform, false);
		review.transform.localPosition = new Vector3(0, view.GetComponent < RectTransform > ().rect.size.y / 2 - 700);
		
		title = new GameObject();
		title.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		title.GetComponent < Text >().text = "WRITE A REVIEW";
		title.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		title.GetComponent < Text >().fontSize = 35;
		title.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		title.GetComponent < RectTransform > ().offsetMax = new Vector2(200, 40);
		title.GetComponent < RectTransform > ().offsetMin = new Vector2(-200, -40);
		title.transform.SetParent(review.transform, false);
		title.transform.localPosition = new Vector3(0, 0);

		if(!isNoAD)
		{
			GoogleMobileAdsScript googleAds = gameObject.GetComponent<GoogleMobileAdsScript>();
			
			if(googleAds.isActiveAndEnabled == true)
			{
				googleAds.ShowInterstitial();
			}
		}
	}
	
	/// <summary>
	/// Flips the sound flag, restyles the pressed button, saves the flag as "True"/"False" and
	/// mutes audioSource to match. The click plays only when sound is turned on, because PlaySound
	/// checks isSound. Turning sound off also stops the reel loop, and it does not restart if sound
	/// returns mid-spin.
	/// </summary>
	void onChangeSoundSetting(GameObject button)
	{
		isSound = !isSound;
		
		if(isSound)
		{
			button.GetComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_green");
			button.GetComponentInChildren < Text >().text = "SOUND ON";
			button.GetComponentInChildren < Text >().color = Color.white;
		}
		else
		{
			button.GetComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_gray");
			button.GetComponentInChildren < Text >().text = "SOUND OFF";
			button.GetComponentInChildren < Text >().color = new Color(1.0f, 1.0f, 0.7f);
		}
		
		SecurityPlayerPrefs.SetString("isSound", isSound.ToString());
		audioSource.mute = !isSound;
		
		PlaySound(buttonSound);
		
		if(!isSound)
		{
			reelSource.Stop();
		}
	}
	
	/// <summary>
	/// Ignored during a spin. Sets bet 1 on all nine lines, shows the stake, flashes the lines and
	/// spins; the spin still needs 9 credits and returns without them.
	/// </summary>
	void onBetMax()
	{
		if(isSpinning)
		{
			return;
		}
		
		PlaySound(buttonSound);
		
		_bet = 1;
   	 	_payline = PAYLINES;
		
		betNumber.GetComponent < Text >().text = string.Empty+(_bet * _payline);
		
		StartCoroutine(HighlightPayline(_payline));
		
		StartSpin();
	}
	
	/// <summary>
	/// Cycles the line count 1, 2, …, 9, 1: (9 % 9) + 1 = 1 and (3 % 9) + 1 = 4. The bet stays 1
	/// and no spin starts.
	/// </summary>
	void onBetOne()
	{
		if(isSpinning)
		{
			return;
		}
		
		PlaySound(buttonSound);
		
		_bet = 1;
		_payline = (_payline % PAYLINES + 1);
		
		betNumber.GetComponent < Text >().text = string.Empty+(_bet * _payline);
		
		StartCoroutine(HighlightPayline(_payline));
	}
	
	/// <summary>
	/// Cycles the line count in the same way as onBetOne but keeps the current _bet.
	/// </summary>
	void onPayline()
	{
		if(isSpinning)
		{
			return;
		}
		
		PlaySound(buttonSound);
		_payline = (_payline % PAYLINES + 1);
		
		betNumber.GetComponent < Text >().text = string.Empty+(_bet * _payline);
		
		StartCoroutine(HighlightPayline(_payline));
	}
	
	/// <summary>
	/// Refreshes the panel's counter, moves the panel to the origin and marks it open; it has no
	/// spin check, so it also works mid-spin. Unless ads are turned off, it shows an interstitial
	/// as onSetting does.
	/// </summary>
	void onFreeCredits()
	{
		PlaySound(buttonSound);
		
		creditNumber_free.GetComponent < Number >().SetNumber(_credit);
		
		freeView.transform.localPosition = Vector3.zero;
		
		isFreeView = true;
		
		if(!isNoAD)
		{
			GoogleMobileAdsScript googleAds = gameObject.GetComponent<GoogleMobileAdsScript>();
			
			if(googleAds.isActiveAndEnabled == true)
			{
				googleAds.ShowInterstitial();
			}
		}
	}
	
	/// <summary>
	/// Runs only while the reward is unlocked. It sets the next unlock to one hour from now (UTC),
	/// adds and saves the credit and disables the button, and UpdateTimer at once swaps COLLECT NOW
	/// for the new countdown. Setting isRunningEffect keeps the coin chain running until something
	/// clears it.
	/// </summary>
	void GetHourly()
	{
		if(isHourly)
		{
			PlaySound(buttonSound);
			
			hourly = System.DateTime.UtcNow.AddHours(1);
			SecurityPlayerPrefs.SetString("hourly",hourly.ToString());
		
			_credit += HOURLY_REWARD;
			creditNumber.GetComponent < Number >().SetNumber(_credit);
			creditNumber_free.GetComponent < Number >().SetNumberWithAnimation(_credit);
		
			SecurityPlayerPrefs.SetInt("Credit", _credit);
			
			isHourly = false;
			GameObject.Find("HourlyObject").GetComponent < Button >().interactable = false;
			
			UpdateTimer();
			
			isRunningEffect = true;
			
			StartCoroutine(ShowCoins(freeView, HOURLY_REWARD));
		}
	}
	
	/// <summary>
	/// Same steps as GetHourly, but the next unlock is one day ahead and DAILY_REWARD is added.
	/// </summary>
	void GetDaily()
	{
		if(isDaily)
		{
			PlaySound(buttonSound);
			
			daily = System.DateTime.UtcNow.AddDays(1);
			SecurityPlayerPrefs.SetString("daily",daily.ToString());

			_credit += DAILY_REWARD;
			creditNumber.GetComponent < Number >().SetNumber(_credit);
			creditNumber_free.GetComponent < Number >().SetNumberWithAnimation(_credit);

			SecurityPlayerPrefs.SetInt("Credit", _credit);
			
			isDaily = false;
			GameObject.Find("DailyObject").GetComponent < Button >().interactable = false;
			
			UpdateTimer();
			
			isRunningEffect = true;
			
			StartCoroutine(ShowCoins(freeView, 50));
		}
	}
	
	/// <summary>
	/// Adds AD_REWARD and saves it. Reached only through ResultConfirmView, from the alert shown
	/// after a finished video.
	/// </summary>
	void GetAdReward()
	{
		PlaySound(buttonSound);
		
		_credit += AD_REWARD;
		creditNumber.GetComponent < Number >().SetNumber(_credit);
		creditNumber_free.GetComponent < Number >().SetNumberWithAnimation(_credit);
			
		SecurityPlayerPrefs.SetInt("Credit", _credit);
	}
	// Implement a function for showing a rewarded video ad:
	void onRewardAds()
	{
		// Shows the rewarded placement only when it is ready, otherwise the tap just plays the
		// click; the outcome arrives in HandleShowResult.
		PlaySound(buttonSound);
		
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log("Advertisement.IsReady");
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}
	
	/// <summary>
	/// Only a fully watched video opens the reward alert, and the credits are added when its OK
	/// button is pressed. Skipped and failed videos are only logged.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
				
			ShowAlert("FREE CREDITS EARNED", "You earned " + AD_REWARD + " Free Credits!", "OK", "GetAdReward", freeView);
				
			break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}
	
	/// <summary>
	/// Restarts sign-in if the user is not signed in, then opens the leaderboard UI straight away
	/// without waiting for the callback.
	/// </summary>
	void onLeaderBoard()
	{
		Debug.Log("onLeaderBoard");
		
		PlaySound(buttonSound);
		
		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate(HandleAuthenticated);
		}
		
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
	}
	
	void onAchievement()
	{
		Debug.Log("onAchievement");
		
		PlaySound(buttonSound);
		
		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate(HandleAuthenticated);
		}
		
		Social.ShowAchievementsUI();
	}
	
	/// <summary>
	/// Opens the Android review page; called from the options button and after a REVIEW
	/// confirmation.
	/// </summary>
	void onReview()
	{
		PlaySound(buttonSound);
		
		Application.OpenURL(REVIEW_URL_ANDROID);
	}
	
	void onCompany()
	{
		PlaySound(buttonSound);
		
		Application.OpenURL(DEVELOPER_URL_ANDROID);
	}
	
	/// <summary>
	/// Plays nothing while sound is off. With a delay, the clip replaces audioSource.clip and is
	/// scheduled with PlayDelayed; without one, PlayOneShot plays it over whatever is already
	/// playing.
	/// </summary>
	void PlaySound(AudioClip clip, float delay = 0f)
	{
		if(isSound)
		{
			if(delay > 0)
			{
				audioSource.clip = clip;
				audioSource.PlayDelayed(delay);
			}
			else
			{
				audioSource.PlayOneShot(clip, 1f);
			}
		}
	}
	
	/// <summary>
	/// Builds a one-button modal on the given view: a dimming layer, a 540×320 popup with title and
	/// body, and an OK button. OK runs ResultConfirmView(arg) and destroys the whole modal, and
	/// there is no other way to close it.
	/// </summary>
	void ShowAlert(string title, string body, string ok, string arg, GameObject view)
	{
		GameObject bg = new GameObject();
		bg.AddComponent < Image >().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));
		bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
		bg.GetComponent < RectTransform > ().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent(view.transform, false);
		bg.transform.localPosition = new Vector3(0, 0, 0);
		
		GameObject view_bg = new GameObject();
		view_bg.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/popup");
		view_bg.GetComponent < Image >().type = Image.Type.Sliced;
		view_bg.GetComponent < RectTransform > ().offsetMax = new Vector2(270, 160);
		view_bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-270, -160);
		view_bg.transform.SetParent(bg.transform, false);
		
		GameObject ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		ref_obj.GetComponent < Text >().text = title;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 42;
		ref_obj.GetComponent < Text >().color = new Color(1f, 1f, 0.5f);
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(250, 50);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-250, -50);
		ref_obj.transform.SetParent(view_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, view_bg.GetComponent < RectTransform > ().rect.size.y / 2 - 55);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		ref_obj.GetComponent < Text >().text = body;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 30;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(250, 100);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-250, -100);
		ref_obj.transform.SetParent(view_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 10);
		
		GameObject bt_ok = new GameObject();
		bt_ok.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_blue");
		bt_ok.GetComponent < Image >().type = Image.Type.Sliced;
		bt_ok.GetComponent < RectTransform > ().offsetMax = new Vector2(110, 30);
		bt_ok.GetComponent < RectTransform > ().offsetMin = new Vector2(-110, -30);
		bt_ok.AddComponent < Button >().image = bt_ok.GetComponent < Image > ();
		bt_ok.GetComponent < Button > ().onClick.AddListener(delegate(){
			PlaySound(buttonSound);
			
			ResultConfirmView(arg);
			Destroy(bg);
		});
		bt_ok.transform.SetParent(view_bg.transform, false);
		bt_ok.transform.localPosition = new Vector3(0, -view_bg.GetComponent < RectTransform > ().rect.size.y / 2 + 55);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		ref_obj.GetComponent < Text >().text = ok;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 30;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(100, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -30);
		ref_obj.transform.SetParent(bt_ok.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 0);
	}
	
	/// <summary>
	/// Two-button form of ShowAlert: the right button runs ResultConfirmView(arg) and closes, the
	/// left one only closes. Each call adds a new modal, so several can stack.
	/// </summary>
	void ShowConfirm(string title, string body, string cancel, string ok, string arg, GameObject view)
	{
		GameObject bg = new GameObject();
		bg.AddComponent < Image >().canvasRenderer.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.5f));
		bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
		bg.GetComponent < RectTransform > ().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent(view.transform, false);
		bg.transform.localPosition = new Vector3(0, 0, 0);
		
		GameObject view_bg = new GameObject();
		view_bg.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/popup");
		view_bg.GetComponent < Image >().type = Image.Type.Sliced;
		view_bg.GetComponent < RectTransform > ().offsetMax = new Vector2(270, 160);
		view_bg.GetComponent < RectTransform > ().offsetMin = new Vector2(-270, -160);
		view_bg.transform.SetParent(bg.transform, false);
		
		GameObject ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		ref_obj.GetComponent < Text >().text = title;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 42;
		ref_obj.GetComponent < Text >().color = new Color(1f, 1f, 0.5f);
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(250, 50);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-250, -50);
		ref_obj.transform.SetParent(view_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, view_bg.GetComponent < RectTransform > ().rect.size.y / 2 - 55);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (COMMON_FONT);
		ref_obj.GetComponent < Text >().text = body;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 30;
		ref_obj.GetComponent < Text >().color = Color.white;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(250, 100);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-250, -100);
		ref_obj.transform.SetParent(view_bg.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 10);
		
		GameObject bt_ok = new GameObject();
		bt_ok.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_blue");
		bt_ok.GetComponent < Image >().type = Image.Type.Sliced;
		bt_ok.GetComponent < RectTransform > ().offsetMax = new Vector2(110, 30);
		bt_ok.GetComponent < RectTransform > ().offsetMin = new Vector2(-110, -30);
		bt_ok.AddComponent < Button >().image = bt_ok.GetComponent < Image > ();
		bt_ok.GetComponent < Button > ().onClick.AddListener(delegate(){
			PlaySound(buttonSound);
			
			ResultConfirmView(arg);
			Destroy(bg);
		});
		bt_ok.transform.SetParent(view_bg.transform, false);
		bt_ok.transform.localPosition = new Vector3(120, -view_bg.GetComponent < RectTransform > ().rect.size.y / 2 + 55);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		ref_obj.GetComponent < Text >().text = ok;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 30;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(100, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -30);
		ref_obj.transform.SetParent(bt_ok.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 0);
		
		
		GameObject bt_cancel = new GameObject();
		bt_cancel.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_gray");
		bt_cancel.GetComponent < Image >().type = Image.Type.Sliced;
		bt_cancel.GetComponent < RectTransform > ().offsetMax = new Vector2(110, 30);
		bt_cancel.GetComponent < RectTransform > ().offsetMin = new Vector2(-110, -30);
		bt_cancel.AddComponent < Button >().image = bt_cancel.GetComponent < Image > ();
		bt_cancel.GetComponent < Button > ().onClick.AddListener(delegate(){
			PlaySound(buttonSound);
			Destroy(bg);
		});
		bt_cancel.transform.SetParent(view_bg.transform, false);
		bt_cancel.transform.localPosition = new Vector3(-120, -view_bg.GetComponent < RectTransform > ().rect.size.y / 2 + 55);
		
		ref_obj = new GameObject();
		ref_obj.AddComponent < Text >().font = Resources.Load < Font > (BOLD_FONT);
		ref_obj.GetComponent < Text >().text = cancel;
		ref_obj.GetComponent < Text >().alignment = TextAnchor.MiddleCenter;
		ref_obj.GetComponent < Text >().fontSize = 30;
		ref_obj.AddComponent < Outline >().effectColor = new Color(0.0f, 0.0f, 0.0f, 0.7f);
		ref_obj.GetComponent < RectTransform > ().offsetMax = new Vector2(100, 30);
		ref_obj.GetComponent < RectTransform > ().offsetMin = new Vector2(-100, -30);
		ref_obj.transform.SetParent(bt_cancel.transform, false);
		ref_obj.transform.localPosition = new Vector3(0, 0);
	}
	
	/// <summary>
	/// Carries out the action tied to a modal's OK button. "REVIEW" records that a review was
	/// accepted, which stops later prompts, and opens the store page. "GetAdReward" adds the video
	/// reward. Any other argument is only logged.
	/// </summary>
	void ResultConfirmView(string arg)
	{
		Debug.Log("arg:" + arg);
		if(arg.Equals("REVIEW"))
		{
			isReview = true;
			SecurityPlayerPrefs.SetString("isReview1.0", isReview.ToString());
			onReview();
		}
		else if(arg.Equals("GetAdReward"))
		{
			GetAdReward();
		}
	}
	
	/// <summary>
	/// Alert results use the same dispatch as confirmations.
	/// </summary>
	void ResultAlertView(string arg)
	{
		ResultConfirmView(arg);
	}
	
	/// <summary>
	/// Refreshes both countdowns and unlocks a reward once its time has passed, enabling its button
	/// and resuming the free button's blink. The text is the first 8 characters of
	/// TimeSpan.ToString, hh:mm:ss, so 1 h 5 min 9 s becomes 01:05:09. Unlocks are set at most one
	/// day ahead, so the day field TimeSpan adds from 24 hours up does not appear.
	/// </summary>
	void UpdateTimer()
	{	
		ticks = System.DateTime.UtcNow.Ticks;

		if(isHourly == false)
		{
			// A gap of exactly zero still counts as waiting and shows 00:00:00 until the next
			// second.
			if((hourly.Ticks - ticks) < 0)
			{
				isHourly = true;
				hourlyText.text = "COLLECT NOW";
				GameObject.Find("HourlyObject").GetComponent < Button >().interactable = true;
				freeCredit.GetComponent < Blink > ().resumeBlink();
			}
			else
			{
				System.TimeSpan span = new System.TimeSpan(hourly.Ticks - ticks);
				hourlyText.text = span.ToString().Substring(0,8);
			}
		}
		
		if(isDaily == false)
		{
			if((daily.Ticks - ticks) < 0)
			{
				isDaily = true;
				dailyText.text = "COLLECT NOW";
				GameObject.Find("DailyObject").GetComponent < Button >().interactable = true;
				freeCredit.GetComponent < Blink > ().resumeBlink();
			}
			else
			{
				System.TimeSpan span = new System.TimeSpan(daily.Ticks - ticks);
				dailyText.text = span.ToString().Substring(0,8);
			}
		}
	}
	
	/// <summary>
	/// Dividing ticks by 10,000,000 gives whole seconds, so UpdateTimer runs at most once per
	/// second while a reward is locked, and not at all once both are unlocked. The blink is paused
	/// every frame while both are locked.
	/// </summary>
	void Update()
	{	
		if(!isHourly || !isDaily)
		{
			if((ticks/10000000) < (System.DateTime.UtcNow.Ticks/10000000))
			{
			   	   UpdateTimer();
			}
		}
		
		if(!isHourly && !isDaily)
		{
			freeCredit.GetComponent < Blink > ().pauseBlink();
		}
	}

	/// <summary>
	/// Requests the banner info with platform and language parameters and expects a body of the
	/// form image-URL|link. With a non-empty image URL, it stores the link and shows the image from
	/// a cache file named after the URL's last segment. If no cached copy exists, it downloads the
	/// image through wwwBannerImage first. An empty or malformed response shows nothing.
	/// </summary>
	IEnumerator wwwBannerInfo()
	{
		string url = CROSS_URL + "&platform=" + (Application.platform == RuntimePlatform.IPhonePlayer?"ios":"android") + "&lang=" + Language();
		
		Debug.Log("url:" + url);
		
		var www = new WWW(url);
		yield return www;
		
		string bannerInfo = www.text;
		
		string[] bannerInfoArray = bannerInfo.Split('|');
		
		if (bannerInfoArray.Length >= 2 && bannerInfoArray[0].Length > 0)
		{
			string imageURL = bannerInfoArray[0];
			bannerLink = bannerInfoArray[1];
			
			string[] urlArray = imageURL.Split('/');
			string fileName = urlArray[urlArray.Length - 1];
			string filePath = Application.temporaryCachePath + "/" + fileName;
			
			if (System.IO.File.Exists(filePath))
			{
				byte[] fileData = System.IO.File.ReadAllBytes(filePath);
				// The 2×2 size is only a starting size, since LoadImage resizes the texture to the
				// decoded image.
				Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				texture.LoadImage(fileData);
				
				ShowBanner(texture);
			}
			else
			{
				StartCoroutine(wwwBannerImage(imageURL));
			}
		}
	}
	
	/// <summary>
	/// Downloads the image, caches it under its file name in temporaryCachePath so later requests
	/// can read it from disk, and shows it. The last three characters of the name choose the
	/// encoding: "png" saves as PNG, anything else as JPG.
	/// </summary>
	IEnumerator wwwBannerImage(string imageUrl)
	{
		var www = new WWW(imageUrl);
		yield return www;
		
		Texture2D texture = www.texture;
		
		string[] urlArray = imageUrl.Split('/');
		string fileName = urlArray[urlArray.Length - 1];
		string suffix = fileName.Substring(fileName.Length-3).ToLower();
		string filePath = Application.temporaryCachePath + "/" + fileName;
		
		byte[] bytes = suffix.Equals("png")?texture.EncodeToPNG():texture.EncodeToJPG();

		System.IO.File.WriteAllBytes(filePath, bytes);
		
		ShowBanner(texture);
	}
	
	/// <summary>
	/// Shows one banner at a time over bannerView: a dark layer, the image as a button that opens
	/// bannerLink and closes, and a close button. A banner that would not fit with a 10% margin is
	/// scaled down evenly: an 800×600 image on a 640×1136 canvas gives max(880/640, 660/1136) =
	/// 1.375, so the scale is 0.727. The display time is saved in UTC for the four-hour check in
	/// OnApplicationPause.
	/// </summary>
	void ShowBanner(Texture2D texture)
	{
		if(isBanner)
		{
			return;
		}
		
		isBanner = true;
		
		GameObject bg = new GameObject("BlackScreen");
		bg.AddComponent < Image >().color = new Color(0, 0, 0, 0.3f);
		
		bg.GetComponent < RectTransform >().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
		bg.GetComponent < RectTransform >().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.localPosition = new Vector3(0, 0, 0);
		bg.transform.SetParent(bannerView.transform, false);
		
		GameObject bannerObject = new GameObject("Banner");
		bannerObject.AddComponent < Image >().sprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector3(0.5f, 0.5f));
		bannerObject.GetComponent < Image >().SetNativeSize ();
		bannerObject.AddComponent < Button >().image = bannerObject.GetComponent < Image > ();
		bannerObject.GetComponent < Button >().onClick.AddListener(delegate()
		{
			Application.OpenURL(bannerLink);
			Destroy(bg);
			Destroy(bannerObject);
			
			isBanner = false;
		});
		bannerObject.transform.localPosition = new Vector3(0, 0, 0);
		bannerObject.transform.SetParent(bannerView.transform, false);
		
		if(texture.width * 1.1f > W_WIDTH || texture.height * 1.1f > W_HEIGHT)
		{
			float ratio = 1f/Mathf.Max(texture.width * 1.1f / W_WIDTH, texture.height * 1.1f / W_HEIGHT);
			bannerObject.transform.localScale = new Vector3(ratio, ratio, 1f);
		}
	
		GameObject bannerClose = new GameObject("BannerClose");
		bannerClose.AddComponent < Image >().sprite = Resources.Load < Sprite > ("Images/bt_close");
		bannerClose.GetComponent < Image >().SetNativeSize();
		bannerClose.AddComponent < Button >().image = bannerClose.GetComponent < Image > ();
		bannerClose.GetComponent < Button > ().onClick.AddListener(delegate()
		{
			Destroy(bg);
			Destroy(bannerObject);
			
			isBanner = false;
		});
		
		// Sits 10 units inside the image's top-right corner in the image's unscaled units; as a
		// child, it scales with the banner.
		bannerClose.transform.localPosition = new Vector3(texture.width / 2 - 10, texture.height / 2 - 10, 0);
		bannerClose.transform.SetParent(bannerObject.transform, false);
		
		SecurityPlayerPrefs.SetString("banner", System.DateTime.UtcNow.ToString());
	}
	
	/// <summary>
	/// On pause, schedules local notifications through Utilities.SendNotification with fixed ids
	/// and delays in seconds. On resume, it cancels the two reward reminders and may fetch a new
	/// banner.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			// Reminders 1 and 2 are set only while their unlock time is still ahead, with the
			// delay reaching exactly that time.
			if(hourly.CompareTo(System.DateTime.UtcNow) > 0)
			{
				Utilities.SendNotification(1, (long)(hourly - System.DateTime.UtcNow).TotalSeconds, PROJECT_NAME, "★Time to pick your Hourly Free Credits! Play "+PROJECT_NAME+"!");
			}
			
			if(daily.CompareTo(System.DateTime.UtcNow) > 0)
			{
				Utilities.SendNotification(2, (long)(daily - System.DateTime.UtcNow).TotalSeconds, PROJECT_NAME, "★Daily Free Credits are ready! Play "+PROJECT_NAME+"!");
			}
			
			// Reminders 3 to 9 fire after 3, 5, about 7.3, 15, 30, 60 and 90 days (259,200 s = 3 ×
			// 86,400 s); only ids 1 and 2 are cancelled on resume.
			Utilities.SendNotification(3, 259200, PROJECT_NAME, "★Time for a BIG WIN! Play "+PROJECT_NAME+"!");
			Utilities.SendNotification(4, 432000, PROJECT_NAME, "★Feeling lucky? Come & Play "+PROJECT_NAME+"!");
			Utilities.SendNotification(5, 630000, PROJECT_NAME, "★FREE CREDITS are ready! Come & Pla "+PROJECT_NAME+"!");
			Utilities.SendNotification(6, 1296000, PROJECT_NAME, "★Lucky Today?! Come & Play "+PROJECT_NAME+"!");
			Utilities.SendNotification(7, 2592000, PROJECT_NAME, "★ALL REELS are ready to SPIN! Play "+PROJECT_NAME+"!");
			Utilities.SendNotification(8, 5184000, PROJECT_NAME, "★Time to SPIN for a BIG WIN! Play "+PROJECT_NAME+"!");
			Utilities.SendNotification(9, 7776000, PROJECT_NAME, "\uFE0F★WIN Triple Sevens NOW! Play "+PROJECT_NAME+"!");
			
			// Calendar reminders stored as id|date|message, where "xxxx" in place of the year
			// marks an entry that repeats every year.
			ArrayList AlarmScheduleDate = new ArrayList();
			AlarmScheduleDate.Add("101|xxxx-01-01|★Happy New Year! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("102|xxxx-02-14|★Happy Valentine's Day! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("103|xxxx-03-17|★Happy St. Patrick's Day! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("104|xxxx-07-04|★Happy 4th of July! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("105|xxxx-10-31|★Happy Halloween! Play"+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("106|xxxx-12-24|★Merry Christmas!! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("107|xxxx-12-25|★Merry Christmas!! Play "+PROJECT_NAME+"!");
			
			AlarmScheduleDate.Add("163|2016-05-08|★Happy Mother's Day!! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("164|2016-06-19|★Happy Father's Day!! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("165|2016-11-24|★Happy Thanksgiving! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("171|2017-01-28|★Happy Lunar New Year!! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("172|2017-04-16|★Happy Easter! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("173|2017-05-14|★Happy Mother's Day!! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("174|2017-06-18|★Happy Father's Day!! Play "+PROJECT_NAME+"!");
			AlarmScheduleDate.Add("175|2017-11-23|★Happy Thanksgiving! Play "+PROJECT_NAME+"!");
			
			// Entries that do not split into exactly three fields are skipped.
			foreach(object obj_list in AlarmScheduleDate)
			{
				string[] item_array = obj_list.ToString().Split('|');
				if(item_array.Length != 3)
				{
					continue;
				}
				
				System.DateTime scheduled_date;
				string message = item_array[2];
				int id = int.Parse(item_array[0]);
				
				if(item_array[1].Contains("xxxx"))
				{
					// Yearly entries get the current local year plus a random 12 to 20 hours, and
					// move to next year if that moment has passed. One-off entries already in the
					// past are skipped. These times use local time, unlike the UTC reward times.
					scheduled_date = System.DateTime.Parse(item_array[1].Replace("xxxx",System.DateTime.Now.Year.ToString())).AddHours(Random.Range(12 , 21));
					
					if(scheduled_date < System.DateTime.Now)
					{
						scheduled_date = scheduled_date.AddYears(1);
					}
				}
				else
				{
					scheduled_date = System.DateTime.Parse(item_array[1]).AddHours(Random.Range(12 , 21));
					
					if(scheduled_date < System.DateTime.Now)
						continue;
				}
				
				// The delay is the seconds from now to the chosen time, truncated by the cast to
				// long.
				Utilities.SendNotification(id, (long)(scheduled_date - System.DateTime.Now).TotalSeconds, PROJECT_NAME, message);
			}
		}
		else
		{
			Utilities.CancelNotification(1);
			Utilities.CancelNotification(2);
		}
		
		if (paused)
		{
			return;
		}
		
		// On resume, a banner is fetched only when the last one was shown more than four hours
		// ago. With no saved time, now is stored and nothing is fetched this time.
		string bannerTime = SecurityPlayerPrefs.GetString("banner",string.Empty);
		
		if(bannerTime.CompareTo(string.Empty) == 0)
		{
			bannerTime = System.DateTime.UtcNow.ToString();
			SecurityPlayerPrefs.SetString("banner",bannerTime);
		}
		
		System.DateTime lastTime = System.DateTime.Parse(bannerTime);
		
		if(lastTime.AddHours(4).CompareTo(System.DateTime.UtcNow) < 0)
		{
			StartCoroutine(wwwBannerInfo());
		}
	}
	
	/// <summary>
	/// Maps the system language to the code sent as the banner request's lang parameter. Chinese
	/// and ChineseSimplified give "zh", ChineseTraditional gives "tw", and unlisted languages fall
	/// back to "en".
	/// </summary>
	string Language()
	{
		switch(Application.systemLanguage)
		{
			case SystemLanguage.Chinese:
			case SystemLanguage.ChineseSimplified:
				return "zh";
			case SystemLanguage.Korean:
				return "ko";
			case SystemLanguage.Japanese:
				return "ja";
			case SystemLanguage.ChineseTraditional:
				return "tw";
			case SystemLanguage.Vietnamese:
				return "vi";
			case SystemLanguage.Thai:
				return "th";
			case SystemLanguage.Indonesian:
				return "id";
			case SystemLanguage.Arabic:
				return "ar";
			case SystemLanguage.French:
				return "fr";
			case SystemLanguage.German:
				return "de";
			case SystemLanguage.Portuguese:
				return "pt";
			case SystemLanguage.Russian:
				return "ru";
			case SystemLanguage.Spanish:
				return "es";
			case SystemLanguage.Italian:
				return "it";
			case SystemLanguage.Turkish:
				return "tr";
			default: //English
				return "en";
		}
	}
}
