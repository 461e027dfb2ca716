/*
 * Runs the in-game side of a Unity hunting game. It reads build and mode flags from PlayerPrefs,
 * tunes quality for the platform, and restarts a play session through the VarInit coroutine, which
 * loads nearby map scenes, applies shop unlocks and restores saved HUD values. While InMenu is
 * false, Update streams map areas in and out one area per frame, runs a supply-drop timer and
 * shows or hides the health bar, and LateUpdate keeps the radar under the player. Other objects
 * reach it by direct calls or by SendMessage names such as GameToMenu, TutorialEnd, HealthMinus
 * and the tween-finished callbacks, and it talks back to the menu object the same way. XP, health,
 * ammo and gas are mirrored into PlayerPrefs so each change survives a restart, and the loop
 * counter iLoop and temporaries such as PrefAm and TmpLoadValue are fields shared by many methods.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class DinosaurMainLoop : MonoBehaviour
{
    #region Public Fields
    /// <summary>
    /// Build flags, each set in Awake from a PlayerPrefs key of the same name and true only when
    /// the stored value is exactly 1.
    /// </summary>
    public bool StreamVersion;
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
    /// Not read from PlayerPrefs; Awake sets it true when any of IpadVersion, IphoneVersion or
    /// UniversalVersion is set, and no code in this class clears it.
    /// </summary>
    public bool IosVersion;
    /// <summary>
    /// Game-mode flags, loaded in Awake like the build flags; they decide which map streaming,
    /// animal tables, unlocks and sky rules apply.
    /// </summary>
    public bool AssassinGame;
    public bool IceAgeGame;
    public bool Safari2Game;
    public bool Dino2Game;
    public bool TrophyHuntGame;
    public bool DinoSafariGame;
    public bool Safari4x4Game;
    /// <summary>
    /// True on a first run: VarInit sets it when the saved TutorialNo is below 1, and GameToMenu
    /// and TutorialEnd store 5 so later sessions skip it.
    /// </summary>
    public bool Tutorial;
    public bool AdRemove;
    /// <summary>
    /// Per-mode membership tables indexed by shop item number; AnimalsSetUp unlocks a bought item
    /// only when the table for the active mode marks that index, and it reads only indices 0 to 62.
    /// </summary>
    public bool[] IsDinosaur = new bool[100];
    public bool[] IsSafari = new bool[100];
    public bool[] IsIceAge = new bool[100];
    public bool[] IsTrophyHunt = new bool[100];
    /// <summary>
    /// Used both as the camera far clip plane and as the fog end distance, so fog closes where
    /// geometry is culled; Start lowers it to 55 or 60 on the weaker platform settings.
    /// </summary>
    public int FarClipPlaneMax;
    public bool BulletHitSomething;
    public int AndroidQuality;
    public GameObject TutorialObj;
    public GameObject TutorialNGUIObj;
    public GameObject TutorialSceneObj;
    public GameObject OurIceAgeIslandMainLoop;
    public GameObject OurMenuScriptObj;
    public UIAnchor MapOptionsUIAnchor;
    public UIAnchor MapQuestUIAnchor;
    public UIAnchor GasCansIAnchor;
    public GameObject OurCameraObj;
    public Camera OurCamera;
    public GameObject OurLightWaterObj;
    public Material WaterMaterial;
    public Material Water3GSMaterial;
    public Material DawnWaterMaterial;
    public Material DuskWaterMaterial;
    public GameObject OurMenuViewObj;
    public GameObject FadeObj;
    public TweenColor FadeTweenColor;
    public GameObject FadeGameBlankObj;
    public bool InMenu;
    public bool InPause;
    public bool RndSkyBox;
    public Material DawnMaterial;
    public Material DuskMaterial;
    public Color DawnColor;
    public Color DuskColor;
    public GameObject AnimalsObj;
    public int AnimalsAliveNo;
    /// <summary>
    /// Filled by AnimalsSetUp from purchases; besides animals, fixed indices switch features on: 6
    /// jeep, 17 bike, 35 horse map icon, 36 portal, 37 pickaxe, 39 unlimited clips, 40 unlimited
    /// gas, 41 medikits, 42 zip line, 44 gas canister, 45 mines, 49 pistol crossbow.
    /// </summary>
    public bool[] AnimalsUnlocked = new bool[100];
    /// <summary>
    /// Maps a shop item index to its slot in OurQuest.AnimalQuestOn; its 63 entries set the upper
    /// bound of the AnimalsSetUp loop.
    /// </summary>
    public int[] AnimalsQuestUnlocked = new int[63];
    /// <summary>
    /// Proximity flags read by HealthCheck; AnimalsSetUp sets every entry true, and the health bar
    /// shows only after some entry has been set to false.
    /// </summary>
    public bool[] ScarbIsTooFar = new bool[12];
    public bool[] BeeIsTooFar = new bool[5];
    public bool[] InsIsTooFar = new bool[3];
    public bool[] VelIsTooFar = new bool[5];
    public bool[] MalIsTooFar = new bool[4];
    public bool[] DunkleIsTooFar = new bool[5];
    public bool CrocIsTooFar;
    public GameObject FacebookBonusObj;
    /// <summary>
    /// XP gained and waiting to be added when the award tween ends; AwardTweenerFinished adds it to
    /// XPBarFloatNo and zeroes it.
    /// </summary>
    public float AwardCalc;
    /// <summary>
    /// XP to take away when the away tween ends; zero means the default penalty of 5.
    /// </summary>
    public float AwardMinusCalc;
    public int SungaAmount;
    /// <summary>
    /// Whole-number XP percentage shown on the bar, whose x scale is this value times 2;
    /// XPBarFloatNo keeps the fractional total it is truncated from.
    /// </summary>
    public int XPBarNo;
    public int HealthBarNo;
    public float XPBarFloatNo;
    public GameObject GameObj;
    public GameObject[] GameObjs;
    public GameObject ParachuteObj;
    public GameObject ParachuteLayer1Obj;
    public GameObject ParachuteLayer2Obj;
    public Transform ParachuteTransform;
    /// <summary>
    /// True while waiting for the next supply drop; ParachuteCount counts frames up to
    /// ParachuteCountMax only in that state.
    /// </summary>
    public bool ParachuteOff;
    public int ParachuteCount;
    public int ParachuteCountMax;
    /// <summary>
    /// Frames since the crate was shot; once it passes 320 the drop is cleared and the wait starts
    /// again.
    /// </summary>
    public int ParachuteExplodeCount;
    public bool ParachuteShot;
    public GameObject ParachuteBoxObj;
    /// <summary>
    /// Twelve crate pieces pushed apart in ParachuteExplode; the transform and rigidbody arrays are
    /// matched by index.
    /// </summary>
    public Transform[] ParachuteBoxPartsTransform = new Transform[12];
    public Rigidbody[] ParachuteBoxPartsRigidbody = new Rigidbody[12];
    public Transform ParachuteBoxStartTrans;
    public Transform ParachuteBoxTransform;
    public Transform ParachuteRewardsTrans;
    public Transform ParachuteStartTrans;
    /// <summary>
    /// Four reward pickups, matched by index with the two arrays below; ParachuteUpdate maps 0 to
    /// gun clip, 1 to gas can, 2 to medikit and 3 to pistol arrows.
    /// </summary>
    public GameObject[] ParachuteRewardsObj = new GameObject[4];
    public Transform[] ParachuteRewardsTransform = new Transform[4];
    public Rigidbody[] ParachuteRewardsRigidbody = new Rigidbody[4];
    public GameObject HivesAllObj;
    public bool[] HiveUsed = new bool[60];
    public Transform[] HivesTransform = new Transform[10];
    public int HiveSpawnMax;
    public Transform[] HiveSpawnTransform = new Transform[70];
    public UILabel SungaAwayLabel;
    public GameObject SungaAwayTweenGUIObj;
    public UITweener SungaAwayTweener;
    public GameObject SungaAwardTweenGUIObj;
    public UITweener SungaAwardTweener;
    public GameObject BloodSlashGUIObj;
    public GameObject BloodSplashGUIObj;
    public UITweener BloodSlashUITweener;
    public UITweener BloodSplashUITweener;
    public GameObject NGUIAllObj;
    public GameObject TouchZipLineObj;
    public GameObject TouchRiffleObj;
    public GameObject TouchScreenObj;
    public GameObject ContinueObj;
    public GameObject GunFireGUIObj;
    public GameObject MapGUIObj;
    public GameObject ScrollMapObj;
    public GameObject ScrollMapItemsObj;
    public GameObject PauseButtonObj;
    public GameObject HomeButtonObj;
    public int GunClipsNo;
    public int GasCansNo;
    public int MediKitsNo;
    public int GasLevelNo;
    public GameObject XPBarAllObj;
    public Transform XPBarTransform;
    public GameObject XPBarObj;
    public GameObject XPBarGaugeObj;
    public GameObject XPSungaObj;
    public UILabel XPPercentLabel;
    public GameObject XPPercentObj;
    public GameObject HealthAllObj;
    public Transform HealthBarTransform;
    public GameObject HealthBarObj;
    public GameObject HealthBarGaugeObj;
    public UILabel HealthPercentLabel;
    public GameObject HealthPercentObj;
    public GameObject MediKitsAmountObj;
    public bool HealthCheckedYes;
    /// <summary>
    /// Frame counter cycling 1 to 60 in HealthCheck; each creature group is tested on its own frame
    /// of the cycle.
    /// </summary>
    public int HealthCheckNo;
    /// <summary>
    /// Frames since a creature was last reported near; the health bar is hidden when it reaches
    /// 125, and it stops counting at 150.
    /// </summary>
    public int HealthAppearCount;
    public UILabel XPSungaLabel;
    public GameObject ClipsNoAmountObj;
    public UILabel GunClipsNoLabel;
    public UILabel GasCansNoLabel;
    public UILabel MediKitsNoLabel;
    /// <summary>
    /// Bullet icons for the loaded clip; PrefsUpdate works on entries 1 to 7 and never touches
    /// entry 0.
    /// </summary>
    public GameObject[] GunClipBullets = new GameObject[8];
    public UILabel GasCansPercentLabel;
    public UIStretch ScopeStretch;
    public GameObject JoystickLeftGUIObj;
    public GameObject JoystickRightGUIObj;
    public Transform RadarTransform;
    public Transform RadarNorthTrans;
    public Transform NorthTrans;
    public Transform RadarLookAtTransform;
    public Transform CameraRadarTransform;
    public GameObject RadarObj;
    public Camera RadarCamera;
    public GameObject RadarPointObj;
    public GameObject RadarMapObj;
    public GameObject RadarOccluderObj;
    public GameObject RadarArrowObj;
    public Renderer RadarRenderer;
    public Material RadarMaterial;
    public GameObject HumanObj;
    public Transform Ranger;
    public float PlayerDistance;
    /// <summary>
    /// Scratch values for the radar yaw computed in LateUpdate.
    /// </summary>
    private Vector3 angles;
    private float x;
    private float y;
    private float z;
    public int[] GetAwardsData = new int[20];
    public int[] GetTrophyData = new int[20];
    public bool GyroOn;
    public int rndIntNo;
    /// <summary>
    /// Loop counter shared by every loop in the class, including the VarInit loop that yields
    /// between map loads; each loop resets it before use.
    /// </summary>
    public int iLoop;
    public int TmpLoadValue;
    public int PrefAm;
    public string TmpString;
    /// <summary>
    /// Per-layer cull distances handed to the camera in Start; a layer whose entry is 0 is culled
    /// at the far clip plane instead.
    /// </summary>
    public float[] distances = new float[32];
    public float BulletDistance;
    public AsyncOperation @async;
    public AsyncOperation[] asyncMap = new AsyncOperation[32];
    /// <summary>
    /// Map areas are numbered 1 to MapAreaMax - 1; both loading loops start at 1, so index 0 is
    /// never used.
    /// </summary>
    public int MapAreaMax;
    public int MapAreaCheckDistance;
    public GameObject[] MapAreaObj = new GameObject[31];
    public float MapAreaDistance;
    public string MapAreaString;
    /// <summary>
    /// Name prefix of each map area's root object; the root is found by this prefix followed by the
    /// area number, for example the prefix plus "7" for area 7.
    /// </summary>
    public string[] MapAreaNameString = new string[31];
    /// <summary>
    /// Index of the area MapAreas tests on the current frame.
    /// </summary>
    public int MapAreaTest;
    public int MapAreaTestWait;
    public Transform[] MapArea = new Transform[31];
    /// <summary>
    /// Set as soon as an area's load is started rather than when it ends, so the area is not queued
    /// again while the flag is set.
    /// </summary>
    public bool[] MapAreaLoaded = new bool[31];
    /// <summary>
    /// Cleared for every area by the VarInit preload; while set, the stream build keeps that area
    /// even when the player is far from it.
    /// </summary>
    public bool[] MapPortalAreaLoaded = new bool[31];
    public AudioListener GameAudioListener;
    public AudioSource HumanHitSound;
    public AudioSource XPLoadedSound;
    public StarBurstController OurStarBurstController;
    public UIJoystick OurUIJoystick;
    public UIJoystick OurUIRightJoystick;
    public SceneController OurSceneController;
    public AIHumanCharacterControllerJS OurAIHumanCharController;
    public WeaponStateController OurWeaponStateController;
    public RagdollInstantiator OurRagdollInstantiator;
    public ShooterGameCamera OurShooterGameCamera;
    public GameObject OurAIHumanCharacterObj;
    public CarMain OurCarMain;
    public BikeMain OurBikeMain;
    public AIPortalMirror OurAIPortalMirror;
    public NGUIMessages OurNGUIMessages;
    public Quest OurQuest;
    public GameObject TutorialTeasersObj;
    public GameObject VehiclesObj;
    #endregion

    #region Editor MonoBehaviour

    /// <summary>
    /// Runs before Start, so the flags it sets are ready for Start's platform tuning; it writes
    /// OurSceneController.MobileVersion, so that reference must already be assigned in the scene.
    /// </summary>
    public virtual void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a key that was never written leaves
        // its flag false.
        PrefAm = PlayerPrefs.GetInt("StreamVersion");
        if (PrefAm == 1)
            StreamVersion = true;
        else
            StreamVersion = false;
        PrefAm = PlayerPrefs.GetInt("KindleVersion");
        if (PrefAm == 1)
            KindleVersion = true;
        else
            KindleVersion = false;
        PrefAm = PlayerPrefs.GetInt("AmazonVersion");
        if (PrefAm == 1)
            AmazonVersion = true;
        else
            AmazonVersion = false;
        PrefAm = PlayerPrefs.GetInt("IpadVersion");
        if (PrefAm == 1)
            IpadVersion = true;
        else
            IpadVersion = false;
        PrefAm = PlayerPrefs.GetInt("IphoneVersion");
        if (PrefAm == 1)
            IphoneVersion = true;
        else
            IphoneVersion = false;
        PrefAm = PlayerPrefs.GetInt("UniversalVersion");
        if (PrefAm == 1)
            UniversalVersion = true;
        else
            UniversalVersion = false;
        PrefAm = PlayerPrefs.GetInt("FreeVersion");
        if (PrefAm == 1)
            FreeVersion = true;
        else
            FreeVersion = false;
        PrefAm = PlayerPrefs.GetInt("PCVersion");
        if (PrefAm == 1)
            PCVersion = true;
        else
            PCVersion = false;
        PrefAm = PlayerPrefs.GetInt("MacVersion");
        if (PrefAm == 1)
            MacVersion = true;
        else
            MacVersion = false;
        PrefAm = PlayerPrefs.GetInt("AndroidVersion");
        if (PrefAm == 1)
            AndroidVersion = true;
        else
            AndroidVersion = false;
        PrefAm = PlayerPrefs.GetInt("BlackBerryVersion");
        if (PrefAm == 1)
            BlackBerryVersion = true;
        else
            BlackBerryVersion = false;
        PrefAm = PlayerPrefs.GetInt("Win8Version");
        if (PrefAm == 1)
            Win8Version = true;
        else
            Win8Version = false;
        PrefAm = PlayerPrefs.GetInt("WP8Version");
        if (PrefAm == 1)
            WP8Version = true;
        else
            WP8Version = false;
        PrefAm = PlayerPrefs.GetInt("AssassinGame");
        if (PrefAm == 1)
            AssassinGame = true;
        else
            AssassinGame = false;
        PrefAm = PlayerPrefs.GetInt("IceAgeGame");
        if (PrefAm == 1)
            IceAgeGame = true;
        else
            IceAgeGame = false;
        PrefAm = PlayerPrefs.GetInt("Safari2Game");
        if (PrefAm == 1)
            Safari2Game = true;
        else
            Safari2Game = false;
        PrefAm = PlayerPrefs.GetInt("Dino2Game");
        if (PrefAm == 1)
            Dino2Game = true;
        else
            Dino2Game = false;
        PrefAm = PlayerPrefs.GetInt("TrophyHuntGame");
        if (PrefAm == 1)
            TrophyHuntGame = true;
        else
            TrophyHuntGame = false;
        PrefAm = PlayerPrefs.GetInt("DinoSafariGame");
        if (PrefAm == 1)
            DinoSafariGame = true;
        else
            DinoSafariGame = false;
        PrefAm = PlayerPrefs.GetInt("Safari4x4Game");
        if (PrefAm == 1)
            Safari4x4Game = true;
        else
            Safari4x4Game = false;
        if (IpadVersion || IphoneVersion || UniversalVersion)
            IosVersion = true;
        // Mobile means IosVersion, AndroidVersion or BlackBerryVersion; every other build flag, PC
        // and Mac included, counts as non-mobile.
        if (IosVersion || AndroidVersion || BlackBerryVersion)
            OurSceneController.MobileVersion = true;
        else
            OurSceneController.MobileVersion = false;
    }

    public virtual void OnApplicationPause()
    {
    }

    public virtual void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Copies saved award counts AwardsDataAmount0 to AwardsDataAmount16 into GetAwardsData entries
    /// 0 to 16; entries 17 to 19 keep their old values, and missing keys read as 0.
    /// </summary>
    public virtual void OfflineAwards()
    {
        GetAwardsData[0] = 0;
        GetAwardsData[0] = PlayerPrefs.GetInt("AwardsDataAmount0");
        GetAwardsData[1] = 0;
        GetAwardsData[1] = PlayerPrefs.GetInt("AwardsDataAmount1");
        GetAwardsData[2] = 0;
        GetAwardsData[2] = PlayerPrefs.GetInt("AwardsDataAmount2");
        GetAwardsData[3] = 0;
        GetAwardsData[3] = PlayerPrefs.GetInt("AwardsDataAmount3");
        GetAwardsData[4] = 0;
        GetAwardsData[4] = PlayerPrefs.GetInt("AwardsDataAmount4");
        GetAwardsData[5] = 0;
        GetAwardsData[5] = PlayerPrefs.GetInt("AwardsDataAmount5");
        GetAwardsData[6] = 0;
        GetAwardsData[6] = PlayerPrefs.GetInt("AwardsDataAmount6");
        GetAwardsData[7] = 0;
        GetAwardsData[7] = PlayerPrefs.GetInt("AwardsDataAmount7");
        GetAwardsData[8] = 0;
        GetAwardsData[8] = PlayerPrefs.GetInt("AwardsDataAmount8");
        GetAwardsData[9] = 0;
        GetAwardsData[9] = PlayerPrefs.GetInt("AwardsDataAmount9");
        GetAwardsData[10] = 0;
        GetAwardsData[10] = PlayerPrefs.GetInt("AwardsDataAmount10");
        GetAwardsData[11] = 0;
        GetAwardsData[11] = PlayerPrefs.GetInt("AwardsDataAmount11");
        GetAwardsData[12] = 0;
        GetAwardsData[12] = PlayerPrefs.GetInt("AwardsDataAmount12");
        GetAwardsData[13] = 0;
        GetAwardsData[13] = PlayerPrefs.GetInt("AwardsDataAmount13");
        GetAwardsData[14] = 0;
        GetAwardsData[14] = PlayerPrefs.GetInt("AwardsDataAmount14");
        GetAwardsData[15] = 0;
        GetAwardsData[15] = PlayerPrefs.GetInt("AwardsDataAmount15");
        GetAwardsData[16] = 0;
        GetAwardsData[16] = PlayerPrefs.GetInt("AwardsDataAmount16");
    }

    public virtual void OnDisable()
    {
    }

    public virtual void playerAuthenticated()
    {
    }

    public virtual void reportScoreFailed(string error)
    {
    }

    public virtual void reportScoreFinished(string error)
    {
    }

    /// <summary>
    /// Hides the home button and asks the menu object to start its fade-out; DontRequireReceiver
    /// keeps SendMessage quiet when nothing on that object handles the name.
    /// </summary>
    public virtual void GameFadeOut()
    {
        HomeButtonObj.SetActive(false);
        OurMenuScriptObj.SendMessage("FadeOutMenuSetup", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Leaves play for the menu; setting InMenu first stops Update and LateUpdate, and the tutorial
    /// is marked done so the next VarInit builds a normal session.
    /// </summary>
    public virtual void GameToMenu()
    {
        InMenu = true;
        Tutorial = false;
        PlayerPrefs.SetInt("TutorialNo", 5);
        PlayerPrefs.Save();
        OurQuest.QuestBuidBegin = false;
        OurCarMain.StopJeep();
        // Resets sky and fog to dawn because VarInit may have switched them to dusk in the safari
        // modes.
        RenderSettings.skybox = DawnMaterial;
        RenderSettings.fogColor = DawnColor;
        // Sends MakePause with the value 100 to every component under AnimalsObj that handles it.
        AnimalsObj.BroadcastMessage("MakePause", 100, SendMessageOptions.DontRequireReceiver);
        HumanObj.SetActive(false);
        ContinueObj.SetActive(false);
        MapGUIObj.SetActive(false);
        ScrollMapObj.SetActive(false);
        ScrollMapItemsObj.SetActive(false);
        NGUIAllObj.SetActive(false);
        RadarObj.SetActive(false);
        OurRagdollInstantiator.DestroyDie();
        OurMenuViewObj.SetActive(true);
        // With a menu in the scene the game camera is turned off and the menu restarts; without
        // one the game restarts at once through VarInit.
        if (OurMenuScriptObj != null)
        {
            OurCameraObj.SetActive(false);
            // In the stream build every map area root is destroyed and its loaded flag cleared,
            // then unused assets are freed, so the next session loads areas afresh.
            if (StreamVersion)
            {
                iLoop = 1;
                while (iLoop < MapAreaMax)
                {
                    MapAreaLoaded[iLoop] = false;
                    // The "f0" format prints the integer index, so area 12 is looked up as its
                    // prefix followed by "12".
                    MapAreaString = MapAreaNameString[iLoop] + iLoop.ToString("f0");
                    MapAreaObj[iLoop] = GameObject.Find(MapAreaString);
                    Destroy(MapAreaObj[iLoop]);
                    MapAreaLoaded[iLoop] = false;
                    iLoop++;
                }
                Resources.UnloadUnusedAssets();
            }
            OurMenuScriptObj.SendMessage("MenuRestart", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            HumanObj.SetActive(true);
            // HumanObj was hidden above, so it is shown again before the session restarts.
            StartCoroutine(VarInit());
        }
    }

    /// <summary>
    /// Acts only when a menu object exists: it opens help and hides the HUD and the game camera
    /// until OptionsClosed.
    /// </summary>
    public virtual void OptionsClicked()
    {
        if (OurMenuScriptObj != null)
        {
            OurMenuScriptObj.SendMessage("HelpOn", SendMessageOptions.DontRequireReceiver);
            NGUIAllObj.SetActive(false);
            OurCamera.enabled = false;
        }
    }

    /// <summary>
    /// Undoes OptionsClicked and reloads settings the options screen may have changed: aim
    /// sensitivity and the gyro flag, which is on only when ControlsGyroOn is 1.
    /// </summary>
    public virtual void OptionsClosed()
    {
        OurShooterGameCamera.AimSensitivityUpdate();
        NGUIAllObj.SetActive(true);
        OurCamera.enabled = true;
        TmpLoadValue = PlayerPrefs.GetInt("ControlsGyroOn");
        if (TmpLoadValue == 1)
            GyroOn = true;
        else
            GyroOn = false;
    }

    /// <summary>
    /// Tunes layout and rendering from the platform flags set in Awake, then matches the fog end to
    /// FarClipPlaneMax.
    /// </summary>
    public virtual void Start()
    {
        // Screens 1024 pixels or wider get a wider scope overlay.
        if (Screen.width >= 1024)
            ScopeStretch.relativeSize.x = 1.171875f;
        // These lookups replace whatever was assigned in the inspector; either can come back null
        // when the scene runs without the menu.
        OurMenuScriptObj = GameObject.Find("MenuMainLoop");
        OurMenuViewObj = GameObject.Find("Menu UI");
        if (OurMenuScriptObj != null)
            OurMenuScriptObj.SendMessage("MenuKillAudio", SendMessageOptions.DontRequireReceiver);
        GameAudioListener.enabled = true;
        OurIceAgeIslandMainLoop = GameObject.Find("Ice Age Scene");
        // The safari modes remove the PortalMirror object.
        if (DinoSafariGame || Safari4x4Game)
        {
            GameObj = GameObject.Find("PortalMirror");
            Destroy(GameObj);
        }
        NGUIAllObj.SetActive(false);
        RadarObj.SetActive(false);
        // Highest quality and shadows are the defaults; the branches below only lower them.
        OurSceneController.HighestVersion = true;
        OurSceneController.ShadowsOn = true;
        if (BlackBerryVersion)
        {
            // Objects tagged DeerRemove are destroyed on the lower-end settings.
            GameObjs = GameObject.FindGameObjectsWithTag("DeerRemove");
            foreach (GameObject removedObj in GameObjs)
            {
                Destroy(removedObj);
            }
            OurSceneController.HighestVersion = true;
            OurSceneController.ShadowsOn = true;
            // A 720 pixel wide screen gets lower quality, anchors moved inward and the radar
            // viewport at x = -0.05; other widths keep quality and use x = -0.18.
            if (Screen.width == 720)
            {
                OurSceneController.HighestVersion = false;
                OurSceneController.ShadowsOn = false;
                MapOptionsUIAnchor.relativeOffset.x = -0.365f;
                MapQuestUIAnchor.relativeOffset.x = 0.365f;
                RadarCamera.rect = new Rect(-0.05f, 0.65f, 0.4f, 0.35f);
            }
            else
                RadarCamera.rect = new Rect(-0.18f, 0.65f, 0.4f, 0.35f);
            FarClipPlaneMax = 60;
        }
        if (KindleVersion)
            GasCansIAnchor.relativeOffset.x = -0.175f;
        if (AndroidVersion)
        {
            if (KindleVersion)
            {
                GameObjs = GameObject.FindGameObjectsWithTag("DeerRemove");
                foreach (GameObject removedObj in GameObjs)
                {
                    Destroy(removedObj);
                }
                RadarCamera.rect = new Rect(-0.18f, 0.65f, 0.4f, 0.35f);
                OurSceneController.HighestVersion = false;
                OurSceneController.ShadowsOn = false;
                FarClipPlaneMax = 60;
            }
            else
            {
                // A missing key reads as 0, so an unset quality falls in the lowest tier; values
                // above 3 match no branch and keep the inspector values.
                AndroidQuality = PlayerPrefs.GetInt("AndroidQuality");
                if (AndroidQuality < 2)
                {
                    OurLightWaterObj.SetActive(false);
                    OurSceneController.HighestVersion = false;
                    OurSceneController.ShadowsOn = false;
                    FarClipPlaneMax = 55;
                    // Layers 14 and 2 are culled at 50 and 45 units, closer than the far clip.
                    distances[14] = 50f;
                    distances[2] = 45f;
                    OurCamera.layerCullDistances = distances;
                }
                if (AndroidQuality == 2)
                {
                    OurSceneController.HighestVersion = false;
                    OurSceneController.ShadowsOn = false;
                    GameObjs = GameObject.FindGameObjectsWithTag("DeerRemove");
                    foreach (GameObject removedObj in GameObjs)
                    {
                        Destroy(removedObj);
                    }
                    FarClipPlaneMax = 60;
                    distances[14] = 50f;
                    distances[2] = 45f;
                    OurCamera.layerCullDistances = distances;
                }
                if (AndroidQuality == 3)
                {
                    GameObjs = GameObject.FindGameObjectsWithTag("DeerRemove");
                    foreach (GameObject removedObj in GameObjs)
                    {
                        Destroy(removedObj);
                    }
                    OurSceneController.HighestVersion = true;
                    OurSceneController.ShadowsOn = true;
                    FarClipPlaneMax = 60;
                    // Only layer 14 is set in this tier; layer 2 keeps whatever the distances
                    // array already holds.
                    distances[14] = 60f;
                    OurCamera.layerCullDistances = distances;
                }
            }
        }
        // The int FarClipPlaneMax becomes the fog end, so the 60-unit settings end fog at 60
        // units.
        RenderSettings.fogEndDistance = FarClipPlaneMax;
    }

    /// <summary>
    /// Rebuilds the HUD and weapon state from PlayerPrefs, repairing empty or out-of-range values
    /// and writing them back; VarInit calls it after the vehicles, camera and animals have been
    /// restarted.
    /// </summary>
    public virtual void PrefsUpdate()
    {
        TmpLoadValue = 0;
        TmpLoadValue = PlayerPrefs.GetInt("HaveBoughtSungas");
        // More than two purchases turn ads off; this method never turns AdRemove back off.
        if (TmpLoadValue > 2)
            AdRemove = true;
        TmpLoadValue = PlayerPrefs.GetInt("ControlsGyroOn");
        if (TmpLoadValue == 1)
            GyroOn = true;
        else
            GyroOn = false;
        // Inverted Y is on only when ControlsInvertYOn is 1.
        TmpLoadValue = PlayerPrefs.GetInt("ControlsInvertYOn");
        if (TmpLoadValue == 1)
            OurShooterGameCamera.InvertYOn = true;
        else
            OurShooterGameCamera.InvertYOn = false;
        SungaAmount = PlayerPrefs.GetInt("SungaAmount");
        XPSungaLabel.text = SungaAmount.ToString("f0");
        XPBarNo = PlayerPrefs.GetInt("XPBarNoAmount");
        // A negative saved XP is clamped to 0 and stored, so the bar scale never goes negative.
        if (XPBarNo < 0)
        {
            XPBarNo = 0;
            PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        }
        Vector3 localScale = XPBarTransform.localScale;
        // The bar width is the percentage times 2, so 45% gives an x scale of 90.
        localScale.x = XPBarNo * 2;
        XPBarTransform.localScale = localScale;
        XPBarFloatNo = PlayerPrefs.GetFloat("XPBarFloatNo");
        if (XPBarFloatNo < 0.0)
        {
            XPBarFloatNo = 0f;
            PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        }
        XPPercentLabel.text = XPBarNo.ToString("f0") + "%";
        HealthBarNo = PlayerPrefs.GetInt("HealthBarNoAmount");
        // Zero or negative health, as left by a death, restarts the player at 15% and saves it.
        if (HealthBarNo <= 0)
        {
            HealthBarNo = 15;
            PlayerPrefs.SetInt("HealthBarNoAmount", HealthBarNo);
        }
        HealthPercentLabel.text = HealthBarNo.ToString("f0") + "%";
        Vector3 localScale2 = HealthBarTransform.localScale;
        localScale2.x = HealthBarNo * 2;
        HealthBarTransform.localScale = localScale2;
        MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
        MediKitsNoLabel.text = MediKitsNo.ToString("f0");
        GasCansNo = PlayerPrefs.GetInt("GasCansNo");
        GasLevelNo = PlayerPrefs.GetInt("GasLevelNo");
        // With no gas cans the player gets one full can at 100%; the values are saved back either
        // way.
        if (GasCansNo == 0)
        {
            GasCansNo = 1;
            GasLevelNo = 100;
        }
        PlayerPrefs.SetInt("GasCansNo", GasCansNo);
        PlayerPrefs.SetInt("GasLevelNo", GasLevelNo);
        GasCansNoLabel.text = GasCansNo.ToString("f0");
        GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";
        GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
        OurWeaponStateController.GunClipsNo = GunClipsNo;
        // An empty clip count gives three clips and seven bullets and saves both; otherwise the
        // bullet count stays whatever the weapon controller already holds.
        if (GunClipsNo == 0)
        {
            OurWeaponStateController.GunClipsNo = 3;
            OurWeaponStateController.bullets = 7;
            PlayerPrefs.SetInt("GunClipsNo", OurWeaponStateController.GunClipsNo);
            PlayerPrefs.SetInt("bullets", OurWeaponStateController.bullets);
        }
        // Hides icons 1 to 7, then shows icons 1 to bullets; bullets must stay within 0 to 7
        // because the array has eight entries.
        iLoop = 1;
        while (iLoop < 8)
        {
            GunClipBullets[iLoop].SetActive(false);
            iLoop++;
        }
        iLoop = 1;
        while (iLoop < OurWeaponStateController.bullets + 1)
        {
            GunClipBullets[iLoop].SetActive(true);
            iLoop++;
        }
        GunClipsNoLabel.text = OurWeaponStateController.GunClipsNo.ToString("f0");
        OurShooterGameCamera.AimSensitivityUpdate();
        // Safari modes load trophy emblem counts 0 to 12; the other modes load award counts
        // through OfflineAwards.
        if (Safari4x4Game || DinoSafariGame)
        {
            GetTrophyData[0] = 0;
            GetTrophyData[0] = PlayerPrefs.GetInt("TrophyEmblemDataAmount0");
            GetTrophyData[1] = 0;
            GetTrophyData[1] = PlayerPrefs.GetInt("TrophyEmblemDataAmount1");
            GetTrophyData[2] = 0;
            GetTrophyData[2] = PlayerPrefs.GetInt("TrophyEmblemDataAmount2");
            GetTrophyData[3] = 0;
            GetTrophyData[3] = PlayerPrefs.GetInt("TrophyEmblemDataAmount3");
            GetTrophyData[4] = 0;
            GetTrophyData[4] = PlayerPrefs.GetInt("TrophyEmblemDataAmount4");
            GetTrophyData[5] = 0;
            GetTrophyData[5] = PlayerPrefs.GetInt("TrophyEmblemDataAmount5");
            GetTrophyData[6] = 0;
            GetTrophyData[6] = PlayerPrefs.GetInt("TrophyEmblemDataAmount6");
            GetTrophyData[7] = 0;
            GetTrophyData[7] = PlayerPrefs.GetInt("TrophyEmblemDataAmount7");
            GetTrophyData[8] = 0;
            GetTrophyData[8] = PlayerPrefs.GetInt("TrophyEmblemDataAmount8");
            GetTrophyData[9] = 0;
            GetTrophyData[9] = PlayerPrefs.GetInt("TrophyEmblemDataAmount9");
            GetTrophyData[10] = 0;
            GetTrophyData[10] = PlayerPrefs.GetInt("TrophyEmblemDataAmount10");
            GetTrophyData[11] = 0;
            GetTrophyData[11] = PlayerPrefs.GetInt("TrophyEmblemDataAmount11");
            GetTrophyData[12] = 0;
            GetTrophyData[12] = PlayerPrefs.GetInt("TrophyEmblemDataAmount12");
        }
        else
            OfflineAwards();
        // One Save flushes every SetInt and SetFloat made above.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Coroutine that starts or restarts a play session behind a blank overlay; the game camera
    /// stays off while maps load and state is reset, and the camera and overlay are only switched
    /// back at the end, so a half-built scene is never shown.
    /// </summary>
    public virtual IEnumerator VarInit()
    {
        FadeGameBlankObj.SetActive(true);
        if (OurMenuScriptObj == null)
            OurMenuScriptObj = GameObject.Find("MenuMainLoop");
        if (OurMenuScriptObj != null)
            OurMenuScriptObj.SendMessage("MenuKillAudio", SendMessageOptions.DontRequireReceiver);
        GameAudioListener.enabled = true;
        // A missing TutorialNo reads as 0, so a first run starts the tutorial; GameToMenu and
        // TutorialEnd store 5.
        TmpLoadValue = PlayerPrefs.GetInt("TutorialNo");
        if (TmpLoadValue < 1)
            Tutorial = true;
        else
            Tutorial = false;
        if (TutorialSceneObj == null)
            TutorialSceneObj = GameObject.Find("Tutorial Parts");
        OurCamera.enabled = false;
        OurCameraObj.SetActive(true);
        if (AssassinGame || Dino2Game)
            OurAIPortalMirror.Restart();
        // Outside the tutorial only the pistol crossbow is set here because AnimalsSetUp
        // recomputes every unlock later in this coroutine; in the tutorial AnimalsSetUp is
        // skipped, so jeep, bike and portal are set from purchases here.
        if (!Tutorial)
        {
            PrefAm = PlayerPrefs.GetInt("ShopSQBought49");
            if (PrefAm >= 1)
                AnimalsUnlocked[49] = true;
            if (AnimalsUnlocked[49])
                OurAIHumanCharController.PistolCrossbowUnlocked = true;
        }
        else
        {
            PrefAm = PlayerPrefs.GetInt("ShopSQBought6");
            if (PrefAm >= 1)
                AnimalsUnlocked[6] = true;
            if (AnimalsUnlocked[6])
                OurCarMain.JeepOn = true;
            PrefAm = PlayerPrefs.GetInt("ShopSQBought17");
            if (PrefAm >= 1)
                AnimalsUnlocked[17] = true;
            if (AnimalsUnlocked[17])
                OurBikeMain.BikeOn = true;
            PrefAm = PlayerPrefs.GetInt("ShopSQBought36");
            if (PrefAm >= 1)
                AnimalsUnlocked[36] = true;
            if (AssassinGame || Dino2Game || IceAgeGame)
                if (AnimalsUnlocked[36])
                {
                    OurAIPortalMirror.PortalActivate = true;
                    OurAIHumanCharController.PortalUnlocked = true;
                }
                else
                {
                    OurAIPortalMirror.PortalActivate = false;
                    OurAIHumanCharController.PortalUnlocked = false;
                }
        }
        HumanObj.SetActive(true);
        OurAIHumanCharController.Activate();
        // Background loading is raised while map scenes are preloaded and set back to Low near the
        // end.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        // Distance tests and the radar follow Ranger, so it is moved onto the player before any
        // area is measured.
        Ranger.position = OurAIHumanCharController.HumanTransform.position;
        // Modes with streamed maps preload every area within 135 units of the player; each
        // additive load is yielded on, so the coroutine waits for one area before starting the
        // next.
        if (AssassinGame || Safari2Game || IceAgeGame || Dino2Game || TrophyHuntGame)
            if (!Tutorial)
            {
                iLoop = 1;
                while (iLoop < MapAreaMax)
                {
                    // Clearing the portal flags lets the stream build unload any area once the
                    // player moves away from it.
                    MapPortalAreaLoaded[iLoop] = false;
                    MapAreaDistance = Vector3.Distance(MapArea[iLoop].position, Ranger.position);
                    if (!(MapAreaDistance >= 135f) && !MapAreaLoaded[iLoop])
                    {
                        MapAreaLoaded[iLoop] = true;
                        MapAreaString = "Map" + iLoop.ToString("f0");
                        asyncMap[iLoop] = Application.LoadLevelAdditiveAsync(MapAreaString);
                        yield return asyncMap[iLoop];
                    }
                    iLoop++;
                }
            }
        if (!Tutorial)
        {
            // Animals are set up only outside the tutorial; in the tutorial the whole animal group
            // stays inactive.
            AnimalsObj.SetActive(true);
            AnimalsSetUp();
        }
        else
            AnimalsObj.SetActive(false);
        OurCarMain.Restart();
        OurBikeMain.Restart();
        OurShooterGameCamera.Tutorial = Tutorial;
        OurShooterGameCamera.Restart();
        AnimalsObj.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
        // Runs after the restarts so saved XP, health and ammo overwrite whatever those restarts
        // reset.
        PrefsUpdate();
        OurAIHumanCharController.SceneSetUp();
        SungaAwayTweenGUIObj.SetActive(false);
        SungaAwayTweener.Reset();
        SungaAwardTweenGUIObj.SetActive(false);
        SungaAwardTweener.Reset();
        InMenu = false;
        InPause = false;
        OurNGUIMessages.MapScrollOpening = false;
        OurNGUIMessages.MapScrollClosing = false;
        OurNGUIMessages.MapIsShowing = false;
        NGUIAllObj.SetActive(true);
        FacebookBonusObj.SetActive(false);
        // The tutorial shows its teasers and parts and hides vehicles, map area 20 and the XP bar;
        // a normal session does the reverse.
        if (Tutorial)
        {
            TutorialTeasersObj.SetActive(true);
            VehiclesObj.SetActive(false);
            if (MapAreaObj[20] != null)
                MapAreaObj[20].SetActive(false);
            if (OurIceAgeIslandMainLoop != null)
                OurIceAgeIslandMainLoop.SendMessage("TutorialOn", SendMessageOptions.DontRequireReceiver);
            if (TutorialSceneObj == null)
                TutorialSceneObj = GameObject.Find("Tutorial Parts");
            if (TutorialSceneObj != null)
                TutorialSceneObj.SetActive(true);
            TutorialObj.SetActive(true);
            TutorialNGUIObj.SetActive(true);
            OurStarBurstController.Start();
            XPBarAllObj.SetActive(false);
        }
        else
        {
            TutorialTeasersObj.SetActive(false);
            if (OurIceAgeIslandMainLoop != null)
                OurIceAgeIslandMainLoop.SendMessage("TutorialOff", SendMessageOptions.DontRequireReceiver);
            if (TutorialSceneObj == null)
                TutorialSceneObj = GameObject.Find("Tutorial Parts");
            if (TutorialSceneObj != null)
                TutorialSceneObj.SetActive(false);
            TutorialObj.SetActive(false);
            TutorialNGUIObj.SetActive(false);
            XPBarAllObj.SetActive(true);
        }
        RadarObj.SetActive(true);
        MapGUIObj.SetActive(false);
        HomeButtonObj.SetActive(true);
        ScrollMapObj.SetActive(false);
        ScrollMapItemsObj.SetActive(false);
        TouchZipLineObj.SetActive(false);
        TouchRiffleObj.SetActive(false);
        TouchScreenObj.SetActive(false);
        PauseButtonObj.SetActive(true);
        BloodSplashGUIObj.SetActive(false);
        BloodSlashGUIObj.SetActive(false);
        BloodSlashUITweener.Reset();
        BloodSplashUITweener.Reset();
        OurSceneController.GamePaused = false;
        OurShooterGameCamera.GamePaused = false;
        AwardCalc = 0f;
        iLoop = 0;
        // With gyro aiming the right joystick is hidden; the PC and Mac check below runs after
        // this and hides both sticks regardless.
        if (GyroOn)
            JoystickRightGUIObj.SetActive(false);
        else
            JoystickRightGUIObj.SetActive(true);
        JoystickLeftGUIObj.SetActive(true);
        if (PCVersion || MacVersion)
        {
            Screen.showCursor = false;
            JoystickLeftGUIObj.SetActive(false);
            JoystickRightGUIObj.SetActive(false);
        }
        Screen.showCursor = false;
        OurUIJoystick.ResetPoJoystick();
        GunFireGUIObj.SetActive(true);
        // Applies the far clip chosen in Start to camera and fog together.
        OurCamera.farClipPlane = FarClipPlaneMax;
        OurCamera.fieldOfView = 60f;
        RenderSettings.fogEndDistance = FarClipPlaneMax;
        AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
        AnimalsObj.BroadcastMessage("StartRender", SendMessageOptions.DontRequireReceiver);
        if (DinoSafariGame || Safari4x4Game)
            RndSkyBox = true;
        else
            RndSkyBox = false;
        // The int overload of Random.Range returns 0 to 99, so 0 to 49 gives dusk and 50 to 99
        // dawn, an even split; every object tagged Water gets the matching material.
        if (RndSkyBox)
        {
            rndIntNo = UnityEngine.Random.Range(0, 100);
            if (rndIntNo < 50)
            {
                RenderSettings.skybox = DuskMaterial;
                RenderSettings.fogColor = DuskColor;
                GameObjs = GameObject.FindGameObjectsWithTag("Water");
                foreach (GameObject waterObj in GameObjs)
                {
                    waterObj.renderer.material = DuskWaterMaterial;
                }
            }
            else
            {
                RenderSettings.skybox = DawnMaterial;
                RenderSettings.fogColor = DawnColor;
                GameObjs = GameObject.FindGameObjectsWithTag("Water");
                foreach (GameObject waterObj in GameObjs)
                {
                    waterObj.renderer.material = DawnWaterMaterial;
                }
            }
        }
        // Arms the supply drop: Random.Range(1200, 12000) gives 1200 to 11999 frames, about 40 to
        // 400 seconds at the 30 fps target set below.
        ParachuteOff = true;
        ParachuteCount = 0;
        ParachuteCountMax = UnityEngine.Random.Range(1200, 12000);
        ParachuteObj.SetActive(false);
        ParachuteBoxObj.SetActive(false);
        iLoop = 0;
        while (iLoop < 4)
        {
            ParachuteRewardsObj[iLoop].SetActive(false);
            iLoop++;
        }
        // Map preloading is finished, so background loading goes back to Low.
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        Application.targetFrameRate = 30;
        if (OurMenuScriptObj != null)
            OurMenuScriptObj.SendMessage("MenuToGame", SendMessageOptions.DontRequireReceiver);
        if (OurMenuScriptObj != null)
            OurMenuScriptObj.SendMessage("FadeInSetup", SendMessageOptions.DontRequireReceiver);
        OurCamera.enabled = true;
        OurUIJoystick.ResetPoJoystick();
        OurUIRightJoystick.ResetPoJoystick();
        // Quests start only outside the tutorial.
        if (!Tutorial)
            OurQuest.NewQuest();
        // Removing the overlay last reveals the fully set-up scene.
        FadeGameBlankObj.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Marks the tutorial done, saves, and reruns VarInit, which now sees Tutorial false and builds
    /// a normal session with animals and quests.
    /// </summary>
    public virtual void TutorialEnd()
    {
        Tutorial = false;
        PlayerPrefs.SetInt("TutorialNo", 5);
        PlayerPrefs.Save();
        StartCoroutine(VarInit());
    }

    /// <summary>
    /// Rebuilds AnimalsUnlocked from ShopSQBought0 to ShopSQBought62, pushes the results into the
    /// quest, vehicles, weapons and player controller, then respawns the scene's creature groups.
    /// </summary>
    public virtual void AnimalsSetUp()
    {
        AnimalsAliveNo = 0;
        iLoop = 0;
        // For each bought item, meaning a saved value of 1 or more, the mode decides whether it
        // counts: dinosaur modes need IsDinosaur, safari modes IsSafari, the ice age mode
        // IsIceAge, the trophy mode IsTrophyHunt, and the assassin mode takes every bought item.
        while (iLoop < 63)
        {
            AnimalsUnlocked[iLoop] = false;
            TmpString = "ShopSQBought" + iLoop.ToString("f0");
            PrefAm = PlayerPrefs.GetInt(TmpString);
            if (PrefAm >= 1)
            {
                if (DinoSafariGame || Dino2Game)
                    if (IsDinosaur[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        // Turns on the quest slot that AnimalsQuestUnlocked maps this item to,
                        // while AnimalsAliveNo counts the unlock.
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                if (Safari4x4Game || Safari2Game)
                    if (IsSafari[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                if (IceAgeGame && IsIceAge[iLoop])
                {
                    AnimalsUnlocked[iLoop] = true;
                    AnimalsAliveNo++;
                    OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                }
                if (TrophyHuntGame && IsTrophyHunt[iLoop])
                {
                    AnimalsUnlocked[iLoop] = true;
                    AnimalsAliveNo++;
                    OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                }
                if (AssassinGame)
                {
                    AnimalsUnlocked[iLoop] = true;
                    AnimalsAliveNo++;
                    OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                }
            }
            iLoop++;
        }
        // Tells every component under AnimalsObj to refresh now that the unlock table has changed.
        AnimalsObj.BroadcastMessage("UpdateOn", SendMessageOptions.DontRequireReceiver);
        // Feature unlocks read the same table, so a bought feature takes effect only when its
        // index passed the mode test above.
        if (AnimalsUnlocked[6])
        {
            OurCarMain.JeepOn = true;
            OurNGUIMessages.MapJeepOn = true;
        }
        else
        {
            OurCarMain.JeepOn = false;
            OurNGUIMessages.MapJeepOn = false;
        }
        if (AnimalsUnlocked[17])
        {
            OurBikeMain.BikeOn = true;
            OurNGUIMessages.MapBikeOn = true;
        }
        else
        {
            OurBikeMain.BikeOn = false;
            OurNGUIMessages.MapBikeOn = false;
        }
        if (AnimalsUnlocked[35])
            OurNGUIMessages.MapHorseOn = true;
        else
            OurNGUIMessages.MapHorseOn = false;
        // Portal and zip line state is set only in the modes listed; in other modes those
        // controller flags keep their earlier values.
        if (AssassinGame || Dino2Game || IceAgeGame)
            if (AnimalsUnlocked[36])
            {
                OurAIPortalMirror.PortalActivate = true;
                OurAIHumanCharController.PortalUnlocked = true;
            }
            else
            {
                OurAIPortalMirror.PortalActivate = false;
                OurAIHumanCharController.PortalUnlocked = false;
            }
        if (AnimalsUnlocked[37])
            OurQuest.BuildIBaughtPickAxe = true;
        else
            OurQuest.BuildIBaughtPickAxe = false;
        if (AnimalsUnlocked[39])
        {
            OurWeaponStateController.UnlimitedClips = true;
            // Unlimited clips hide the clip counter; the counter is not shown again here when the
            // unlock is absent.
            ClipsNoAmountObj.SetActive(false);
        }
        else
            OurWeaponStateController.UnlimitedClips = false;
        // Unlimited gas is only ever switched on here, never off.
        if (AnimalsUnlocked[40])
        {
            OurBikeMain.UnlimtedGas = true;
            OurCarMain.UnlimtedGas = true;
        }
        if (AnimalsUnlocked[41])
            OurAIHumanCharController.MediKitsUnlocked = true;
        else
            OurAIHumanCharController.MediKitsUnlocked = false;
        if (AssassinGame || Dino2Game || IceAgeGame || TrophyHuntGame || Safari2Game)
            if (AnimalsUnlocked[42])
                OurAIHumanCharController.ZipLineUnlocked = true;
            else
                OurAIHumanCharController.ZipLineUnlocked = false;
        if (AnimalsUnlocked[44])
            OurAIHumanCharController.GasCanisterUnlocked = true;
        else
            OurAIHumanCharController.GasCanisterUnlocked = false;
        if (AnimalsUnlocked[45])
        {
            // Three mines are granted only when mines go from locked to unlocked, so rerunning
            // setup does not refill them.
            if (!OurAIHumanCharController.MinesUnlocked)
                PlayerPrefs.SetInt("ProxMineCount", 3);
            OurAIHumanCharController.MinesUnlocked = true;
        }
        else
            OurAIHumanCharController.MinesUnlocked = false;
        if (AnimalsUnlocked[49])
            OurAIHumanCharController.PistolCrossbowUnlocked = true;
        else
            OurAIHumanCharController.PistolCrossbowUnlocked = false;
        // Each creature group's dead count is reset before the scene controller is asked for fresh
        // spawns and destinations.
        OurSceneController.InsectorsaurusDeadCount = 0;
        OurSceneController.NewInsectorsaurusSpawn();
        OurSceneController.NewInsectorsaurusDest();
        OurSceneController.MallardDeadCount = 0;
        OurSceneController.NewMallardSpawn();
        OurSceneController.NewMallardDest();
        OurSceneController.BeeDeadCount = 0;
        OurSceneController.NewBeeSpawn();
        OurSceneController.NewBeeDest();
        OurSceneController.RaptorDeadCount = 0;
        OurSceneController.NewSpawn();
        OurSceneController.VelociraptorDeadCount = 0;
        OurSceneController.NewVelociraptorSpawn();
        // Marks every creature as far away, so the health bar stays hidden until other code
        // reports one near.
        CrocIsTooFar = true;
        iLoop = 0;
        while (iLoop < 5)
        {
            BeeIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 3)
        {
            InsIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 5)
        {
            VelIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 5)
        {
            DunkleIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 4)
        {
            MalIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 12)
        {
            ScarbIsTooFar[iLoop] = true;
            iLoop++;
        }
    }

    /// <summary>
    /// Runs after movement each frame, so the radar rig follows the player's latest position.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (InMenu)
            return;
        RadarTransform.position = Ranger.position;
        // The rig's rotation is pure yaw, so its local down is world down and this places it 40
        // units under the player.
        RadarTransform.position += RadarTransform.TransformDirection(-Vector3.up * 40f);
        angles = RadarLookAtTransform.eulerAngles;
        // Copies only the yaw of RadarLookAtTransform, keeping the radar level.
        x = angles.y;
        RadarTransform.rotation = Quaternion.Euler(0f, x, 0f);
        // Turns the north marker toward NorthTrans.
        RadarNorthTrans.LookAt(NorthTrans);
    }

    public virtual void XPCheater()
    {
    }

    /// <summary>
    /// Nothing runs while the menu is up; otherwise map streaming, the supply drop and the health
    /// bar each advance one frame.
    /// </summary>
    public virtual void Update()
    {
        if (InMenu)
            return;
        MapAreas();
        ParachuteUpdate();
        HealthCheck();
    }

    /// <summary>
    /// Frame-counted supply drop: it waits ParachuteCountMax frames, spawns the parachute at a
    /// random spot, and after it is shot clears it 320 frames later; pickups are checked every
    /// frame in any state.
    /// </summary>
    public virtual void ParachuteUpdate()
    {
        // The tutorial and a dead player freeze the whole drop, pickups included.
        if (Tutorial || OurAIHumanCharController.RangerDead)
            return;
        if (ParachuteOff)
        {
            ParachuteCount++;
            // When the wait ends the parachute appears with both canopy layers and no crate; the
            // next wait length is drawn now, but counting only resumes after the drop is cleared.
            if (ParachuteCount >= ParachuteCountMax)
            {
                ParachuteOff = false;
                ParachuteShot = false;
                ParachuteObj.SetActive(true);
                ParachuteLayer1Obj.SetActive(true);
                ParachuteLayer2Obj.SetActive(true);
                ParachuteBoxObj.SetActive(false);
                ParachuteCount = 0;
                ParachuteCountMax = UnityEngine.Random.Range(1200, 12000);
                Vector3 position = ParachuteTransform.position;
                // Spawns 150 units up at x 30 to 499 and z 0 to 449, since the int overload
                // excludes its upper bound.
                position.y = 150;
                ParachuteTransform.position = position;
                Vector3 position2 = ParachuteTransform.position;
                position2.x = UnityEngine.Random.Range(30, 500);
                ParachuteTransform.position = position2;
                Vector3 position3 = ParachuteTransform.position;
                position3.z = UnityEngine.Random.Range(0, 450);
                ParachuteTransform.position = position3;
            }
        }
        // A parachute that is never shot stays up, because ParachuteOff stays false until this
        // explode timer runs out.
        if (ParachuteShot)
        {
            ParachuteExplodeCount++;
            if (ParachuteExplodeCount > 320)
            {
                ParachuteShot = false;
                ParachuteOff = true;
                ParachuteBoxObj.SetActive(false);
                ParachuteObj.SetActive(false);
            }
        }
        iLoop = 0;
        while (iLoop < 4)
        {
            if (ParachuteRewardsObj[iLoop].activeSelf)
            {
                PlayerDistance = Vector3.Distance(ParachuteRewardsTransform[iLoop].position, Ranger.position);
                // A pickup within 1.25 units is collected once: it is hidden first, so the next
                // frame skips it.
                if (!(PlayerDistance >= 1.25f))
                {
                    ParachuteRewardsObj[iLoop].SetActive(false);
                    if (iLoop == 0)
                        OurAIHumanCharController.PickUpGunClip();
                    if (iLoop == 1)
                        OurAIHumanCharController.PickUpGasCan();
                    if (iLoop == 2)
                        OurAIHumanCharController.PickUpMediKit();
                    if (iLoop == 3)
                        OurAIHumanCharController.PickUpPistolArrows();
                }
            }
            iLoop++;
        }
    }

    /// <summary>
    /// Called when the parachute is hit; the ParachuteShot guard ignores further hits until
    /// ParachuteUpdate clears the drop.
    /// </summary>
    public virtual void ParachuteExplode()
    {
        if (!ParachuteShot)
        {
            ParachuteShot = true;
            ParachuteExplodeCount = 0;
            ParachuteBoxObj.SetActive(true);
            ParachuteLayer1Obj.SetActive(false);
            ParachuteLayer2Obj.SetActive(false);
            ParachuteBoxTransform.position = ParachuteBoxStartTrans.position;
            // Rewards burst from a point 2 units above the crate start.
            ParachuteStartTrans.position = ParachuteBoxStartTrans.position;
            Vector3 position = ParachuteStartTrans.position;
            position.y = ParachuteStartTrans.position.y + 2f;
            ParachuteStartTrans.position = position;
            // All rewards are hidden, then Random.Range(1, 4) activates the first one to three in
            // index order, so the gun clip always drops and this method does not activate the
            // pistol arrows slot.
            iLoop = 0;
            while (iLoop < 4)
            {
                ParachuteRewardsObj[iLoop].SetActive(false);
                iLoop++;
            }
            rndIntNo = UnityEngine.Random.Range(1, 4);
            iLoop = 0;
            while (iLoop < rndIntNo)
            {
                ParachuteRewardsObj[iLoop].SetActive(true);
                // Velocity is zeroed before the reward is placed, so motion left from an earlier
                // drop does not carry over.
                ParachuteRewardsRigidbody[iLoop].velocity = new Vector3(0f, 0f, 0f);
                ParachuteRewardsTransform[iLoop].localPosition = Vector3.zero;
                ParachuteRewardsTransform[iLoop].rotation = Quaternion.Euler(new Vector3(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)));
                ParachuteRewardsTransform[iLoop].position = ParachuteStartTrans.position;
                // Force of 400 to 749 from the burst point, radius 3, upward modifier 4, throwing
                // rewards up and apart.
                ParachuteRewardsRigidbody[iLoop].AddExplosionForce(UnityEngine.Random.Range(400, 750), ParachuteStartTrans.position, 3f, 4f);
                iLoop++;
            }
            iLoop = 0;
            while (iLoop < 12)
            {
                ParachuteBoxPartsRigidbody[iLoop].velocity = new Vector3(0f, 0f, 0f);
                // Each crate piece is reset to its parent's origin with no rotation, then pushed
                // outward with 80 to 249 force, radius 3 and a small upward modifier of 0.3.
                ParachuteBoxPartsTransform[iLoop].localPosition = Vector3.zero;
                ParachuteBoxPartsTransform[iLoop].rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                ParachuteBoxPartsRigidbody[iLoop].AddExplosionForce(UnityEngine.Random.Range(80, 250), ParachuteBoxStartTrans.position, 3f, 0.3f);
                iLoop++;
            }
        }
    }

    /// <summary>
    /// Streams map areas round robin: each frame tests one area against the player's distance,
    /// loading or showing it when near and unloading or hiding it when far; the safari modes and
    /// the tutorial skip streaming.
    /// </summary>
    public virtual void MapAreas()
    {
        if (DinoSafariGame || Safari4x4Game || Tutorial)
            return;
        // Cycles through 1 to MapAreaMax - 1; with MapAreaMax 31, each of the 30 areas is tested
        // once every 30 frames.
        MapAreaTest++;
        if (MapAreaTest == MapAreaMax)
            MapAreaTest = 1;
        MapAreaDistance = Vector3.Distance(MapArea[MapAreaTest].position, Ranger.position);
        // Driving the jeep in rifle view raises the radius from 135 to 200 units so areas load
        // ahead of faster movement.
        if (OurShooterGameCamera.CanJeepDrive && OurShooterGameCamera.InJeepRifleCam)
            MapAreaCheckDistance = 200;
        else
            MapAreaCheckDistance = 135;
        if (!(MapAreaDistance >= MapAreaCheckDistance))
        {
            // A near area moves through three stages over successive sweeps: start the additive
            // load, find its root object by prefix and number once it exists, then keep it active.
            if (!MapAreaLoaded[MapAreaTest])
            {
                MapAreaLoaded[MapAreaTest] = true;
                MapAreaString = "Map" + MapAreaTest.ToString("f0");
                @async = Application.LoadLevelAdditiveAsync(MapAreaString);
            }
            else if (MapAreaObj[MapAreaTest] == null)
            {
                MapAreaString = MapAreaNameString[MapAreaTest] + MapAreaTest.ToString("f0");
                // Find returns null while the load is still running, and the next sweep tries
                // again.
                MapAreaObj[MapAreaTest] = GameObject.Find(MapAreaString);
            }
            else if (MapAreaObj[MapAreaTest] != null)
                MapAreaObj[MapAreaTest].SetActive(true);
        }
        else if (StreamVersion)
        {
            // The stream build destroys far areas and frees unused assets, except areas whose
            // portal flag is set; other builds only deactivate them.
            if (MapAreaLoaded[MapAreaTest] && !MapPortalAreaLoaded[MapAreaTest])
            {
                MapAreaString = MapAreaNameString[MapAreaTest] + MapAreaTest.ToString("f0");
                MapAreaObj[MapAreaTest] = GameObject.Find(MapAreaString);
                Destroy(MapAreaObj[MapAreaTest]);
                MapAreaLoaded[MapAreaTest] = false;
                Resources.UnloadUnusedAssets();
            }
        }
        else if (MapAreaObj[MapAreaTest] != null)
            MapAreaObj[MapAreaTest].SetActive(false);
    }

    /// <summary>
    /// Applies damage using the health stored in PlayerPrefs as the current value, saves the result
    /// and updates the HUD; for example 40 health and 15 damage leave 25 and a bar x scale of 50.
    /// </summary>
    public virtual void HealthMinus(int AnimalDamge)
    {
        HealthBarNo = PlayerPrefs.GetInt("HealthBarNoAmount");
        // The hit sound is not restarted while it is still playing, so rapid hits do not cut it
        // off.
        if (!HumanHitSound.isPlaying)
            HumanHitSound.Play();
        HealthBarNo -= AnimalDamge;
        if (HealthBarNo <= 0)
            HealthBarNo = 0;
        PlayerPrefs.SetInt("HealthBarNoAmount", HealthBarNo);
        HealthPercentLabel.text = HealthBarNo.ToString("f0") + "%";
        Vector3 localScale = HealthBarTransform.localScale;
        localScale.x = HealthBarNo * 2;
        HealthBarTransform.localScale = localScale;
        // Reaching 0 calls the player controller's OnDie; PrefsUpdate restores 15% the next time
        // it runs.
        if (HealthBarNo <= 0)
            OurAIHumanCharController.OnDie();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Clears the blood overlays, restarts the XP-loss tween and shows the continue button.
    /// </summary>
    public virtual void BloodFinished()
    {
        BloodSplashGUIObj.SetActive(false);
        BloodSlashGUIObj.SetActive(false);
        SungaAwayTweener.Reset();
        SungaAwayTweener.enabled = true;
        SungaAwayTweenGUIObj.SetActive(true);
        BloodSlashUITweener.Reset();
        BloodSplashUITweener.Reset();
        ContinueObj.SetActive(true);
    }

    /// <summary>
    /// Shows the health bar while a tracked creature is near and hides it after 125 frames without
    /// one; each group is tested on one frame of a 60-frame cycle: CrocIsTooFar on 1, BeeIsTooFar
    /// 5, InsIsTooFar 15, VelIsTooFar 20, MalIsTooFar 27, DunkleIsTooFar 35, ScarbIsTooFar 45.
    /// While paused the bar is hidden.
    /// </summary>
    public virtual void HealthCheck()
    {
        if (OurSceneController.GamePaused)
        {
            HealthAllObj.SetActive(false);
        }
        else
        {
            HealthCheckedYes = false;
            HealthCheckNo++;
            // Because a group is sampled once every 60 frames, a creature that stays near re-shows
            // the bar each cycle, well before the 125-frame hide.
            if (HealthCheckNo > 60)
                HealthCheckNo = 1;
            if (HealthCheckNo == 1 && !CrocIsTooFar)
                HealthCheckedYes = true;
            if (HealthCheckNo == 5)
            {
                iLoop = 0;
                while (iLoop < 5)
                {
                    if (!BeeIsTooFar[iLoop])
                        HealthCheckedYes = true;
                    iLoop++;
                }
            }
            if (HealthCheckNo == 15)
            {
                iLoop = 0;
                while (iLoop < 3)
                {
                    if (!InsIsTooFar[iLoop])
                        HealthCheckedYes = true;
                    iLoop++;
                }
            }
            if (HealthCheckNo == 20)
            {
                iLoop = 0;
                while (iLoop < 5)
                {
                    if (!VelIsTooFar[iLoop])
                        HealthCheckedYes = true;
                    iLoop++;
                }
            }
            if (HealthCheckNo == 27)
            {
                iLoop = 0;
                while (iLoop < 4)
                {
                    if (!MalIsTooFar[iLoop])
                        HealthCheckedYes = true;
                    iLoop++;
                }
            }
            if (HealthCheckNo == 35)
            {
                iLoop = 0;
                while (iLoop < 5)
                {
                    if (!DunkleIsTooFar[iLoop])
                        HealthCheckedYes = true;
                    iLoop++;
                }
            }
            if (HealthCheckNo == 45)
            {
                iLoop = 0;
                while (iLoop < 12)
                {
                    if (!ScarbIsTooFar[iLoop])
                        HealthCheckedYes = true;
                    iLoop++;
                }
            }
            if (HealthCheckedYes)
            {
                HealthAllObj.SetActive(true);
                // While index 41 is unlocked, the medikit count is hidden whenever the bar
                // appears.
                if (AnimalsUnlocked[41])
                    MediKitsAmountObj.SetActive(false);
                HealthAppearCount = 0;
            }
            else
            {
                // The count stops at 150, so the hide at 125 happens once per quiet spell.
                if (HealthAppearCount < 150)
                    HealthAppearCount++;
                if (HealthAppearCount == 125)
                    HealthAllObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the bar on demand and restarts the 125-frame hide countdown, just as a nearby creature
    /// would.
    /// </summary>
    public virtual void HealthTempShow()
    {
        HealthAllObj.SetActive(true);
        if (AnimalsUnlocked[41])
            MediKitsAmountObj.SetActive(false);
        HealthAppearCount = 0;
    }

    /// <summary>
    /// Restarts the XP-gain tween; AwardTweenerFinished applies AwardCalc when it ends.
    /// </summary>
    public virtual void ShotSomething()
    {
        SungaAwardTweener.Reset();
        SungaAwardTweenGUIObj.SetActive(true);
    }

    /// <summary>
    /// Only flushes PlayerPrefs to storage.
    /// </summary>
    public virtual void StatsSetUp(int AnimalKill)
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Restarts the fade colour tween from its start and shows the fade overlay; FadeOut hides it.
    /// </summary>
    public virtual void FadeInSetup()
    {
        FadeTweenColor.Reset();
        FadeTweenColor.enabled = true;
        FadeObj.SetActive(true);
    }

    public virtual void FadeOut()
    {
        FadeObj.SetActive(false);
    }

    /// <summary>
    /// Shows the XP penalty, using 5 when none is set so the label reads "-5XP"; the value itself
    /// is applied by AwayTweenerFinished.
    /// </summary>
    public virtual void AwayTweenerBegin()
    {
        if (AwardMinusCalc == 0f)
            AwardMinusCalc = 5f;
        SungaAwayLabel.text = "-" + AwardMinusCalc.ToString("f0") + "XP";
        SungaAwayTweener.Reset();
        SungaAwayTweener.enabled = true;
        SungaAwayTweenGUIObj.SetActive(true);
    }

    /// <summary>
    /// Adds the pending XP, and crossing 100 wraps the bar and awards one Sunga; for example 95.5
    /// plus 12 gives 107.5, truncated to 107, so the bar becomes 7 and the float is set to 7,
    /// dropping the .5.
    /// </summary>
    public virtual void AwardTweenerFinished()
    {
        SungaAwardTweenGUIObj.SetActive(false);
        SungaAwardTweener.Reset();
        XPLoadedSound.Play();
        XPBarFloatNo += AwardCalc;
        XPBarNo = (int)XPBarFloatNo;
        // Only one 100 is subtracted per call.
        if (XPBarNo >= 100)
        {
            XPBarNo -= 100;
            XPBarFloatNo = XPBarNo;
            SungaAmount++;
            PlayerPrefs.SetInt("SungaAmount", SungaAmount);
        }
        // Clears the pending award so it is applied only once.
        AwardCalc = 0f;
        XPSungaLabel.text = SungaAmount.ToString("f0");
        PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        XPPercentLabel.text = XPBarNo.ToString("f0") + "%";
        Vector3 localScale = XPBarTransform.localScale;
        localScale.x = XPBarNo * 2;
        XPBarTransform.localScale = localScale;
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Subtracts the penalty, defaulting to 5, and clamps at zero; for example 3.5 minus 5 gives
    /// -1.5, truncated to -1, so both values reset to 0.
    /// </summary>
    public virtual void AwayTweenerFinished()
    {
        SungaAwayTweenGUIObj.SetActive(false);
        if (AwardMinusCalc == 0f)
            AwardMinusCalc = 5f;
        XPBarFloatNo -= AwardMinusCalc;
        XPBarNo = (int)XPBarFloatNo;
        if (XPBarNo <= 0)
        {
            XPBarNo = 0;
            XPBarFloatNo = 0f;
        }
        // Clearing the penalty makes the next loss use the default of 5 unless something sets it
        // first.
        AwardMinusCalc = 0f;
        PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        XPPercentLabel.text = XPBarNo.ToString("f0") + "%";
        Vector3 localScale = XPBarTransform.localScale;
        localScale.x = XPBarNo * 2;
        XPBarTransform.localScale = localScale;
        PlayerPrefs.Save();
    }

    public virtual void Main()
    {
    }
    #endregion

}
