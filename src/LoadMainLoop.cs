/*
 * Awake sets up ads, in-app purchase objects, the screen, the quality level and orientation from
 * inspector flags. The Start coroutine then saves every flag to PlayerPrefs as 1 or 0. It loads a
 * chain of scenes additively, lighting one loading sprite before each step, and ends by adding
 * each selected game's menu scene. Awake runs before Start, so any LowVersion change made in Awake
 * decides whether DinoTreeBundle2 loads.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoadMainLoop : MonoBehaviour
{
	/// <summary>
	/// Inspector flags for platform and game; Start writes each one into a PlayerPrefs key of the
	/// same name.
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
	public bool AssassinGame;
	public bool IceAgeGame;
	public bool Safari2Game;
	public bool Dino2Game;
	public bool TrophyHuntGame;
	public bool DinoSafariGame;
	public bool Safari4x4Game;
	public bool LowVersion;
	/// <summary>
	/// Only indexes 1 to 11 are lit, one per loading step, by setting alpha to 1.
	/// </summary>
	public UISprite[] LoadingSymbolGUIImage = new UISprite[12];
	/// <summary>
	/// Holds the latest scene load; steps that start no load yield on whatever this still holds.
	/// </summary>
	public AsyncOperation async;
	public int AndroidQuality;
	public GameObject AmazonIAPManagerObj;
	public GameObject BlackberryIAPManagerObj;
	public GameObject AndroidInAppManagerObj;
	/// <summary>
	/// Handed to the ad plugin's test-device list in Awake.
	/// </summary>
	public string[] AdmobTestDevices = new string[] { "YOUR_ADMOB_TEST_DEVICE_ID" };

	public virtual void  Awake()
	{
		// Ads are set up for every build except KindleVersion; if several game flags are set, init
		// runs once for each one, in this order.
		if (!KindleVersion) {
			if (AssassinGame) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_ASSASSIN" );
			}
			if (IceAgeGame) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_ICEAGE" );
			}
			if (Safari2Game) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_SAFARI2" );
			}
			if (Dino2Game) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_DINO2" );
			}
			if (TrophyHuntGame) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_TROPHYHUNT" );
			}
			if (DinoSafariGame) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_DINOSAFARI" );
			}
			if (Safari4x4Game) {
				AdMobAndroid.init( "YOUR_ADMOB_AD_UNIT_ID_SAFARI4X4" );
			}
			AdMobAndroid.setTestDevices( AdmobTestDevices );
		}
		// DinoSafariGame and Safari4x4Game builds clear LowVersion here, which lets Start load
		// DinoTreeBundle2.
		if (BlackBerryVersion) {
			BlackberryIAPManagerObj.SetActive( true );
			if (DinoSafariGame || Safari4x4Game) {
				LowVersion = false;
			}
		}
		// Desktop builds use fullscreen 1024x768 with the cursor hidden.
		if (MacVersion || PCVersion) {
			Screen.SetResolution( 1024, 768, true );
			Screen.fullScreen = true;
			Screen.showCursor = false;
		}
		if (AndroidVersion) {
			// Android builds enable one of the two purchase manager objects, never both.
			if (KindleVersion || AmazonVersion) {
				AmazonIAPManagerObj.SetActive( true );
			} else {
				AndroidInAppManagerObj.SetActive( true );
			}
			if (!KindleVersion) {
				// A missing key reads as 0; stored levels above 2 clear LowVersion.
				AndroidQuality = PlayerPrefs.GetInt( "AndroidQuality" );
				// Passing false keeps expensive changes, such as anti-aliasing, from being applied
				// at this point.
				QualitySettings.SetQualityLevel( AndroidQuality, false );
				if (AndroidQuality > 2) {
					LowVersion = false;
				}
			}
		}
		Application.backgroundLoadingPriority = ThreadPriority.High;
		// A value of -1 leaves the frame rate at the platform default.
		Application.targetFrameRate = -1;
		// A value of -1 is SleepTimeout.NeverSleep, so the screen stays on.
		Screen.sleepTimeout = -1;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		// Only IpadVersion may rotate to both landscape sides; other builds stay in landscape
		// left.
		if (IpadVersion) {
			Screen.autorotateToLandscapeRight = true;
		} else {
			Screen.autorotateToLandscapeRight = false;
		}
		// Skips the OnGUI layout pass for this component.
		useGUILayout = false;
	}

	public virtual IEnumerator  Start()
	{
		// Every flag is written as either 1 or 0, so code that reads these keys later sees this
		// build's settings.
		if (StreamVersion) {
			PlayerPrefs.SetInt( "StreamVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "StreamVersion", 0 );
		}
		if (KindleVersion) {
			PlayerPrefs.SetInt( "KindleVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "KindleVersion", 0 );
		}
		if (AmazonVersion) {
			PlayerPrefs.SetInt( "AmazonVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "AmazonVersion", 0 );
		}
		if (IpadVersion) {
			PlayerPrefs.SetInt( "IpadVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "IpadVersion", 0 );
		}
		if (IphoneVersion) {
			PlayerPrefs.SetInt( "IphoneVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "IphoneVersion", 0 );
		}
		if (UniversalVersion) {
			PlayerPrefs.SetInt( "UniversalVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "UniversalVersion", 0 );
		}
		if (FreeVersion) {
			PlayerPrefs.SetInt( "FreeVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "FreeVersion", 0 );
		}
		if (PCVersion) {
			PlayerPrefs.SetInt( "PCVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "PCVersion", 0 );
		}
		if (MacVersion) {
			PlayerPrefs.SetInt( "MacVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "MacVersion", 0 );
		}
		if (AndroidVersion) {
			PlayerPrefs.SetInt( "AndroidVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "AndroidVersion", 0 );
		}
		if (BlackBerryVersion) {
			PlayerPrefs.SetInt( "BlackBerryVersion", 1 );
		} else {
			PlayerPrefs.SetInt( "BlackBerryVersion", 0 );
		}
		if (Win8Version) {
			PlayerPrefs.SetInt( "Win8Version", 1 );
		} else {
			PlayerPrefs.SetInt( "Win8Version", 0 );
		}
		if (WP8Version) {
			PlayerPrefs.SetInt( "WP8Version", 1 );
		} else {
			PlayerPrefs.SetInt( "WP8Version", 0 );
		}
		if (AssassinGame) {
			PlayerPrefs.SetInt( "AssassinGame", 1 );
		} else {
			PlayerPrefs.SetInt( "AssassinGame", 0 );
		}
		if (IceAgeGame) {
			PlayerPrefs.SetInt( "IceAgeGame", 1 );
		} else {
			PlayerPrefs.SetInt( "IceAgeGame", 0 );
		}
		if (Safari2Game) {
			PlayerPrefs.SetInt( "Safari2Game", 1 );
		} else {
			PlayerPrefs.SetInt( "Safari2Game", 0 );
		}
		if (Dino2Game) {
			PlayerPrefs.SetInt( "Dino2Game", 1 );
		} else {
			PlayerPrefs.SetInt( "Dino2Game", 0 );
		}
		if (TrophyHuntGame) {
			PlayerPrefs.SetInt( "TrophyHuntGame", 1 );
		} else {
			PlayerPrefs.SetInt( "TrophyHuntGame", 0 );
		}
		if (DinoSafariGame) {
			PlayerPrefs.SetInt( "DinoSafariGame", 1 );
		} else {
			PlayerPrefs.SetInt( "DinoSafariGame", 0 );
		}
		if (Safari4x4Game) {
			PlayerPrefs.SetInt( "Safari4x4Game", 1 );
		} else {
			PlayerPrefs.SetInt( "Safari4x4Game", 0 );
		}
		// Writes the keys to disk before the scene loads begin.
		PlayerPrefs.Save();
		// Color is a struct, so it is copied, changed, then assigned back to update the sprite.
		Color color = LoadingSymbolGUIImage[1].color;
		color.a = 1;
		LoadingSymbolGUIImage[1].color = color;
		// Each yield on an operation suspends until that additive load finishes, then the next
		// sprite lights.
		async = Application.LoadLevelAdditiveAsync( "MenuBundle1Scene" );
		yield return async;
		color = LoadingSymbolGUIImage[2].color;
		color.a = 1;
		LoadingSymbolGUIImage[2].color = color;
		async = Application.LoadLevelAdditiveAsync( "MenuBundle2Scene" );
		yield return async;
		color = LoadingSymbolGUIImage[3].color;
		color.a = 1;
		LoadingSymbolGUIImage[3].color = color;
		// DinoSafariGame and Safari4x4Game builds skip the three area bundles, so these yields
		// wait again on the finished MenuBundle2Scene load.
		if (!DinoSafariGame && !Safari4x4Game) {
			async = Application.LoadLevelAdditiveAsync( "AssassinWaterBundle" );
		}
		yield return async;
		color = LoadingSymbolGUIImage[4].color;
		color.a = 1;
		LoadingSymbolGUIImage[4].color = color;
		if (!DinoSafariGame && !Safari4x4Game) {
			async = Application.LoadLevelAdditiveAsync( "SafariAreaBundle" );
		}
		yield return async;
		color = LoadingSymbolGUIImage[5].color;
		color.a = 1;
		LoadingSymbolGUIImage[5].color = color;
		if (!DinoSafariGame && !Safari4x4Game) {
			async = Application.LoadLevelAdditiveAsync( "IceAgeAreaBundle" );
		}
		yield return async;
		color = LoadingSymbolGUIImage[6].color;
		color.a = 1;
		LoadingSymbolGUIImage[6].color = color;
		async = Application.LoadLevelAdditiveAsync( "MenuBundle3Scene" );
		yield return async;
		color = LoadingSymbolGUIImage[7].color;
		color.a = 1;
		LoadingSymbolGUIImage[7].color = color;
		// Only those two builds load the tree bundles, and the second one loads only when
		// LowVersion and KindleVersion are both false.
		if (DinoSafariGame || Safari4x4Game) {
			async = Application.LoadLevelAdditiveAsync( "DinoTreeBundle1" );
		}
		yield return async;
		color = LoadingSymbolGUIImage[8].color;
		color.a = 1;
		LoadingSymbolGUIImage[8].color = color;
		if (DinoSafariGame || Safari4x4Game) {
			if (!LowVersion && !KindleVersion) {
				async = Application.LoadLevelAdditiveAsync( "DinoTreeBundle2" );
			}
		}
		yield return async;
		color = LoadingSymbolGUIImage[9].color;
		color.a = 1;
		LoadingSymbolGUIImage[9].color = color;
		// Every build loads exactly one of these two area bundles.
		if (DinoSafariGame || Safari4x4Game) {
			async = Application.LoadLevelAdditiveAsync( "Dino4x4AreaBundle" );
		} else {
			async = Application.LoadLevelAdditiveAsync( "DinoAreaBundle" );
		}
		yield return async;
		color = LoadingSymbolGUIImage[10].color;
		color.a = 1;
		LoadingSymbolGUIImage[10].color = color;
		// Yields again on the same finished operation before the last sprite lights.
		yield return async;
		color = LoadingSymbolGUIImage[11].color;
		color.a = 1;
		LoadingSymbolGUIImage[11].color = color;
		// Menus load additively and synchronously; each game flag that is set adds its own menu
		// scene, so several set flags add several menus.
		if (AssassinGame) {
			Application.LoadLevelAdditive( "AssassinMenuScene" );
		}
		if (DinoSafariGame) {
			Application.LoadLevelAdditive( "DinoSafariMenuScene" );
		}
		if (Dino2Game) {
			Application.LoadLevelAdditive( "DinoSafari2MenuScene" );
		}
		if (IceAgeGame) {
			Application.LoadLevelAdditive( "IceAgeMenuScene" );
		}
		if (Safari2Game) {
			Application.LoadLevelAdditive( "Safari2MenuScene" );
		}
		if (Safari4x4Game) {
			Application.LoadLevelAdditive( "Safari4x4MenuScene" );
		}
		if (TrophyHuntGame) {
			Application.LoadLevelAdditive( "TrophyHuntMenuScene" );
		}
	}

	public virtual void  Main()
	{
	}

}
