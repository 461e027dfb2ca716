/*
 * Runs the front-end menu of a Unity game that one code base ships as several game variants and
 * platform builds. Awake turns stored PlayerPrefs ints into variant flags. Start retextures shared
 * materials, loads saved progress through Prefs and opens the menu with MenuInit. Two shops share
 * the class: an item shop where the saved currency SungaAmount buys entries of the ShopSQ arrays,
 * and a pack shop where real-money orders go through Google Play billing or Amazon IAP and come
 * back through event handlers that credit SungaAmount. After PlayClicked, Update drives the
 * additive loading of the tutorial scene and then the game scene, and then sends VarInit to the
 * object found as MainLoop. State is kept in public fields shared across methods, and everything
 * persistent lives in PlayerPrefs keys.
 */
using UnityEngine;

[System.Serializable]
public class MenuMainLoop : MonoBehaviour
{
	/// <summary>
	/// Platform and variant flags. Awake sets each one from the PlayerPrefs int key of the same
	/// name, and the flag is true only when the stored value is exactly 1, so a key that was never
	/// written leaves its flag false.
	/// </summary>
	public bool KindleVersion;
	public bool AmazonVersion;
	public bool IpadVersion;
	public bool IphoneVersion;
	public bool UniversalVersion;
	public bool FreeVersion;
	public bool PCVersion;
	public bool MacVersion;
	public bool AndroidVersion;
	public bool BlackBerryVersion;
	public bool Win8Version;
	public bool WP8Version;
	/// <summary>
	/// Not read from prefs. Awake sets it when any of IpadVersion, IphoneVersion or
	/// UniversalVersion is true, and ClickedSungaShopButton uses it to pick the disclosure and to
	/// keep the pack list hidden.
	/// </summary>
	public bool IosVersion;
	/// <summary>
	/// Game-variant flags, also loaded in Awake. They choose the review prompt name and store ID,
	/// the texture set in Start, the product ID family in ClickedBuyYesButton, the migration in
	/// Prefs and the scene that ScrollLoadUpdate loads. One of them is expected to be set; where
	/// several are, the later if-statement in each method wins.
	/// </summary>
	public bool AssassinGame;
	public bool IceAgeGame;
	public bool Safari2Game;
	public bool Dino2Game;
	public bool TrophyHuntGame;
	public bool DinoSafariGame;
	public bool Safari4x4Game;
	/// <summary>
	/// Reloaded from PlayerPrefs in Awake, MoreClosed and PlayClicked, so a change to those keys
	/// made while the options screen is open takes effect when it closes or when play starts.
	/// </summary>
	public bool AndroidLowVersion;
	public bool AndroidMedVersion;
	/// <summary>
	/// Selects which of the three quality checkboxes Awake ticks: 3 selects QualityBestCheckbox, 2
	/// selects QualityHighCheckbox and 1 selects QualityNormCheckbox.
	/// </summary>
	public int AndroidQuality;
	/// <summary>
	/// Read in Prefs. A value of 4 or more means the saved music and sensitivity settings are
	/// loaded instead of defaults. Prefs always writes 5 at its end, so every later launch takes
	/// the saved path.
	/// </summary>
	public int HavePlayedBefore;
	/// <summary>
	/// When SliderGame and SliderGamePlay are both true, the item shop acts as a chooser: clicking
	/// an owned item saves it as ChosenAnimal and starts play instead of offering a purchase.
	/// MenuInit clears SliderGamePlay and AnimalChosen clears SliderGame.
	/// </summary>
	public bool SliderGame;
	public bool SliderGamePlay;
	/// <summary>
	/// Guards the additive load of the tutorial scene, so that ScrollLoadUpdate, which runs every
	/// frame, starts that load only once.
	/// </summary>
	public bool TutorialLoaded;

	/// <summary>
	/// Update calls ScrollMenuUpdate while MenuScreenUpdate is set and ScrollLoadUpdate while
	/// LoadScreenUpdate is set. MenuInit turns on the first, and PlayClicked swaps it for the
	/// second.
	/// </summary>
	public bool MenuScreenUpdate;
	public bool LoadScreenUpdate;
	/// <summary>
	/// Suppresses banners in ShowAds and ShowAdsBottom. Prefs sets it for paid builds or when
	/// HaveBoughtSungas exceeds 2, and BoughtAndroidAmazon sets it after any pack purchase.
	/// </summary>
	public bool AdRemove;
	/// <summary>
	/// Operations for the two additive scene loads. asyncTutorial is polled before the game scene
	/// is requested, and async is polled until it is done before VarInit is sent.
	/// </summary>
	public AsyncOperation async;
	public AsyncOperation asyncTutorial;
	/// <summary>
	/// Set once the game scene load has been requested, so that request is issued a single time
	/// even though ScrollLoadUpdate is called every frame.
	/// </summary>
	public bool BundleLoaded;
	public bool MenuOnce;
	public bool MenuMainReturn;
	/// <summary>
	/// Once true it stays true in this class, so a later PlayClicked skips all loading and sends
	/// VarInit as soon as the scroll animation ends.
	/// </summary>
	public bool MainAllLoaded; //if main game is loaded
	/// <summary>
	/// Scratch integer reused for every flag read from PlayerPrefs. Its value only means something
	/// right after the read that set it.
	/// </summary>
	public int PrefAmount;
	/// <summary>
	/// Frame counter for Update while the menu shows. It climbs to 8 and stops, and when it reaches
	/// 6 FadeInMenuObj is switched off. MenuRestart resets it to 0, so the hide happens again after
	/// each return from the game.
	/// </summary>
	public int MenuGameMenuFadeCount;
	// GameObjects
	public Transform OldMenuCameraTransform;
	/// <summary>
	/// Copy of the menu camera's local rotation, taken again on every MenuInit.
	/// </summary>
	public Vector3 eulerAnglesBefore;
	public GameObject OurGameScriptObj;
	public GameObject OurGameCameraObj;
	public GameObject OurLoadingScriptObj;
	public GameObject MenuScene1Obj;
	public GameObject MenuScene2Obj;
	public GameObject MenuScene3Obj;
	public GameObject LoadingViewObj;
	/// <summary>
	/// Shared materials whose textures Start swaps per game variant. Changing a material asset
	/// affects every renderer that uses that material, not just one instance.
	/// </summary>
	public Material GrassSafariMaterial;
	public Texture GrassTexture;
	public Texture GrassDinoTexture;
	public Texture GrassSnowTexture;
	public Material SpruceMaterial;
	public Material SpruceSnowMaterial;
	public Texture SpruceTexture;
	public Texture SpruceSnowTexture;
	public Material FernMaterial;
	public Material FernSnowMaterial;
	public Texture FernTexture;
	public Texture FernSnowTexture;
	public Material TropicalFernMaterial;
	public Texture TropicalFernTexture;
	public Texture TropicalFernSnowTexture;
	public Material TutorialMaterial;
	public Material IslandDinoMaterial;
	public Material IslandSafariMaterial;
	public Material IslandIceAgeMaterial;
	public Texture T_GroundTexture;
	public Texture T_SafariGroundTexture;
	public Texture T_SnowTexture;
	public StoreKitEventListener OurStoreKitScript;
	public EtceteraUIManagerMine OurEtceteraUIManagerMine;
	public GameObject FadeGUIObj;
	public GameObject FadeInObj;
	public GameObject FadeGameInObj;
	public GameObject FadeInMenuObj;
	// Text
	public TweenColor FadeInTweenColor;
	public TweenColor FadeGameInTweenColor;
	public TweenColor FadeInMenuTweenColor;
	public UILabel MenuSungaAmount;
	public UILabel ShopSungaAmount;
	public UILabel ScreenWidthLabel;
	public UISlider SensitivitySliderUI;
	public float SensitivityNo;
	public GameObject GyroCheckboxObj;
	public GameObject QualityBestObj;
	public GameObject QualityHighObj;
	public GameObject QualityNormObj;
	public UICheckbox QualityBestCheckbox;
	public UICheckbox QualityHighCheckbox;
	public UICheckbox QualityNormCheckbox;
	public UICheckbox MusicCheckbox;
	public UICheckbox InvertYCheckbox;
	public UICheckbox GyroCheckbox;
	public bool GyroOn;
	public bool InvertYOn;
	public bool GyroAvailable;
	public int TmpLoadValue;
	public GameObject IOSInAppEventObj;
	public GameObject AndroidInAppEventObj;
	public GameObject EtceteraAndroidEventListener;
	public GameObject EtceteraEventListener;
	public GameObject AmazonIAPManagerObj;
	public GameObject AmazonIAPEventListenerObj;
	/// <summary>
	/// While true, ClickedBackButton, ClickedBuyNoButton and the pack-shop branch of
	/// ClickedBuyYesButton return at once. Update counts frames in ContactingStoreWait and bumps
	/// ContactingStoreCount every 31st frame. Once the count passes 15, which is after about 16 ×
	/// 31 = 496 menu frames, the flag is dropped and the wait overlay is hidden.
	/// </summary>
	public bool ContactingStore;
	public int ContactingStoreCount;
	public int ContactingStoreWait;
	/// Buttons
	public GameObject MenuViewObj;
	public GameObject ViewItemsCameraObj;
	public GameObject PlayTutorialObj;
	public GameObject LoadingBurnObj;
	public GameObject LoadingWordObj;
	public UITweener LoadingBurnAlpha;
	public UITweener LoadingWordAlpha;
	public GameObject IosPlayButtonObj;
	public GameObject AndroidPlayButtonObj;
	public GameObject MenuAwardsButtonObj;
	public GameObject MenuLeaderButtonObj;
	public GameObject DesktopPlayButtonObj;
	public GameObject DesktopQuitButtonObj;
	public GameObject QualityAndroidObj;
	public GameObject NoQualityObj;
	public GameObject UpgradeButtonObj;
	public GameObject MoreButtonObj;
	public GameObject MoreUIObj;
	public GameObject SungaShopAllItemsObj;
	public GameObject SungaShopButtonObj;
	public GameObject ShopSliderChooseObj;
	public GameObject SungaShopFadeObj;
	public GameObject SungaShopPleaseWaitObj;
	public GameObject SungaShopDisclosureObj;
	public GameObject SungaShopDiscloseAndroidObj;
	public GameObject SungaShopDisAndroiPaidObj;
	public GameObject SungaShopDiscloseAmazonObj;
	public GameObject SungaShopDisAmazonPaidObj;
	public GameObject SungaShopDisBlackberryObj;
	public GameObject SungaShopDisabledObj;
	public GameObject BackButtonDisableObj;
	/// <summary>
	/// The seven real-money packs, indexed by ShopSungaItemNo from 0 to 6. SungaShopSungas holds
	/// how many Sungas each pack credits in BoughtAndroidAmazon. The loops over these arrays use
	/// the literal 7, so the arrays must keep at least seven slots.
	/// </summary>
	public GameObject[] SungaShopBuyChoiceObj = new GameObject[7];
	public GameObject[] SungaShopBuyCostObj = new GameObject[7];
	public GameObject[] SungaShopCashCostObj = new GameObject[7];
	public int[] SungaShopSungas = new int[7];
	/// <summary>
	/// Number of item-shop entries that the loops visit. Every ShopSQ and ShopBuyChoice array has
	/// 60 slots, so this value must stay at or below 60.
	/// </summary>
	public int ShopMaxItems;
	public GameObject[] ShopBuyChoiceObj = new GameObject[60];
	/// <summary>
	/// ShopSungaItemNo picks the pack in the pack shop, and ShopItemNo picks the entry in the item
	/// shop. The purchase callbacks read ShopSungaItemNo when they arrive, so it must still hold
	/// the chosen pack at that point.
	/// </summary>
	public int ShopSungaItemNo;
	public int ShopItemNo;
	/// <summary>
	/// For each item, the lit image is shown when the item is owned or affordable, and the dark
	/// image otherwise. The redraw loops skip any slot whose ShopSQImageObj is null.
	/// </summary>
	public GameObject[] ShopSQImageObj = new GameObject[60];
	public GameObject[] ShopSQDarkImageObj = new GameObject[60];
	public Camera Shop2DUICamera;
	public GameObject Shop2DUIAllItemsObj;
	public GameObject ShopSQAllItemsObj;
	public GameObject ShopSQBackGroundObj;
	public GameObject ShopSQBackButtonObj;
	public Transform ShopSQBackgorundTrans;
	public GameObject[] ShopSQSunga = new GameObject[60];
	public GameObject[] ShopSQSungaCostObj = new GameObject[60];
	public UILabel[] ShopSQSungaPaidLabel = new UILabel[60];
	/// <summary>
	/// Ownership per item, rebuilt by Prefs from the keys ShopSQBought0 upward. A stored value of 1
	/// or more means owned, and purchases and zero-cost items write 2.
	/// </summary>
	public bool[] ShopSQBought = new bool[60];
	/// <summary>
	/// ShopSQSungaCost is the active price list. MenuInit copies it from the free-build list or the
	/// paid-build list, depending on FreeVersion.
	/// </summary>
	public int[] ShopSQSungaCost = new int[60];
	public int[] ShopSQSungaFreeCost = new int[60];
	public int[] ShopSQSungaPaidCost = new int[60];
	/// <summary>
	/// Raw ints read from PlayerPrefs. Prefs uses them both for the upgrade remapping and for
	/// rebuilding ShopSQBought.
	/// </summary>
	public int[] ShopSQBoughtData = new int[60];
	public Transform ShopSungaAmountTrans;
	public GameObject ShopSungaObj;
	public GameObject ShopConfirmObj;
	public GameObject ShopBuyYesObj;
	public GameObject ShopNoYesObj;
	public GameObject ShopBuyAmountObj;
	public UILabel ShopBuyAmountLabel;
	public GameObject ShopBuySungaObj;
	public string TmpString;
	/// <summary>
	/// True while the real-money pack shop is shown and false in the item shop. It routes
	/// ClickedBuyYesButton, ClickedBuyNoButton and ClickedBackButton.
	/// </summary>
	public bool SungaShopScene;
	public AudioListener ShopAudioListener;
	public bool BlackberryWaiting;
	/// <summary>
	/// Scroll state machine. ScrollClose waits for the closing animation, ScrollOpen waits for the
	/// opening animation, and ScrollIntoMenu marks the first menu frame. ScrollMenuUpdate or
	/// ScrollLoadUpdate consumes each of these flags.
	/// </summary>
	public bool ScrollOpen;
	public bool ScrollClose;
	public int ScrollOpenTime;
	public bool ScrollIntoQuest;
	public bool ScrollIntoMenu;
	public Animation ScrollMenuAnimation;
	public Transform ScrollMenuTransform;
	/// <summary>
	/// True while the menu is up. Update runs the fade counter, the scroll updates and the store
	/// timeout only while it is set, and MenuToGame clears it.
	/// </summary>
	public bool MenuScreen;
	public Animation MenuHeroAnimation;
	public GameObject MenuSceneItemsObj;
	public Camera MenuCamera;
	public Transform MenuCameraTransform;
	public GameObject MenuCameraObj;
	public AudioListener MenuAudioListener;
	public GameObject MenuAudioListenerObj;
	public GameObject Shop2DUICameraObj;

	// Variables
	public int SungaAmount;
	/// <summary>
	/// Loop counter shared by many methods. None of those loops calls another looping method from
	/// inside its body, and that must stay so, or the inner loop overwrites the outer loop's
	/// position.
	/// </summary>
	public int iLoop;
	public string[] Alertbuttons1 = new string[1];
	public string[] Alertbuttons2 = new string[2];
	// App Rater
	public int UpdateNewNo;
	/// <summary>
	/// Counts menu returns through MenuRestart. MenuInit asks for a review once the count exceeds
	/// 9, which is on the tenth return, and only while HasRated is false.
	/// </summary>
	public int RateMePlayCount;
	public bool HasRated;
	/// <summary>
	/// RateMeNamesString ends the title of the review prompt. RateMeItunesID is picked in Awake
	/// from the ID fields below and appended to the store link in alertButtonClicked.
	/// </summary>
	public string RateMeNamesString;
	public string RateMeTextString;
	public string RateMeItunesID;
	public string AssassinFreeItunesID = "APP_STORE_ID_ASSASSIN_FREE";
	public string AssassinProItunesID = "APP_STORE_ID_ASSASSIN_PRO";
	public string AssassinHDProItunesID = "APP_STORE_ID_ASSASSIN_HD_PRO";
	public string AssassinHDFreeItunesID = "APP_STORE_ID_ASSASSIN_HD_FREE";
	public string DinoSafariProItunesID = "APP_STORE_ID_DINOSAFARI_PRO";
	public string DinoSafariFreeItunesID = "APP_STORE_ID_DINOSAFARI_FREE";
	public string DinoSafariHDProItunesID = "APP_STORE_ID_DINOSAFARI_HD_PRO";
	public string DinoSafariHDFreeItunesID = "APP_STORE_ID_DINOSAFARI_HD_FREE";
	public string Safari4x4ProItunesID = "APP_STORE_ID_SAFARI4X4_PRO";
	public string Safari4x4nFreeItunesID = "APP_STORE_ID_SAFARI4X4_FREE";
	public string Safari4x4HDProItunesID = "APP_STORE_ID_SAFARI4X4_HD_PRO";
	public string Safari4x4HDFreeItunesID = "APP_STORE_ID_SAFARI4X4_HD_FREE";
	public string IceAgeProItunesID = "APP_STORE_ID_ICEAGE_PRO";
	public string IceAgeFreeItunesID = "APP_STORE_ID_ICEAGE_FREE";
	public string Safari2ProItunesID = "APP_STORE_ID_SAFARI2_PRO";
	public string Safari2FreeItunesID = "APP_STORE_ID_SAFARI2_FREE";
	public string Safari2HDProItunesID = "APP_STORE_ID_SAFARI2_HD_PRO";
	public string Safari2HDFreeItunesID = "APP_STORE_ID_SAFARI2_HD_FREE";
	public string Dino2ProItunesID = "APP_STORE_ID_DINO2_PRO";
	public string Dino2FreeItunesID = "APP_STORE_ID_DINO2_FREE";
	public string TrophyHuntProItunesID = "APP_STORE_ID_TROPHYHUNT_PRO";
	public string TrophyHuntFreeItunesID = "APP_STORE_ID_TROPHYHUNT_FREE";

	// Admob
	public string[] AdmobTestDevices = new string[] {"kTestAdMobDeviceID1"};

	// Audio
	public bool MusicOn;
	/// <summary>
	/// Update fades its volume each frame toward 0.7 when MusicOn is set, or down to zero and then
	/// stops playback.
	/// </summary>
	public AudioSource MusicTheme;
	public AudioSource GunReloadSound;
	public AudioSource ScrollMenuSound;

	/// <summary>
	/// Runs before Start. It raises the background loading priority for the later async scene
	/// loads, turns the stored ints into platform and game flags, picks the review title and store
	/// ID, sets up the Android quality checkboxes, and subscribes the purchase handlers that
	/// OnDisable removes.
	/// </summary>
	public void Awake()
	{
		Application.backgroundLoadingPriority = ThreadPriority.High;

		// check prefs
		PrefAmount = PlayerPrefs.GetInt("KindleVersion");
		// Every block like this maps one stored int to one flag. PlayerPrefs.GetInt returns 0 for
		// a missing key, so only an explicit stored 1 turns a flag on.
		if(PrefAmount == 1)
			KindleVersion = true;
		else
			KindleVersion = false;
		PrefAmount = PlayerPrefs.GetInt("AmazonVersion");
		if(PrefAmount == 1)
			AmazonVersion = true;
		else
			AmazonVersion = false;
		PrefAmount = PlayerPrefs.GetInt("IpadVersion");
		if(PrefAmount == 1)
			IpadVersion = true;
		else
			IpadVersion = false;
		PrefAmount = PlayerPrefs.GetInt("IphoneVersion");
		if(PrefAmount == 1)
			IphoneVersion = true;
		else
			IphoneVersion = false;
		PrefAmount = PlayerPrefs.GetInt("UniversalVersion");
		if(PrefAmount == 1)
			UniversalVersion = true;
		else
			UniversalVersion = false;
		PrefAmount = PlayerPrefs.GetInt("FreeVersion");
		if(PrefAmount == 1)
			FreeVersion = true;
		else
			FreeVersion = false;
		PrefAmount = PlayerPrefs.GetInt("PCVersion");
		if(PrefAmount == 1)
			PCVersion = true;
		else
			PCVersion = false;
		PrefAmount = PlayerPrefs.GetInt("MacVersion");
		if(PrefAmount == 1)
			MacVersion = true;
		else
			MacVersion = false;
		PrefAmount = PlayerPrefs.GetInt("AndroidVersion");
		if(PrefAmount == 1)
			AndroidVersion = true;
		else
			AndroidVersion = false;
		PrefAmount = PlayerPrefs.GetInt("BlackBerryVersion");
		if(PrefAmount == 1)
			BlackBerryVersion = true;
		else
			BlackBerryVersion = false;
		PrefAmount = PlayerPrefs.GetInt("AndroidLowVersion");
		if(PrefAmount == 1)
			AndroidLowVersion = true;
		else
			AndroidLowVersion = false;
		PrefAmount = PlayerPrefs.GetInt("AndroidMedVersion");
		if(PrefAmount == 1)
			AndroidMedVersion = true;
		else
			AndroidMedVersion = false;
		PrefAmount = PlayerPrefs.GetInt("Win8Version");
		if(PrefAmount == 1)
			Win8Version = true;
		else
			Win8Version = false;
		PrefAmount = PlayerPrefs.GetInt("WP8Version");
		if(PrefAmount == 1)
			WP8Version = true;
		else
			WP8Version = false;
		PrefAmount = PlayerPrefs.GetInt("AssassinGame");
		if(PrefAmount == 1)
			AssassinGame = true;
		else
			AssassinGame = false;
		PrefAmount = PlayerPrefs.GetInt("IceAgeGame");
		if(PrefAmount == 1)
			IceAgeGame = true;
		else
			IceAgeGame = false;
		PrefAmount = PlayerPrefs.GetInt("Safari2Game");
		if(PrefAmount == 1)
			Safari2Game = true;
		else
			Safari2Game = false;
		PrefAmount = PlayerPrefs.GetInt("Dino2Game");
		if(PrefAmount == 1)
			Dino2Game = true;
		else
			Dino2Game = false;
		PrefAmount = PlayerPrefs.GetInt("TrophyHuntGame");
		if(PrefAmount == 1)
			TrophyHuntGame = true;
		else
			TrophyHuntGame = false;
		PrefAmount = PlayerPrefs.GetInt("DinoSafariGame");
		if(PrefAmount == 1)
			DinoSafariGame = true;
		else
			DinoSafariGame = false;
		PrefAmount = PlayerPrefs.GetInt("Safari4x4Game");
		if(PrefAmount == 1)
			Safari4x4Game = true;
		else
			Safari4x4Game = false;
		// Rate Me
		if(IceAgeGame)
			RateMeNamesString = "Ice Age Hunter.";
		// Each later test overrides the earlier ones, so if several game flags were set, the last
		// matching one, Safari2Game, would supply the name.
		if(Dino2Game)
			RateMeNamesString = "Dino Safari 2.";
		if(TrophyHuntGame)
			RateMeNamesString = "Trophy Hunt.";
		if(AssassinGame)
			RateMeNamesString = "Dinosaur Assassin.";
		if(DinoSafariGame)
			RateMeNamesString = "Dinosaur Safari.";
		if(Safari4x4Game)
			RateMeNamesString = "4x4 Safari.";
		if(Safari2Game)
			RateMeNamesString = "4x4 Safari 2.";
		// iPhone and iPad builds choose among four store IDs per game, split by FreeVersion. The
		// iPad block runs second, so it wins if both device flags are set. For example,
		// IpadVersion with FreeVersion and AssassinGame ends with AssassinHDFreeItunesID.
		if(IphoneVersion)
		{
			if(FreeVersion)
			{
				if(AssassinGame)
					RateMeItunesID = AssassinFreeItunesID;
				if(DinoSafariGame)
					RateMeItunesID = DinoSafariFreeItunesID;
				if(Safari4x4Game)
					RateMeItunesID = Safari4x4nFreeItunesID;
				if(Safari2Game)
					RateMeItunesID = Safari2FreeItunesID;
			}
			else
			{
				if(AssassinGame)
					RateMeItunesID = AssassinProItunesID;
				if(DinoSafariGame)
					RateMeItunesID = DinoSafariProItunesID;
				if(Safari4x4Game)
					RateMeItunesID = Safari4x4ProItunesID;
				if(Safari2Game)
					RateMeItunesID = Safari2ProItunesID;
			}
		}
		if(IpadVersion)
		{
			if(FreeVersion)
			{
				if(AssassinGame)
					RateMeItunesID = AssassinHDFreeItunesID;
				if(DinoSafariGame)
					RateMeItunesID = DinoSafariHDFreeItunesID;
				if(Safari4x4Game)
					RateMeItunesID = Safari4x4HDFreeItunesID;
				if(Safari2Game)
					RateMeItunesID = Safari2HDFreeItunesID;
			}
			else
			{
				if(AssassinGame)
					RateMeItunesID = AssassinHDProItunesID;
				if(DinoSafariGame)
					RateMeItunesID = DinoSafariHDProItunesID;
				if(Safari4x4Game)
					RateMeItunesID = Safari4x4HDProItunesID;
				if(Safari2Game)
					RateMeItunesID = Safari2HDProItunesID;
			}
		}
		// These three games set the ID regardless of device flag, and because they run last they
		// override anything chosen above.
		if(IceAgeGame)
		{
			if(FreeVersion)
				RateMeItunesID = IceAgeFreeItunesID;
			else
				RateMeItunesID = IceAgeProItunesID;
		}
		if(Dino2Game)
		{
			if(FreeVersion)
				RateMeItunesID = Dino2FreeItunesID;
			else
				RateMeItunesID = Dino2ProItunesID;
		}
		if(TrophyHuntGame)
		{
			if(FreeVersion)
				RateMeItunesID = TrophyHuntFreeItunesID;
			else
				RateMeItunesID = TrophyHuntProItunesID;
		}
		// GetInt returns 0 for a missing key, and that value replaces the 1 assigned just before.
		// Only 1, 2 or 3 tick a checkbox; any other value leaves all three checkboxes as they
		// were.
		AndroidQuality = 1;
		AndroidQuality = PlayerPrefs.GetInt("AndroidQuality");
		// NoQualityObj is shown by default. It is swapped for QualityAndroidObj only on Android
		// builds without KindleVersion.
		NoQualityObj.SetActive(true);
		if(!KindleVersion && AndroidVersion)
		{
			NoQualityObj.SetActive(false);
			QualityAndroidObj.SetActive(true);
			// Each branch sets all three checkboxes, so exactly one of them ends up ticked.
			if(AndroidQuality == 3)
			{
				QualityBestCheckbox.Set(true);
				QualityHighCheckbox.Set(false);
				QualityNormCheckbox.Set(false);
			}
			if(AndroidQuality == 2)
			{
				QualityHighCheckbox.Set(true);
				QualityBestCheckbox.Set(false);
				QualityNormCheckbox.Set(false);
			}
			if(AndroidQuality == 1)
			{
				QualityNormCheckbox.Set(true);
				QualityBestCheckbox.Set(false);
				QualityHighCheckbox.Set(false);
			}
		}
		// Any Apple device flag marks the build as iOS and enables the iOS purchase event object.
		if(IpadVersion || IphoneVersion || UniversalVersion)
		{
			IosVersion = true;
			IOSInAppEventObj.SetActive(true);
		}
		// Handlers are added here and removed in OnDisable in matching pairs, so the static plugin
		// events stop reaching this object once it is disabled. Amazon failures share
		// purchaseFailedEvent with Google Play failures.
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
	}
	public void OnApplicationPause()
	{
	}

	public void OnApplicationQuit()
	{
	}

	public void playerAuthenticated()
	{
	}
	public void playerFailedToAuthenticate(string error)
	{
	}

	/// <summary>
	/// KindleVersion builds never touch the AdMob plugin. Other builds pass true to hideBanner.
	/// </summary>
	public void HideAds()
	{
		if(!KindleVersion)
			AdMobAndroid.hideBanner(true);
	}

	/// <summary>
	/// Creates a 320x50 banner at the top centre and passes false to hideBanner. This happens only
	/// for free builds without KindleVersion where ads have not been removed. Each call creates the
	/// banner again.
	/// </summary>
	public void ShowAds()
	{
		if(!KindleVersion)
		{
			if(!AdRemove && FreeVersion)
			{
				AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.TopCenter);
				AdMobAndroid.hideBanner(false);
			}
		}
	}
	/// <summary>
	/// Same as ShowAds, except the banner is placed at the bottom centre.
	/// </summary>
	public void ShowAdsBottom()
	{
		if(!KindleVersion)
		{
			if(!AdRemove && FreeVersion)
			{
				AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
				AdMobAndroid.hideBanner(false);
			}
		}
	}
	public void reportScoreFailed(string error)
	{
	}
	public void reportScoreFinished(string error)
	{
	}
	/// <summary>
	/// Switches off the whole fade overlay, whichever fade is in progress.
	/// </summary>
	public void FadeKill()
	{
		FadeGUIObj.SetActive(false);
	}
	/// <summary>
	/// Restarts the fade-in tween from its first frame and shows its object, while hiding the menu
	/// fade. Almost every screen change calls this, so each transition starts with the same fade.
	/// </summary>
	public void FadeInSetup()
	{
		FadeInTweenColor.Reset();
		FadeInTweenColor.enabled = true;
		FadeInObj.SetActive(true);
		FadeInMenuObj.SetActive(false);
		FadeGUIObj.SetActive(true);
	}
	/// <summary>
	/// Same as FadeInSetup, but for the game fade object and its tween.
	/// </summary>
	public void FadeGameInSetup()
	{
		FadeGameInTweenColor.Reset();
		FadeGameInTweenColor.enabled = true;
		FadeGameInObj.SetActive(true);
		FadeInMenuObj.SetActive(false);
		FadeGUIObj.SetActive(true);
	}
	/// <summary>
	/// Hides the fade-in object and the overlay root, undoing FadeInSetup. FadeGameInEnd does the
	/// same for FadeGameInSetup.
	/// </summary>
	public void FadeInEnd()
	{
		FadeInObj.SetActive(false);
		FadeGUIObj.SetActive(false);
	}
	public void FadeGameInEnd()
	{
		FadeGameInObj.SetActive(false);
		FadeGUIObj.SetActive(false);
	}
	/// <summary>
	/// Starts the menu fade tween. FadeOutEndMenu then hides the overlay and asks the game object
	/// to return to the menu through GameToMenu; the message is ignored if no receiver has that
	/// method.
	/// </summary>
	public void FadeOutMenuSetup()
	{
		FadeInMenuTweenColor.Reset();
		FadeInMenuTweenColor.enabled = true;
		FadeInMenuObj.SetActive(true);
		FadeGUIObj.SetActive(true);
	}
	public void FadeOutEndMenu()
	{
		FadeGUIObj.SetActive(false);
		OurGameScriptObj.SendMessage("GameToMenu", SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Loads saved progress and settings into fields and widgets. It runs the one-time item
	/// migration for the current game, rebuilds ShopSQBought from PlayerPrefs, and derives
	/// AdRemove, music, sensitivity, gyro and invert-Y state, clamping SungaAmount at zero. It ends
	/// by writing HavePlayedBefore as 5 and saving. Start calls it before MenuInit.
	/// </summary>
	public void Prefs()
	{
		// update new version
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
			ShopSQBought[iLoop] = false;
		// The three migrations below remap old item slot numbers to new ones. Each is gated on
		// UpdateNewNo being below 1 and writes 1 when it finishes, so it runs once per install.
		UpdateNewNo = PlayerPrefs.GetInt("UpdateNewNo");
		if(Safari4x4Game && UpdateNewNo < 1)
		{
			// new item
			// every old item is read before any new one is written, so a new key is not read as an old one
			for (iLoop = 2; iLoop < 14; iLoop++)
				ShopSQBoughtData[iLoop] = PlayerPrefs.GetInt("ShopSQBought" + iLoop.ToString("f0"));
			// Example: an install that owned old item 2 (stored value 1 or more) gets the key
			// ShopSQBought3 set to 2. Targets such as 3, 5 and 8 lie inside the read range of 2 to
			// 13, which is why all reads happen before any write.
			if(ShopSQBoughtData[2] >= 1)
			{
				ShopSQBought[3] = true;
				PlayerPrefs.SetInt("ShopSQBought3", 2);
			}
			if(ShopSQBoughtData[3] >= 1)
			{
				ShopSQBought[5] = true;
				PlayerPrefs.SetInt("ShopSQBought5", 2);
			}
			if(ShopSQBoughtData[4] >= 1)
			{
				ShopSQBought[8] = true;
				PlayerPrefs.SetInt("ShopSQBought8", 2);
			}
			if(ShopSQBoughtData[5] >= 1)
			{
				ShopSQBought[9] = true;
				PlayerPrefs.SetInt("ShopSQBought9", 2);
			}
			if(ShopSQBoughtData[6] >= 1)
			{
				ShopSQBought[10] = true;
				PlayerPrefs.SetInt("ShopSQBought10", 2);
			}
			if(ShopSQBoughtData[7] >= 1)
			{
				ShopSQBought[12] = true;
				PlayerPrefs.SetInt("ShopSQBought12", 2);
			}
			if(ShopSQBoughtData[8] >= 1)
			{
				ShopSQBought[20] = true;
				PlayerPrefs.SetInt("ShopSQBought20", 2);
			}
			if(ShopSQBoughtData[9] >= 1)
			{
				ShopSQBought[23] = true;
				PlayerPrefs.SetInt("ShopSQBought23", 2);
			}
			if(ShopSQBoughtData[10] >= 1)
			{
				ShopSQBought[25] = true;
				PlayerPrefs.SetInt("ShopSQBought25", 2);
			}
			if(ShopSQBoughtData[11] >= 1)
			{
				ShopSQBought[29] = true;
				PlayerPrefs.SetInt("ShopSQBought29", 2);
			}
			if(ShopSQBoughtData[12] >= 1)
			{
				ShopSQBought[27] = true;
				PlayerPrefs.SetInt("ShopSQBought27", 2);
			}
			if(ShopSQBoughtData[13] >= 1)
			{
				ShopSQBought[32] = true;
				PlayerPrefs.SetInt("ShopSQBought32", 2);
			}
			PlayerPrefs.SetInt("UpdateNewNo" , 1);
		}
		// update new version
		if(Safari2Game && UpdateNewNo < 1)
		{
			// new item
			// every old item is read before any new one is written, so a new key is not read as an old one
			for (iLoop = 2; iLoop < 14; iLoop++)
				ShopSQBoughtData[iLoop] = PlayerPrefs.GetInt("ShopSQBought" + iLoop.ToString("f0"));
			// Same scheme as above with a different target table. Here old item 5 moves to slot
			// 21, and old item 13 is read but not remapped.
			if(ShopSQBoughtData[2] >= 1)
			{
				ShopSQBought[3] = true;
				PlayerPrefs.SetInt("ShopSQBought3", 2);
			}
			if(ShopSQBoughtData[3] >= 1)
			{
				ShopSQBought[5] = true;
				PlayerPrefs.SetInt("ShopSQBought5", 2);
			}
			if(ShopSQBoughtData[4] >= 1)
			{
				ShopSQBought[8] = true;
				PlayerPrefs.SetInt("ShopSQBought8", 2);
			}
			if(ShopSQBoughtData[5] >= 1)
			{
				ShopSQBought[21] = true;
				PlayerPrefs.SetInt("ShopSQBought21", 2);
			}
			if(ShopSQBoughtData[6] >= 1)
			{
				ShopSQBought[9] = true;
				PlayerPrefs.SetInt("ShopSQBought9", 2);
			}
			if(ShopSQBoughtData[7] >= 1)
			{
				ShopSQBought[10] = true;
				PlayerPrefs.SetInt("ShopSQBought10", 2);
			}
			if(ShopSQBoughtData[8] >= 1)
			{
				ShopSQBought[12] = true;
				PlayerPrefs.SetInt("ShopSQBought12", 2);
			}
			if(ShopSQBoughtData[9] >= 1)
			{
				ShopSQBought[20] = true;
				PlayerPrefs.SetInt("ShopSQBought20", 2);
			}
			if(ShopSQBoughtData[10] >= 1)
			{
				ShopSQBought[23] = true;
				PlayerPrefs.SetInt("ShopSQBought23", 2);
			}
			if(ShopSQBoughtData[11] >= 1)
			{
				ShopSQBought[25] = true;
				PlayerPrefs.SetInt("ShopSQBought25", 2);
			}
			if(ShopSQBoughtData[12] >= 1)
			{
				ShopSQBought[29] = true;
				PlayerPrefs.SetInt("ShopSQBought29", 2);
			}
			PlayerPrefs.SetInt("UpdateNewNo" , 1);
		}
		// update new version
		if(DinoSafariGame && UpdateNewNo < 1)
		{
			// new item
			ShopSQBoughtData[2] = 0;
			// Reads and writes are interleaved here. That causes no mix-up, because the reads
			// cover old slots 2 to 10 and every write targets a slot above 10; for example, old
			// slot 2 moves to new slot 11.
			ShopSQBoughtData[2] = PlayerPrefs.GetInt("ShopSQBought2");
			if(ShopSQBoughtData[2] >= 1)
			{
				ShopSQBought[11] = true;
				PlayerPrefs.SetInt("ShopSQBought11", 2);
			}
			ShopSQBoughtData[3] = 0;
			ShopSQBoughtData[3] = PlayerPrefs.GetInt("ShopSQBought3");
			if(ShopSQBoughtData[3] >= 1)
			{
				ShopSQBought[13] = true;
				PlayerPrefs.SetInt("ShopSQBought13", 2);
			}
			ShopSQBoughtData[4] = 0;
			ShopSQBoughtData[4] = PlayerPrefs.GetInt("ShopSQBought4");
			if(ShopSQBoughtData[4] >= 1)
			{
				ShopSQBought[24] = true;
				PlayerPrefs.SetInt("ShopSQBought24", 2);
			}
			ShopSQBoughtData[5] = 0;
			ShopSQBoughtData[5] = PlayerPrefs.GetInt("ShopSQBought5");
			if(ShopSQBoughtData[5] >= 1)
			{
				ShopSQBought[18] = true;
				PlayerPrefs.SetInt("ShopSQBought18", 2);
			}
			ShopSQBoughtData[6] = 0;
			ShopSQBoughtData[6] = PlayerPrefs.GetInt("ShopSQBought6");
			if(ShopSQBoughtData[6] >= 1)
			{
				ShopSQBought[30] = true;
				PlayerPrefs.SetInt("ShopSQBought30", 2);
			}
			ShopSQBoughtData[7] = 0;
			ShopSQBoughtData[7] = PlayerPrefs.GetInt("ShopSQBought7");
			if(ShopSQBoughtData[7] >= 1)
			{
				ShopSQBought[14] = true;
				PlayerPrefs.SetInt("ShopSQBought14", 2);
			}
			ShopSQBoughtData[8] = 0;
			ShopSQBoughtData[8] = PlayerPrefs.GetInt("ShopSQBought8");
			if(ShopSQBoughtData[8] >= 1)
			{
				ShopSQBought[31] = true;
				PlayerPrefs.SetInt("ShopSQBought31", 2);
			}
			ShopSQBoughtData[9] = 0;
			ShopSQBoughtData[9] = PlayerPrefs.GetInt("ShopSQBought9");
			if(ShopSQBoughtData[9] >= 1)
			{
				ShopSQBought[33] = true;
				PlayerPrefs.SetInt("ShopSQBought33", 2);
			}
			ShopSQBoughtData[10] = 0;
			ShopSQBoughtData[10] = PlayerPrefs.GetInt("ShopSQBought10");
			if(ShopSQBoughtData[10] >= 1)
			{
				ShopSQBought[28] = true;
				PlayerPrefs.SetInt("ShopSQBought28", 2);
			}
			PlayerPrefs.SetInt("UpdateNewNo" , 1);
		}
		// The flags set during migration exist only in memory. Clearing them here leaves the saved
		// keys as the single source, and the loop below rebuilds ownership from those keys.
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
			ShopSQBought[iLoop] = false;

		PrefAmount = 0;
		PrefAmount = PlayerPrefs.GetInt("HasRated");
		if(PrefAmount == 1)
			HasRated = true;
		else
			HasRated = false;

		RateMePlayCount = PlayerPrefs.GetInt("RateMePlayCount");
		// The loop starts at 1, so slot 0 is never loaded here. ShopInit forces slots 0 and 1 to
		// owned, and MenuInit marks every zero-cost slot owned.
		for (iLoop = 1; iLoop < ShopMaxItems; iLoop++)
			{
			ShopSQBoughtData[iLoop] = 0;
			// Builds the key ShopSQBought followed by the index, for example ShopSQBought12 for
			// index 12. Saving uses the same key format.
			TmpString = "ShopSQBought"; TmpString += iLoop.ToString("f0"); TmpString += "";
			ShopSQBoughtData[iLoop] = PlayerPrefs.GetInt(TmpString);
			if(ShopSQBoughtData[iLoop] >= 1)
				ShopSQBought[iLoop] = true;
			}
		AdRemove = false;
		HavePlayedBefore = PlayerPrefs.GetInt("HavePlayedBefore");
		PrefAmount = 0;
		PrefAmount = PlayerPrefs.GetInt("HaveBoughtSungas");
		// BoughtAndroidAmazon stores 5 after a pack purchase, which passes this test. Paid builds
		// get AdRemove regardless.
		if(PrefAmount > 2)
			AdRemove = true; // Sunga code = 5
		if(!FreeVersion)
			AdRemove = true;
		MusicOn = true;
		// For installs that have not yet reached HavePlayedBefore 4, the saved music choice is
		// ignored and music is on.
		if(HavePlayedBefore >= 4)
			TmpLoadValue = PlayerPrefs.GetInt("ControlsMusicOn");
		else
			TmpLoadValue = 1;
		if(TmpLoadValue == 1)
		{
			MusicOn = true;
			MusicCheckbox.Set(true);
		}
		else
		{
			MusicOn = false;
			MusicCheckbox.Set(false);
		}
		if(MusicOn)
		{
			// Music starts at 0.5, and Update raises it by 0.0125 per frame to 0.7, which takes
			// about 16 frames.
			MusicTheme.volume = 0.5f;
			MusicTheme.Play();
		}
		// New installs get the default 0.275. The value in use, default or loaded, is written
		// straight back, so the key exists from the first launch.
		SensitivityNo = 0.275f;
		if(HavePlayedBefore >= 4)
			SensitivityNo = PlayerPrefs.GetFloat("ControlsSlider");
		PlayerPrefs.SetFloat("ControlsSlider", SensitivityNo);
		SensitivitySliderUI.sliderValue = SensitivityNo;
		// Gyro and invert-Y are not gated on HavePlayedBefore. A missing key reads as 0 and leaves
		// both off.
		TmpLoadValue = PlayerPrefs.GetInt("ControlsGyroOn");
		if(TmpLoadValue == 1)
		{
			GyroOn = true;
			GyroCheckbox.isChecked = true;
		}
		else
		{
			GyroOn = false;
			GyroCheckbox.isChecked = false;
		}
		TmpLoadValue = PlayerPrefs.GetInt("ControlsInvertYOn");
		if(TmpLoadValue == 1)
		{
			InvertYOn = true;
			InvertYCheckbox.isChecked = true;
		}
		else
		{
			InvertYOn = false;
			InvertYCheckbox.isChecked = false;
		}
		SungaAmount = 0;
		// A negative stored balance is clamped to 0 in memory only; the stored value is not
		// rewritten here.
		SungaAmount = PlayerPrefs.GetInt("SungaAmount");
		if(SungaAmount < 0)
			SungaAmount = 0;
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");
		// Marks the install as played, so the next Prefs call takes the saved-settings path.
		PlayerPrefs.SetInt("HavePlayedBefore",5);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Removes leftover loading objects found by name, retextures the shared materials for the game
	/// variant and decides whether a gyro is available. It then calls Prefs, FadeInSetup and
	/// MenuInit in that order, so the menu opens with loaded data under a fresh fade.
	/// </summary>
	public void Start()
	{
		OurLoadingScriptObj = GameObject.Find("LoadingMainLoop");
		LoadingViewObj = GameObject.Find("GUI Loading View");
		MenuScene1Obj = GameObject.Find("MenuScene - Part 1");
		MenuScene2Obj = GameObject.Find("MenuScene - Part 2");
		MenuScene3Obj = GameObject.Find("MenuScene - Part 3");
		// Load Screen
		if(OurLoadingScriptObj != null)
		{
			// Deactivated at once so it stops running, then destroyed two seconds later.
			// GameObject.Find only sees active objects, so the reference is null when the loader
			// was absent or already inactive.
			OurLoadingScriptObj.SetActive(false);
			Destroy(OurLoadingScriptObj, 2);
		}
		if(LoadingViewObj != null)
		{
			LoadingViewObj.SetActive(false);
			Destroy(LoadingViewObj, 2);
		}
		// Each variant points the shared grass, spruce and fern materials at its texture set and
		// sets the _Splat2 slot of the island and tutorial materials. DinoSafariGame and
		// Safari4x4Game match none of these blocks, so their materials keep whatever textures they
		// already hold.
		if(AssassinGame)
		{
				  GrassSafariMaterial.mainTexture = GrassTexture;
				  SpruceMaterial.mainTexture = SpruceTexture;
				  SpruceSnowMaterial.mainTexture = SpruceSnowTexture; /// ----- Is A Snow foresst
				  FernMaterial.mainTexture = FernTexture;
				  FernSnowMaterial.mainTexture = FernSnowTexture;
				  TropicalFernMaterial.mainTexture = TropicalFernTexture;
				  IslandDinoMaterial.SetTexture("_Splat2", T_GroundTexture);
				  IslandSafariMaterial.SetTexture("_Splat2", T_SafariGroundTexture);
				  IslandIceAgeMaterial.SetTexture("_Splat2", T_SnowTexture);
				  TutorialMaterial.SetTexture("_Splat2", T_SnowTexture);
		}
		if(IceAgeGame)
		{
				  GrassSafariMaterial.mainTexture = GrassSnowTexture;
				  SpruceMaterial.mainTexture = SpruceSnowTexture;
				  SpruceSnowMaterial.mainTexture = SpruceSnowTexture; /// ----- Is A Snow foresst
				  FernMaterial.mainTexture = FernSnowTexture;
				  FernSnowMaterial.mainTexture = FernSnowTexture;
				  TropicalFernMaterial.mainTexture = TropicalFernSnowTexture;
				  IslandDinoMaterial.SetTexture("_Splat2", T_SnowTexture);
				  IslandSafariMaterial.SetTexture("_Splat2", T_SnowTexture);
				  IslandIceAgeMaterial.SetTexture("_Splat2", T_SnowTexture);
				  TutorialMaterial.SetTexture("_Splat2", T_SnowTexture);
		}
		if(Safari2Game)
		{
				  GrassSafariMaterial.mainTexture = GrassTexture;
				  SpruceMaterial.mainTexture = SpruceTexture;
				  SpruceSnowMaterial.mainTexture = SpruceTexture;
				  FernMaterial.mainTexture = FernTexture;
				  FernSnowMaterial.mainTexture = FernTexture;
				  TropicalFernMaterial.mainTexture = TropicalFernTexture;
				  IslandDinoMaterial.SetTexture("_Splat2", T_SafariGroundTexture);
				  IslandSafariMaterial.SetTexture("_Splat2", T_SafariGroundTexture);
				  IslandIceAgeMaterial.SetTexture("_Splat2", T_SafariGroundTexture);
				  TutorialMaterial.SetTexture("_Splat2", T_SafariGroundTexture);
		}
		if(Dino2Game || TrophyHuntGame)
		{
				  GrassSafariMaterial.mainTexture = GrassDinoTexture;
				  SpruceMaterial.mainTexture = SpruceTexture;
				  SpruceSnowMaterial.mainTexture = SpruceTexture;
				  FernMaterial.mainTexture = FernTexture;
				  FernSnowMaterial.mainTexture = FernTexture;
				  TropicalFernMaterial.mainTexture = TropicalFernTexture;
				  IslandDinoMaterial.SetTexture("_Splat2", T_GroundTexture);
				  IslandSafariMaterial.SetTexture("_Splat2", T_GroundTexture);
				  IslandIceAgeMaterial.SetTexture("_Splat2", T_GroundTexture);
				  TutorialMaterial.SetTexture("_Splat2", T_GroundTexture);
		}
		// Desktop builds report no gyroscope here, whatever the hardware says. MoreClicked
		// re-reads SystemInfo without this override.
		GyroAvailable = SystemInfo.supportsGyroscope;

		if(MacVersion || PCVersion)
			GyroAvailable = false;
		// PingPong makes the hero's aim animation play back and forth instead of stopping at its
		// end.
		MenuHeroAnimation["AimStraight"].wrapMode = WrapMode.PingPong;
		Prefs();
		FadeInSetup ();
		MenuInit();
	}
	/// <summary>
	/// Removes exactly the handlers that Awake added, so no plugin event reaches this object after
	/// it is disabled.
	/// </summary>
	public void OnDisable()
	{
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent;
		AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
	}

	/// <summary>
	/// Stops the Google Play billing service and, outside Amazon builds, tells the player that
	/// nothing was charged.
	/// </summary>
	public void purchaseCancelledEvent(string productId)
	{
		IABAndroid.stopBillingService();
		if(!AmazonVersion)
		EtceteraAndroid.showAlert( "Purchase Cancelled", "Please try again.  You was not charged.", "OK" );
	}

	/// <summary>
	/// Shared by the Google Play and Amazon failure events. On Amazon builds it does nothing.
	/// </summary>
	public void purchaseFailedEvent(string productId)
	{
		if(!AmazonVersion)
		IABAndroid.stopBillingService();
		if(!AmazonVersion)
		EtceteraAndroid.showAlert( "Purchase Failed", "Please try again.  You was not charged.", "OK" );
	}
	/// <summary>
	/// Amazon success path. The receipt is not inspected; the pack credited is the one in
	/// ShopSungaItemNo.
	/// </summary>
	public void purchaseSuccessfulEvent(AmazonReceipt receipt)
	{
		BoughtAndroidAmazon();
	}
	/// <summary>
	/// Google Play success path. It stops billing first, then credits the pack chosen by
	/// ShopSungaItemNo; productId is not checked.
	/// </summary>
	public void purchaseSucceededEvent(string productId)
	{
		IABAndroid.stopBillingService();
		BoughtAndroidAmazon();
	}
	/// <summary>
	/// Initialises Google Play billing with the licence key and asks whether billing is available.
	/// SungaShopItemClicked calls this before showing the confirm dialog, so the service is set up
	/// before purchaseProduct runs.
	/// </summary>
	public void ShopBillingInit()
	{
		IABAndroid.init( "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY" );
		IABAndroid.startCheckBillingAvailableRequest();
	}
	/// <summary>
	/// Credits the pack: it adds SungaShopSungas[ShopSungaItemNo] to SungaAmount and saves the
	/// total; for example, 12 plus a 20-Sunga pack gives 32. It records the purchase so ads stay
	/// removed on later launches, refreshes both labels and closes the confirm dialog. The pack
	/// list is shown again only while the menu is up.
	/// </summary>
	public void BoughtAndroidAmazon()
	{
		SungaAmount = SungaAmount + SungaShopSungas[ShopSungaItemNo];
		PlayerPrefs.SetInt("SungaAmount" , SungaAmount);
		if(!AmazonVersion)
			EtceteraAndroid.showAlert("Purchase Successful", "Thanks for buying " + SungaShopSungas[ShopSungaItemNo].ToString("f0") + " Sungas.", "OK" );
		PlayerPrefs.SetInt("HaveBoughtSungas" , 5); // Sunga code
		AdRemove = true;
		PlayerPrefs.Save();
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");
		for (iLoop = 0; iLoop < 7; iLoop++)
			{
			SungaShopBuyChoiceObj[iLoop].SetActive(false);
			SungaShopBuyCostObj[iLoop].SetActive(false);
			SungaShopCashCostObj[iLoop].SetActive(false);
			}
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		if(MenuScreen)
			SungaShopAllItemsObj.SetActive(true);
	}
	/// <summary>
	/// Brings the menu back after a game. It resets the fade counter, reactivates the three menu
	/// scene parts that MenuToGame hid, counts the play towards the review prompt, shows ads and
	/// reinitialises the menu.
	/// </summary>
	public void MenuRestart()
	{
		MenuGameMenuFadeCount = 0;
		MenuOnce = true;
		MenuScene1Obj.SetActive(true);
		MenuScene2Obj.SetActive(true);
		MenuScene3Obj.SetActive(true);
		RateMePlayCount = RateMePlayCount + 1;
		PlayerPrefs.SetInt("RateMePlayCount" , RateMePlayCount);
		ShowAds();
		MenuInit();
	}
	/// <summary>
	/// Silences the menu's listener and looks up the game's main object by name. The lookup returns
	/// null if that object is not active yet.
	/// </summary>
	public void MenuKillAudio()
	{
		MenuAudioListener.enabled = false;
		OurGameScriptObj = GameObject.Find("MainLoop");
	}
	/// <summary>
	/// Opens the item shop. It switches the audio listener from menu to shop, hides the menu view
	/// and every pack-shop widget, forces slots 0 and 1 to owned, and redraws each item's image,
	/// price and owned state. It also clears SungaShopScene and ContactingStore, so it is also the
	/// way back from the pack shop.
	/// </summary>
	public void ShopInit()
	{
		BlackberryWaiting = false;
		MenuAudioListener.enabled = false;
		ShopAudioListener.enabled = true;

		MenuViewObj.SetActive(false);
		ViewItemsCameraObj.SetActive(true);
		//NGUI Buttons
		SungaShopScene = false;
		ShopSQAllItemsObj.SetActive(true);
		SungaShopAllItemsObj.SetActive(false);
		SungaShopButtonObj.SetActive(true);
		BackButtonDisableObj.SetActive(true);
		// The chooser row only appears while the shop is open for picking an animal.
		if(SliderGame && SliderGamePlay)
			ShopSliderChooseObj.SetActive(true);
		SungaShopDisclosureObj.SetActive(false);
		SungaShopDiscloseAndroidObj.SetActive(false);
		SungaShopDisabledObj.SetActive(false);
		SungaShopDiscloseAmazonObj.SetActive(false);
		SungaShopDisAmazonPaidObj.SetActive(false);
		SungaShopDisAndroiPaidObj.SetActive(false);
		SungaShopDisBlackberryObj.SetActive(false);
		SungaShopFadeObj.SetActive(false);
		SungaShopPleaseWaitObj.SetActive(false);

		ShopSungaObj.SetActive(true);
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopSQBackGroundObj.SetActive(true);
		ShopSQBackButtonObj.SetActive(true);
		ShopBuySungaObj.SetActive(false);
		// NGUI
		ShopItemNo = 0;
		ShopSQBought[0] = true;
		ShopSQBought[1] = true;
		ContactingStore = false;
		for (iLoop = 0; iLoop < 7; iLoop++)
			{
			SungaShopBuyChoiceObj[iLoop].SetActive(false);
			SungaShopBuyCostObj[iLoop].SetActive(false);
			SungaShopCashCostObj[iLoop].SetActive(false);
			}

		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
		{
			if(ShopSQImageObj[iLoop] != null)
			{
				ShopSQImageObj[iLoop].SetActive(false);
				ShopSQDarkImageObj[iLoop].SetActive(false);
				// Example: with SungaAmount 40, an unowned item costing 45 shows its dark image
				// and one costing 30 shows its lit image. An owned item shows lit with its price
				// hidden, whatever it costs.
				if(SungaAmount >= ShopSQSungaCost[iLoop])
					ShopSQImageObj[iLoop].SetActive(true);
				else
					ShopSQDarkImageObj[iLoop].SetActive(true);
				//Turn on prices
				ShopSQSungaPaidLabel[iLoop].text = ShopSQSungaCost[iLoop].ToString("f0");
				//If bought
				if(ShopSQBought[iLoop])
				{
					ShopSQSunga[iLoop].SetActive(false);
					ShopSQSungaCostObj[iLoop].SetActive(false);
					ShopSQImageObj[iLoop].SetActive(true);
					ShopSQDarkImageObj[iLoop].SetActive(false);
				}
			}
		}
		// The menu camera is off while the shop's own camera renders the items.
		MenuCamera.enabled = false;
		MenuCameraObj.SetActive(false);
		ShowAds();
		FadeInSetup();
	}
	/// <summary>
	/// Shows the More screen with ads hidden and without the tutorial button. Unlike MoreClicked,
	/// it leaves the quality and gyro widgets as they are.
	/// </summary>
	public void HelpOn()
	{
		HideAds();
		PlayTutorialObj.SetActive(false);
		FadeInSetup();
		MoreUIObj.SetActive(true);
	}
	/// <summary>
	/// Resets the menu to its idle state. It reloads SungaAmount, restarts the scroll opening,
	/// hides every shop widget, buy widget and play button, rebuilds the active price list and
	/// enables the menu cameras. ScrollMenuUpdate later shows the right play buttons. On the tenth
	/// or later return with no rating yet, it shows the review prompt once.
	/// </summary>
	public void MenuInit()
	{
		MenuAudioListener.enabled = true;
		SungaAmount = 0;
		SungaAmount = PlayerPrefs.GetInt("SungaAmount");
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");
		MenuScreenUpdate = true;
		MenuScreen = true;
		MenuMainReturn = false;

		// ScrollIntoMenu makes the next ScrollMenuUpdate hide the buttons and start waiting for
		// the ScrollOpen animation played here.
		ScrollIntoMenu = true;
		ScrollOpen = false;
		ScrollClose = false;
		ScrollOpenTime = 0;
		ScrollMenuAnimation.Play("ScrollOpen");
		MenuSceneItemsObj.SetActive(true);
		Shop2DUIAllItemsObj.SetActive(true);
		UpgradeButtonObj.SetActive(true);
		MoreButtonObj.SetActive(true);
		MenuAudioListenerObj.SetActive(true);
		ShopAudioListener.enabled = false;
		// Check for PC stop cursor hide
		if(PCVersion || MacVersion)
			Screen.showCursor = true;
		// Reset
		MenuOnce = false;
		eulerAnglesBefore = MenuCamera.transform.localEulerAngles;
		SungaShopAllItemsObj.SetActive(false);
		ShopSQAllItemsObj.SetActive(false);
		ShopSungaObj.SetActive(false);
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		SungaShopDisclosureObj.SetActive(false);
		SungaShopDiscloseAndroidObj.SetActive(false);
		SungaShopDisabledObj.SetActive(false);
		SungaShopDiscloseAmazonObj.SetActive(false);
		SungaShopDisAmazonPaidObj.SetActive(false);
		SungaShopDisAndroiPaidObj.SetActive(false);
		SungaShopDisBlackberryObj.SetActive(false);
		SungaShopFadeObj.SetActive(false);
		SungaShopPleaseWaitObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		SungaShopButtonObj.SetActive(false);
		ShopBuyAmountObj.SetActive(false);
		// Builds the active price list by build type. A price of 0 means the item is free in this
		// build, so it is marked owned and its key is saved as 2 at once.
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
			{
			if(ShopBuyChoiceObj[iLoop] != null)
				ShopBuyChoiceObj[iLoop].SetActive(false);
			if(FreeVersion)
				ShopSQSungaCost[iLoop] = ShopSQSungaFreeCost[iLoop];
			else
				ShopSQSungaCost[iLoop] = ShopSQSungaPaidCost[iLoop];
			if(ShopSQSungaCost[iLoop] == 0)
				{
				ShopSQBought[iLoop] = true;
				TmpString = "ShopSQBought"; TmpString += iLoop.ToString("f0"); TmpString += "";
				PlayerPrefs.SetInt(TmpString, 2);
				PlayerPrefs.Save();
				}
			}
		for (iLoop = 0; iLoop < 7; iLoop++)
			{
			SungaShopBuyChoiceObj[iLoop].SetActive(false);
			SungaShopBuyCostObj[iLoop].SetActive(false);
			SungaShopCashCostObj[iLoop].SetActive(false);
			}
		SliderGamePlay = false;
		ShopSliderChooseObj.SetActive(false);
		MenuSceneItemsObj.SetActive(true);
		MenuViewObj.SetActive(true);
		MoreUIObj.SetActive(false);
		AndroidPlayButtonObj.SetActive(false);
		IosPlayButtonObj.SetActive(false);
		MenuAwardsButtonObj.SetActive(false);
		MenuLeaderButtonObj.SetActive(false);
		DesktopPlayButtonObj.SetActive(false);
		DesktopQuitButtonObj.SetActive(false);
		LoadingBurnObj.SetActive(false);
		LoadingWordObj.SetActive(false);
		ShopSQBackGroundObj.SetActive(false);
		ShopSQBackButtonObj.SetActive(false);

		MenuCamera.enabled = true;
		MenuCameraObj.SetActive(true);
		Shop2DUICameraObj.SetActive(true);
		Shop2DUICamera.enabled = true;
		// Check if rating time
		if(RateMePlayCount > 9)
		{
			if(!HasRated)
			{
				// HasRated is set and saved before the prompt appears, so the prompt shows only
				// once, however it is answered. The last argument to askForReviewNow differs only
				// for KindleVersion and AmazonVersion builds.
				HasRated = true;
				PlayerPrefs.SetInt("HasRated" , 1);
				if(KindleVersion || AmazonVersion)
					EtceteraAndroid.askForReviewNow( "Enjoying " + RateMeNamesString, "If so, please rate 5 Stars on the App Store so we can keep the free updates coming.", true ); // Amazon
				else
					EtceteraAndroid.askForReviewNow( "Enjoying " + RateMeNamesString, "If so, please rate 5 Stars on the App Store so we can keep the free updates coming.", false );
			}
		}
	}
	/// <summary>
	/// Handles the answer to the review prompt. Yes opens the store page for RateMeItunesID. Any
	/// other button resets the play count, so the count toward the next prompt starts again.
	/// </summary>
	public void alertButtonClicked(string text)
	{
		if(text == "Yes")
			{
			HasRated = true;
			PlayerPrefs.SetInt("HasRated" , 1);
			RateMeTextString = "itms-apps://itunes.apple.com/app/id" + RateMeItunesID;
			Application.OpenURL(RateMeTextString);
			}
		else
			{
			RateMePlayCount = 0;
			PlayerPrefs.SetInt("RateMePlayCount" , RateMePlayCount);
			}
	}
	/// <summary>
	/// Saves the checkbox state. Turning music on restarts the theme at volume 0, so Update fades
	/// it in over about 56 frames to 0.7. Turning it off leaves Update to fade it down and stop it.
	/// </summary>
	public void MusicClicked()
	{
		if(MusicCheckbox.isChecked)
		{
			MusicOn = true;
			PlayerPrefs.SetInt("ControlsMusicOn" , 1);
		}
		else
		{
			MusicOn = false;
			PlayerPrefs.SetInt("ControlsMusicOn" , 0);
		}
		PlayerPrefs.Save();
		if(MusicOn)
		{
			MusicTheme.volume = 0;
			MusicTheme.Play();
		}
	}
	/// <summary>
	/// Keeps sensitivity at 0.05 or above and pushes the clamped value back to the slider. The
	/// value is saved only when MoreClosed runs.
	/// </summary>
	public void OnSliderChange()
	{
			SensitivityNo = SensitivitySliderUI.sliderValue;
		if(SensitivityNo < 0.05f)
		{
			SensitivityNo = 0.05f;
			SensitivitySliderUI.sliderValue = 0.05f;
		}
	}
	/// <summary>
	/// Mirrors the checkbox into GyroOn and saves it at once. InvertYClicked does the same for
	/// invert-Y.
	/// </summary>
	public void GyroClicked()
	{
		if(GyroCheckbox.isChecked)
		{
			GyroOn = true;
			PlayerPrefs.SetInt("ControlsGyroOn" , 1);
		}
		else
		{
			GyroOn = false;
			PlayerPrefs.SetInt("ControlsGyroOn" , 0);
		}
		PlayerPrefs.Save();
	}
	public void InvertYClicked()
	{
		if(InvertYCheckbox.isChecked)
		{
			InvertYOn = true;
			PlayerPrefs.SetInt("ControlsInvertYOn" , 1);
		}
		else
		{
			InvertYOn = false;
			PlayerPrefs.SetInt("ControlsInvertYOn" , 0);
		}
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Ignored while the store is being contacted. From the pack shop it stops billing and returns
	/// to the item shop; from the item shop it returns to the menu.
	/// </summary>
	public void ClickedBackButton()
	{
		if(ContactingStore)
			return;
		if(SungaShopScene)
		{
			IABAndroid.stopBillingService();
			ShopInit ();
		}
		else
		{
			ShopSQAllItemsObj.SetActive(false);
			FadeInSetup();
			MenuInit();
		}
	}
	/// <summary>
	/// Acts on ShopItemNo. In chooser mode an owned item is saved as ChosenAnimal and play starts.
	/// Otherwise, an unowned item the player can afford opens the confirm dialog with its price.
	/// Outside chooser mode, an item that is unaffordable or already owned does nothing.
	/// </summary>
	public void ShopItemClicked()
	{
		if(SliderGame && SliderGamePlay && ShopSQBought[ShopItemNo])
		{
			PlayerPrefs.SetInt("ChosenAnimal", ShopItemNo);
			PlayerPrefs.Save();
			// ChosenAnimal stores the item's slot number.
			AnimalChosen();
		}
		else if (!ShopSQBought[ShopItemNo] && SungaAmount >= ShopSQSungaCost[ShopItemNo])
		{
			ViewItemsCameraObj.SetActive(false);
			if(ShopBuyChoiceObj[ShopItemNo] != null)
				ShopBuyChoiceObj[ShopItemNo].SetActive(true);
			ShopBuyAmountObj.SetActive(true);
			ShopBuyAmountLabel.text = ShopSQSungaCost[ShopItemNo].ToString("f0");
			ShopConfirmObj.SetActive(true);
			ShopBuyYesObj.SetActive(true);
			ShopNoYesObj.SetActive(true);
			ShopBuySungaObj.SetActive(true);
			ShopSQAllItemsObj.SetActive(true);
		}
	}
	/// <summary>
	/// Confirms a purchase. In the pack shop it starts a real-money order for pack ShopSungaItemNo:
	/// Amazon builds request item data for the current game's seven product IDs, chosen by
	/// KindleVersion and FreeVersion, then request the chosen one; other builds call
	/// purchaseProduct. Credit arrives later in the purchase callbacks. In the item shop it spends
	/// Sungas at once and relies on ShopItemClicked having checked the price.
	/// </summary>
	public void ClickedBuyYesButton() // Sunga
	{
		if(SungaShopScene)
		{
			if(ContactingStore)
				return;
			if(AmazonVersion)
			{
				// Safari2
				if(Safari2Game)
				{
					// Each game block has the same shape: four ID families split by KindleVersion
					// and FreeVersion, with pack index 0 to 6 taking the entries in order from
					// handful to shed.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemSafari2k = new string[] {"am.safari2.handful.10.sungas", "am.safari2.satchel.20.sungas", "am.safari2.backpack.45.sungas", "am.safari2.chest.100.sungas", "am.safari2.cart.300.sungas", "am.safari2.wagon.1000.sungas", "am.safari2.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemSafari2k);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemSafari2kpro = new string[] {"am.safari2.pro.handful.10.sungas", "am.safari2.pro.satchel.20.sungas", "am.safari2.pro.backpack.45.sungas", "am.safari2.pro.chest.100.sungas", "am.safari2.pro.cart.300.sungas", "am.safari2.pro.wagon.1000.sungas", "am.safari2.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemSafari2kpro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.safari2.pro.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemSafari2 = new string[] {"safari2.handful.10.sungas", "safari2.satchel.20.sungas", "safari2.backpack.45.sungas", "safari2.chest.100.sungas", "safari2.cart.300.sungas", "safari2.wagon.1000.sungas", "safari2.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemSafari2);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "safari2.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "safari2.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "safari2.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "safari2.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "safari2.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "safari2.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "safari2.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemSafari2_pro = new string[] {"safari2.pro.handful.10.sungas", "safari2.pro.satchel.20.sungas", "safari2.pro.backpack.45.sungas", "safari2.pro.chest.100.sungas", "safari2.pro.cart.300.sungas", "safari2.pro.wagon.1000.sungas", "safari2.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemSafari2_pro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "safari2.pro.shed.3000.sungas" );
						}
					}
				}
				// TrophyHuntGame
				if(TrophyHuntGame)
				{
					// TrophyHuntGame follows the same pattern with its own four ID families.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemTopk = new string[] {"am.trophy.handful.10.sungas", "am.trophy.satchel.20.sungas", "am.trophy.backpack.45.sungas", "am.trophy.chest.100.sungas", "am.trophy.cart.300.sungas", "am.trophy.wagon.1000.sungas", "am.trophy.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemTopk);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemTopkpro = new string[] {"am.trophypro.handful.10.sungas", "am.trophy.pro.satchel.20.sungas", "am.trophy.pro.backpack.45.sungas", "am.trophy.pro.chest.100.sungas", "am.trophy.pro.cart.300.sungas", "am.trophy.pro.wagon.1000.sungas", "am.trophy.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemTopkpro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.trophy.pro.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemTop = new string[] {"trophy.handful.10.sungas", "trophy.satchel.20.sungas", "trophy.backpack.45.sungas", "trophy.chest.100.sungas", "trophy.cart.300.sungas", "trophy.wagon.1000.sungas", "trophy.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemTop);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "trophy.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "trophy.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "trophy.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "trophy.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "trophy.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "trophy.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "trophy.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemTop_Pro = new string[] {"trophy.pro.handful.10.sungas", "trophy.pro.satchel.20.sungas", "trophy.pro.backpack.45.sungas", "trophy.pro.chest.100.sungas", "trophy.pro.cart.300.sungas", "trophy.pro.wagon.1000.sungas", "trophy.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemTop_Pro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "trophy.pro.shed.3000.sungas" );
						}
					}
				}
				// IceAgeGame
				if(IceAgeGame)
				{
					// IceAgeGame follows the same pattern with its own four ID families.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemIcek = new string[] {"am.icesafari.handful.10.sungas", "am.icesafari.satchel.20.sungas", "am.icesafari.backpack.45.sungas", "am.icesafari.chest.100.sungas", "am.icesafari.cart.300.sungas", "am.icesafari.wagon.1000.sungas", "am.icesafari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemIcek);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemIcekpro = new string[] {"am.icesafari.pro.handful.10.sungas", "am.icesafari.pro.satchel.20.sungas", "am.icesafari.pro.backpack.45.sungas", "am.icesafari.pro.chest.100.sungas", "am.icesafari.pro.cart.300.sungas", "am.icesafari.pro.wagon.1000.sungas", "am.icesafari.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemIcekpro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.icesafari.pro.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemIce = new string[] {"icesafari.handful.10.sungas", "icesafari.satchel.20.sungas", "icesafari.backpack.45.sungas", "icesafari.chest.100.sungas", "icesafari.cart.300.sungas", "icesafari.wagon.1000.sungas", "icesafari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemIce);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "icesafari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "icesafari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "icesafari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "icesafari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "icesafari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "icesafari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "icesafari.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemIce_pro = new string[] {"icesafari.pro.handful.10.sungas", "icesafari.pro.satchel.20.sungas", "icesafari.pro.backpack.45.sungas", "icesafari.pro.chest.100.sungas", "icesafari.pro.cart.300.sungas", "icesafari.pro.wagon.1000.sungas", "icesafari.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemIce_pro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "icesafari.pro.shed.3000.sungas" );
						}
					}
				}
				// Dino2Game
				if(Dino2Game)
				{
					// Dino2Game follows the same pattern with its own four ID families.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemDino2k = new string[] {"am.dino2safari.handful.10.sungas", "am.dino2safari.satchel.20.sungas", "am.dino2safari.backpack.45.sungas", "am.dino2safari.chest.100.sungas", "am.dino2safari.cart.300.sungas", "am.dino2safari.wagon.1000.sungas", "am.dino2safari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDino2k);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemDino2kpro = new string[] {"am.dino2safari.pro.handful.10.sungas", "am.dino2safari.pro.satchel.20.sungas", "am.dino2safari.pro.backpack.45.sungas", "am.dino2safari.pro.chest.100.sungas", "am.dino2safari.pro.cart.300.sungas", "am.dino2safari.pro.wagon.1000.sungas", "am.dino2safari.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDino2kpro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.dino2safari.pro.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemDino2 = new string[] {"dino2safari.handful.10.sungas", "dino2safari.satchel.20.sungas", "dino2safari.backpack.45.sungas", "dino2safari.chest.100.sungas", "dino2safari.cart.300.sungas", "dino2safari.wagon.1000.sungas", "dino2safari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDino2);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemDino2_pro = new string[] {"dino2safari.pro.handful.10.sungas", "dino2safari.pro.satchel.20.sungas", "dino2safari.pro.backpack.45.sungas", "dino2safari.pro.chest.100.sungas", "dino2safari.pro.cart.300.sungas", "dino2safari.pro.wagon.1000.sungas", "dino2safari.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDino2_pro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "dino2safari.pro.shed.3000.sungas" );
						}
					}
				}
				// DinoSafariGame
				if(DinoSafariGame)
				{
					// DinoSafariGame follows the same pattern with its own four ID families.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemDinok = new string[] {"am.dinosafari.handful.10.sungas", "am.dinosafari.satchel.20.sungas", "am.dinosafari.backpack.45.sungas", "am.dinosafari.chest.100.sungas", "am.dinosafari.cart.300.sungas", "am.dinosafari.wagon.1000.sungas", "am.dinosafari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDinok);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemDinokpro = new string[] {"am.dinosafari.pro.handful.10.sungas", "am.dinosafari.pro.satchel.20.sungas", "am.dinosafari.pro.backpack.45.sungas", "am.dinosafari.pro.chest.100.sungas", "am.dinosafari.pro.cart.300.sungas", "am.dinosafari.pro.wagon.1000.sungas", "am.dinosafari.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDinokpro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.dinosafari.pro.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemDino = new string[] {"dinosafari.handful.10.sungas", "dinosafari.satchel.20.sungas", "dinosafari.backpack.45.sungas", "dinosafari.chest.100.sungas", "dinosafari.cart.300.sungas", "dinosafari.wagon.1000.sungas", "dinosafari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDino);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemDino_pro = new string[] {"dinosafari.pro.handful.10.sungas", "dinosafari.pro.satchel.20.sungas", "dinosafari.pro.backpack.45.sungas", "dinosafari.pro.chest.100.sungas", "dinosafari.pro.cart.300.sungas", "dinosafari.pro.wagon.1000.sungas", "dinosafari.pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemDino_pro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "dinosafari.pro.shed.3000.sungas" );
						}
					}
				}
				// AssassinGame
				if(AssassinGame)
				{
					// For AssassinGame the KindleVersion IDs carry no game prefix and the other
					// IDs do, the reverse of the other games.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemk = new string[] {"handful.10.sungas", "satchel.20.sungas", "backpack.45.sungas", "chest.100.sungas", "cart.300.sungas", "wagon.1000.sungas", "shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemk);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItemkpro = new string[] {"pro.handful.10.sungas", "pro.satchel.20.sungas", "pro.backpack.45.sungas", "pro.chest.100.sungas", "pro.cart.300.sungas", "pro.wagon.1000.sungas", "pro.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemkpro);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "pro.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "pro.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "pro.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "pro.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "pro.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "pro.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "pro.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItem = new string[] {"am.dinoass.free.handful.10.sungas", "am.dinoass.free.satchel.20.sungas", "am.dinoass.free.backpack.45.sungas", "am.dinoass.free.chest.100.sungas", "am.dinoass.free.cart.300.sungas", "am.dinoass.free.wagon.1000.sungas", "am.dinoass.free.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItem);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.free.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItem2 = new string[] {"am.dinoass.handful.10.sungas", "am.dinoass.satchel.20.sungas", "am.dinoass.backpack.45.sungas", "am.dinoass.chest.100.sungas", "am.dinoass.cart.300.sungas", "am.dinoass.wagon.1000.sungas", "am.dinoass.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItem2);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.dinoass.shed.3000.sungas" );
						}
					}
				}

				// Safari4x4Game
				if(Safari4x4Game)
				{
					// For Safari4x4Game both KindleVersion families include a kindle segment in
					// their IDs.
					if(KindleVersion)
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItem4x4 = new string[] {"am.kindle.safarifree.handful.10.sungas", "am.kindle.safarifree.satchel.20.sungas", "am.kindle.safarifree.backpack.45.sungas", "am.kindle.safarifree.chest.100.sungas", "am.kindle.safarifree.cart.300.sungas", "am.kindle.safarifree.wagon.1000.sungas", "am.kindle.safarifree.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItem4x4);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safarifree.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItem4x4k = new string[] {"am.kindle.safari.handful.10.sungas", "am.kindle.safari.satchel.20.sungas", "am.kindle.safari.backpack.45.sungas", "am.kindle.safari.chest.100.sungas", "am.kindle.safari.cart.300.sungas", "am.kindle.safari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItem4x4k);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.kindle.safari.shed.3000.sungas" );
						}
					}
					else
					{
						if(FreeVersion)
						{
							string[] IAPInventoryItemFree4x4 = new string[] {"am.safarifree.handful.10.sungas", "am.safarifree.satchel.20.sungas", "am.safarifree.backpack.45.sungas", "am.safarifree.chest.100.sungas", "am.safarifree.cart.300.sungas", "am.safarifree.wagon.1000.sungas", "am.safarifree.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItemFree4x4);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.safarifree.shed.3000.sungas" );
						}
						else
						{
							string[] IAPInventoryItem4x4_2 = new string[] {"am.safari.handful.10.sungas", "am.safari.satchel.20.sungas", "am.safari.backpack.45.sungas", "am.safari.chest.100.sungas", "am.safari.cart.300.sungas", "am.safari.wagon.1000.sungas", "am.safari.shed.3000.sungas"};
							AmazonIAP.initiateItemDataRequest(IAPInventoryItem4x4_2);
							if(ShopSungaItemNo == 0)
								AmazonIAP.initiatePurchaseRequest( "am.safari.handful.10.sungas" );
							if(ShopSungaItemNo == 1)
								AmazonIAP.initiatePurchaseRequest( "am.safari.satchel.20.sungas" );
							if(ShopSungaItemNo == 2)
								AmazonIAP.initiatePurchaseRequest( "am.safari.backpack.45.sungas" );
							if(ShopSungaItemNo == 3)
								AmazonIAP.initiatePurchaseRequest( "am.safari.chest.100.sungas" );
							if(ShopSungaItemNo == 4)
								AmazonIAP.initiatePurchaseRequest( "am.safari.cart.300.sungas" );
							if(ShopSungaItemNo == 5)
								AmazonIAP.initiatePurchaseRequest( "am.safari.wagon.1000.sungas" );
							if(ShopSungaItemNo == 6)
								AmazonIAP.initiatePurchaseRequest( "am.safari.shed.3000.sungas" );
						}
					}
				}
			}
			else
			{
				// Google Play builds use one ID set for every game and build type. The result
				// arrives through purchaseSucceededEvent, purchaseCancelledEvent or
				// purchaseFailedEvent.
				if(ShopSungaItemNo == 0)
					IABAndroid.purchaseProduct("handful.10.sungas");
				if(ShopSungaItemNo == 1)
					IABAndroid.purchaseProduct("satchel.20.sungas");
				if(ShopSungaItemNo == 2)
					IABAndroid.purchaseProduct("backpack.45.sungas");
				if(ShopSungaItemNo == 3)
					IABAndroid.purchaseProduct("chest.100.sungas");
				if(ShopSungaItemNo == 4)
					IABAndroid.purchaseProduct("cart.300.sungas");
				if(ShopSungaItemNo == 5)
					IABAndroid.purchaseProduct("wagon.1000.sungas");
				if(ShopSungaItemNo == 6)
					IABAndroid.purchaseProduct("shed.3000.sungas");
			}
		}
		else
		{
		// Item-shop purchase: it marks the item owned, saves its key as 2, deducts its price and
		// saves. ClickedBuyNoButton then closes the dialog and redraws the grid with the new
		// balance. For example, 100 Sungas and a 45-Sunga item leave 55.
		ShopSQBought[ShopItemNo] = true;
		if(ShopItemNo == 49) // big crossbow add 5 arrows
			{
			PlayerPrefs.SetInt("CrossbowArrowsNo", 5);
			}
		TmpString = "ShopSQBought"; TmpString += ShopItemNo.ToString("f0"); TmpString += "";
		PlayerPrefs.SetInt(TmpString, 2);
		SungaAmount = SungaAmount - ShopSQSungaCost[ShopItemNo];
		PlayerPrefs.SetInt("SungaAmount" , SungaAmount);
		PlayerPrefs.Save();
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");
		ClickedBuyNoButton();
		}
	}
	/// <summary>
	/// Closes the confirm dialog. In the pack shop it hides all seven pack details and shows the
	/// pack list. In the item shop it shows the grid again and redraws each item the way ShopInit
	/// does. The redraw touches ShopBuyChoiceObj without a null test, so every slot that has an
	/// image also needs a choice object.
	/// </summary>
	public void ClickedBuyNoButton() // Sunga and game
	{
		if(ContactingStore)
			return;
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		if(SungaShopScene)
		{
			for (iLoop = 0; iLoop < 7; iLoop++)
			{
			SungaShopBuyChoiceObj[iLoop].SetActive(false);
			SungaShopBuyCostObj[iLoop].SetActive(false);
			SungaShopCashCostObj[iLoop].SetActive(false);
			}
			SungaShopAllItemsObj.SetActive(true);
		}
		else
		{
			ShopSQAllItemsObj.SetActive(true);
			ViewItemsCameraObj.SetActive(true);
			ShopBuyAmountObj.SetActive(false);
			for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
			{
				if(ShopSQImageObj[iLoop] != null)
				{
					ShopBuyChoiceObj[iLoop].SetActive(false);
					ShopSQImageObj[iLoop].SetActive(false);
					ShopSQDarkImageObj[iLoop].SetActive(false);
					//Turn on prices
					ShopSQSungaPaidLabel[iLoop].text = ShopSQSungaCost[iLoop].ToString("f0");
					if(SungaAmount >= ShopSQSungaCost[iLoop])
						ShopSQImageObj[iLoop].SetActive(true);
					else
						ShopSQDarkImageObj[iLoop].SetActive(true);
					//If bought
					if(ShopSQBought[iLoop])
					{
						ShopSQSunga[iLoop].SetActive(false);
						ShopSQSungaCostObj[iLoop].SetActive(false);
						ShopSQImageObj[iLoop].SetActive(true);
						ShopSQDarkImageObj[iLoop].SetActive(false);
					}
				}
			}
		}
	}
	public void GamesListClicked()
	{
		Application.OpenURL("http://studio.example");
	}
	/// <summary>
	/// Opens the options screen. It hides ads, shows the three quality rows only on Android builds
	/// without KindleVersion, shows the tutorial button, and hides the gyro checkbox on devices
	/// without a gyroscope. It re-reads SystemInfo, so the desktop override made in Start does not
	/// apply here.
	/// </summary>
	public void MoreClicked()
	{
		HideAds();
		QualityBestObj.SetActive(false);
		QualityHighObj.SetActive(false);
		QualityNormObj.SetActive(false);
		if(AndroidVersion && !KindleVersion)
		{
			QualityBestObj.SetActive(true);
			QualityHighObj.SetActive(true);
			QualityNormObj.SetActive(true);
		}
		PlayTutorialObj.SetActive(true);
		FadeInSetup();
		MoreUIObj.SetActive(true);
		GyroAvailable = SystemInfo.supportsGyroscope;
		if(!GyroAvailable)
			GyroCheckboxObj.SetActive(false);
		else
			GyroCheckboxObj.SetActive(true);
	}
	/// <summary>
	/// Saves the sensitivity chosen with the slider and re-reads the Android quality flags. On the
	/// menu it shows ads and runs a full MenuInit; during play it hides the options and sends
	/// OptionsClosed to the game object, if one is known.
	/// </summary>
	public void MoreClosed()
	{
		PlayerPrefs.SetFloat("ControlsSlider", SensitivityNo);
		PlayerPrefs.Save();
		FadeInSetup();
		PrefAmount = PlayerPrefs.GetInt("AndroidLowVersion");
		if(PrefAmount == 1)
			AndroidLowVersion = true;
		else
			AndroidLowVersion = false;
		PrefAmount = PlayerPrefs.GetInt("AndroidMedVersion");
		if(PrefAmount == 1)
			AndroidMedVersion = true;
		else
			AndroidMedVersion = false;

		if(MenuScreen)
		{
			ShowAds();
			MenuInit();
		}
		else
		{
			MoreUIObj.SetActive(false);
			if(OurGameScriptObj != null)
				OurGameScriptObj.SendMessage("OptionsClosed", SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Opens the item shop from the menu with a fresh fade.
	/// </summary>
	public void UpgradeItemsClicked()
	{
		FadeInSetup();
		ShopInit ();
	}
	public void AwardsClicked()
	{
	}
	public void LeaderClicked()
	{
	}
	public void DesktopQuitClicked()
	{
		Application.Quit();
	}
	/// <summary>
	/// Starts the move from menu to game. It plays the reload animation and sound, hides all menu
	/// buttons, plays ScrollClose and hands Update over from ScrollMenuUpdate to ScrollLoadUpdate,
	/// which reopens the scroll and loads the game. Desktop builds hide the cursor, and Android
	/// builds re-read their quality flags.
	/// </summary>
	public void PlayClicked()
	{
		HideAds();
		MenuHeroAnimation.CrossFade("GunReload");
		GunReloadSound.Play();
		AndroidPlayButtonObj.SetActive(false);
		IosPlayButtonObj.SetActive(false);
		MenuAwardsButtonObj.SetActive(false);
		MenuLeaderButtonObj.SetActive(false);
		DesktopPlayButtonObj.SetActive(false);
		DesktopQuitButtonObj.SetActive(false);
		UpgradeButtonObj.SetActive(false);
		MoreButtonObj.SetActive(false);
		ScrollClose = true;
		ScrollMenuAnimation.Play("ScrollClose");
		MenuScreenUpdate = false;
		LoadScreenUpdate = true;
		if(PCVersion || MacVersion)
			Screen.showCursor = false;
		if(AndroidVersion)
		{
			PrefAmount = PlayerPrefs.GetInt("AndroidLowVersion");
			if(PrefAmount == 1)
				AndroidLowVersion = true;
			else
				AndroidLowVersion = false;
			PrefAmount = PlayerPrefs.GetInt("AndroidMedVersion");
			if(PrefAmount == 1)
				AndroidMedVersion = true;
			else
				AndroidMedVersion = false;
		}
		ScrollMenuSound.Play();
	}
	/// <summary>
	/// Resets TutorialNo to 0 and saves it before play starts.
	/// </summary>
	public void TutorialPlayClicked()
	{
		MoreUIObj.SetActive(false);
		PlayerPrefs.SetInt("TutorialNo", 0);
		PlayerPrefs.Save();
		PlayClicked();
	}
	/// <summary>
	/// Ends chooser mode. MenuInit closes the shop, and SliderGame is cleared so later shop visits
	/// buy instead of choose. Play then starts at once.
	/// </summary>
	public void AnimalChosen()
	{
		MenuCamera.enabled = true;
		ShopSQAllItemsObj.SetActive(false);
		MenuInit();
		SliderGame = false;
		PlayClicked();
	}
	/// <summary>
	/// Every frame it fades the theme music toward its target. Only while the menu is up, it also
	/// advances the menu fade counter, runs whichever scroll update is active and times out a
	/// pending store contact.
	/// </summary>
	public void Update()
	{
		// Menu music
		if(MusicOn)
			{
			// Steps are 0.0125 per frame: rising from 0 to 0.7 takes 56 frames, and from 0.5 it
			// takes 16.
			if(MusicTheme.volume < 0.7f)
				MusicTheme.volume = MusicTheme.volume + 0.0125f;
			}
		else
			{
			// Fades down the same way, and stops playback once the volume is no longer above zero.
			if(MusicTheme.volume > 0)
				MusicTheme.volume = MusicTheme.volume - 0.0125f;
			else
				{
				MusicTheme.Stop();
				}
			}
		if(MenuScreen)
		{
			if(MenuGameMenuFadeCount < 8)
				MenuGameMenuFadeCount = MenuGameMenuFadeCount + 1;
			if(MenuGameMenuFadeCount == 6)
				FadeInMenuObj.SetActive(false);
			if(MenuScreenUpdate)
				ScrollMenuUpdate();
			if(LoadScreenUpdate)
				ScrollLoadUpdate();
			if(ContactingStore)
			{
			ContactingStoreWait = ContactingStoreWait + 1;
			if(ContactingStoreWait > 30)
				{
				ContactingStoreWait = 0;
				ContactingStoreCount = ContactingStoreCount + 1;
				}
			if(ContactingStoreCount > 15)
				{
				ContactingStore = false;
				SungaShopFadeObj.SetActive(false);
				SungaShopPleaseWaitObj.SetActive(false);
				BackButtonDisableObj.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Runs after PlayClicked. When the closing animation ends it replays ScrollOpen, and the
	/// loading graphics fade in while it plays. Once the animation stops, the scenes load
	/// additively: the tutorial first, then the game scene for the variant flag. When the game is
	/// loaded and its MainLoop object has been found, VarInit is sent and the loading update stops.
	/// </summary>
	public void ScrollLoadUpdate()
	{
		if(ScrollOpen)
		{
			// Only the first frame of ScrollOpen shows the loading objects and restarts their
			// alpha tweens. Later frames find them active and skip this step.
			if(LoadingBurnObj.activeSelf == false)
				{
				LoadingBurnObj.SetActive(true);
				LoadingWordObj.SetActive(true);
				// TweenAlpha
				LoadingBurnAlpha.Reset();
				LoadingBurnAlpha.enabled = true;
				LoadingWordAlpha.Reset();
				LoadingWordAlpha.enabled = true;
				}
			if(!ScrollMenuAnimation.IsPlaying("ScrollOpen"))
				{
				// A second play in the same session finds the game already loaded and sends
				// VarInit as soon as the animation ends.
				if(MainAllLoaded && LoadingBurnObj.activeSelf == true)
				{
					ScrollOpen = false;
					LoadScreenUpdate = false;
					OurGameScriptObj.SendMessage("VarInit", SendMessageOptions.DontRequireReceiver);
					return;
				}
				if(!MainAllLoaded && LoadingBurnObj.activeSelf == true)
				{
					if(BundleLoaded == false)
					{
						if(TutorialLoaded == false)
						{
							// Scene names must match the build's scene list exactly, spelling
							// included.
							asyncTutorial = Application.LoadLevelAdditiveAsync("TutuorialScene");
							TutorialLoaded = true;
						}
						if(asyncTutorial != null)
						{
						// The game scene is requested only after the tutorial scene has finished,
						// so the two loads never overlap. If no game flag is set, async stays null
						// and the loading screen waits indefinitely.
						if(asyncTutorial.isDone)
							{
							if(AssassinGame)
								async = Application.LoadLevelAdditiveAsync("AssassinScene");
							if(Safari2Game)
								async = Application.LoadLevelAdditiveAsync("Safari2Scene");
							if(IceAgeGame)
								async = Application.LoadLevelAdditiveAsync("IceAgeScene");
							if(Dino2Game)
								async = Application.LoadLevelAdditiveAsync("DinoSafari2Scene");
							if(DinoSafariGame)
								async = Application.LoadLevelAdditiveAsync("DinoSafariScene");
							if(Safari4x4Game)
								async = Application.LoadLevelAdditiveAsync("Safari4x4Scene");
							if(TrophyHuntGame)
								async = Application.LoadLevelAdditiveAsync("TrophyHUntScene");
							BundleLoaded = true;
							}
						}
					}
					if(async != null)
					{
					if(async.isDone)
						{
						// The main object may not be found in the first frame after loading. The
						// find is retried each frame, and VarInit goes out on a later frame, once
						// the object has been found.
						if(OurGameScriptObj == null)
							OurGameScriptObj = GameObject.Find("MainLoop"); // may be null if not started yet
						else
							{
							ScrollOpen = false;
							MainAllLoaded = true;
							LoadScreenUpdate = false;
							OurGameScriptObj.SendMessage("VarInit", SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}
				}
		}
		if(ScrollClose)
		{
			// After the ScrollClose animation from PlayClicked ends, the scroll reopens with a
			// sound, and the ScrollOpen branch above takes over from the next frame.
			if(!ScrollMenuAnimation.IsPlaying("ScrollClose"))
				{
					ScrollMenuAnimation.Play("ScrollOpen");
					ScrollMenuSound.Play();
					ScrollClose = false;
					ScrollOpen = true;
				}
		}
	}

	/// <summary>
	/// Runs while the menu is up. On the first frame after MenuInit it hides all play buttons and
	/// starts waiting. When ScrollOpen stops playing, it shows the buttons for this platform and
	/// stops waiting.
	/// </summary>
	public void ScrollMenuUpdate()
	{
		if(ScrollIntoMenu) // Stops bug and always acts correctly
		{
			AndroidPlayButtonObj.SetActive(false);
			IosPlayButtonObj.SetActive(false);
			MenuAwardsButtonObj.SetActive(false);
			MenuLeaderButtonObj.SetActive(false);
			DesktopPlayButtonObj.SetActive(false);
			DesktopQuitButtonObj.SetActive(false);
			ScrollIntoMenu = false;
			ScrollOpen = true;
			ScrollMenuSound.Play();
		}

		if(ScrollOpen)
		{
			// If not playing animation
			if(!ScrollMenuAnimation.IsPlaying("ScrollOpen"))
				{
				AndroidPlayButtonObj.SetActive(false);
				IosPlayButtonObj.SetActive(false);
				MenuAwardsButtonObj.SetActive(false);
				MenuLeaderButtonObj.SetActive(false);
				DesktopPlayButtonObj.SetActive(false);
				DesktopQuitButtonObj.SetActive(false);
				// Android and BlackBerry builds get the Android play button, and desktop builds
				// get play and quit. No other flag shows a button here.
				if(AndroidVersion)
					AndroidPlayButtonObj.SetActive(true);
				if(BlackBerryVersion)
					AndroidPlayButtonObj.SetActive(true);
				if(MacVersion || PCVersion)
					{
					DesktopPlayButtonObj.SetActive(true);
					DesktopQuitButtonObj.SetActive(true);
					}
				// stop update
				ScrollOpen = false;
				}
		}
	}
	/// <summary>
	/// Hides every menu object and camera and the menu's listener, and clears MenuScreen so Update
	/// stops its menu work. MenuRestart and MenuInit undo this on return.
	/// </summary>
	public void MenuToGame()
	{
		if(PCVersion || MacVersion)
			Screen.showCursor = false;
		MenuSceneItemsObj.SetActive(false);
		LoadingBurnObj.SetActive(false);
		LoadingWordObj.SetActive(false);
		MenuViewObj.SetActive(false);
		Shop2DUIAllItemsObj.SetActive(false);
		MenuScene1Obj.SetActive(false);
		MenuScene2Obj.SetActive(false);

		MenuScene3Obj.SetActive(false);
		MenuScreen = false;
		Shop2DUICamera.enabled = false;
		MenuCameraObj.SetActive(false);
		MenuAudioListenerObj.SetActive(false);
	}
	/// <summary>
	/// Amazon builds start the purchase at once with no confirm step. Other builds show the chosen
	/// pack's details and the confirm dialog, whose Yes button leads to ClickedBuyYesButton; on
	/// Android, Google Play billing is initialised first.
	/// </summary>
	public void SungaShopItemClicked()
	{
		if(AmazonVersion)
		{
			ClickedBuyYesButton();
		}
		else
		{
			if(AndroidVersion)
			{
				ShopBillingInit();
			}
			SungaShopBuyChoiceObj[ShopSungaItemNo].SetActive(true);
			SungaShopBuyCostObj[ShopSungaItemNo].SetActive(true);
			SungaShopCashCostObj[ShopSungaItemNo].SetActive(true);
			ShopConfirmObj.SetActive(true);
			ShopBuyYesObj.SetActive(true);
			ShopNoYesObj.SetActive(true);
			ShopBuySungaObj.SetActive(true);
			SungaShopAllItemsObj.SetActive(false);
		}
	}
	/// <summary>
	/// Switches the item shop to the pack shop. It sets SungaShopScene, hides the item widgets and
	/// shows the disclosure that fits the platform and build. The pack list is shown on every build
	/// except iOS.
	/// </summary>
	public void ClickedSungaShopButton()
	{
		SungaShopScene = true;
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		ShopBuyAmountObj.SetActive(false);
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
			{
			if(ShopBuyChoiceObj[iLoop] != null)
				ShopBuyChoiceObj[iLoop].SetActive(false);
			}
		ShopSQAllItemsObj.SetActive(false);
		ShopSliderChooseObj.SetActive(false);

		if(BlackBerryVersion)
			SungaShopDisBlackberryObj.SetActive(true);
		if(IosVersion)
			SungaShopDisclosureObj.SetActive(true);
		// On Android the disclosure depends on Amazon versus Google Play and on free versus paid
		// build, giving four combinations and four objects.
		if(AndroidVersion)
		{
			if(AmazonVersion)
			{
				if(FreeVersion)
					SungaShopDiscloseAmazonObj.SetActive(true);
				else
					SungaShopDisAmazonPaidObj.SetActive(true);
			}
			else
			{
				if(FreeVersion)
					SungaShopDiscloseAndroidObj.SetActive(true);
				else
					SungaShopDisAndroiPaidObj.SetActive(true);
			}
		}
		if(!IosVersion)
			{
			SungaShopAllItemsObj.SetActive(true);
			SungaShopDisabledObj.SetActive(false);
			}
		SungaShopButtonObj.SetActive(false);
		FadeInSetup();
	}
	/// <summary>
	/// The seven pack buttons set ShopSungaItemNo to 0 through 6, from handful to shed, and then
	/// share SungaShopItemClicked. That index selects both the SungaShopSungas entry and the
	/// product ID.
	/// </summary>
	public void ShopHandFullItemClicked()
	{
		ShopSungaItemNo = 0;
		SungaShopItemClicked();
	}
	public void ShopSatchelItemClicked()
	{
		ShopSungaItemNo = 1;
		SungaShopItemClicked();
	}
	public void ShopBackPackItemClicked()
	{
		ShopSungaItemNo = 2;
		SungaShopItemClicked();
	}
	public void ShopChestItemClicked()
	{
		ShopSungaItemNo = 3;
		SungaShopItemClicked();
	}
	public void ShopCartItemClicked()
	{
		ShopSungaItemNo = 4;
		SungaShopItemClicked();
	}
	public void ShopWagonItemClicked()
	{
		ShopSungaItemNo = 5;
		SungaShopItemClicked();
	}

	/// <summary>
	/// Index 6 is the last pack; the seven-slot pack arrays end here.
	/// </summary>
	public void ShopShedItemClicked()
	{
		ShopSungaItemNo = 6;
		SungaShopItemClicked();
	}
	/// <summary>
	/// Entry point for the item buttons, which pass their slot number. The slot must be below
	/// ShopMaxItems and below 60, because the ShopSQ arrays are indexed by it without a range
	/// check.
	/// </summary>
	public void ShopBuyItemClicked(int ClickedShopItemNo)
	{
		ShopItemNo = ClickedShopItemNo;

		ShopItemClicked();
	}
}
