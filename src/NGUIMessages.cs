/*
 * Runs the pause map screen: pausing opens an animated scroll, and the map UI fades in partway
 * through the animation. When the animation ends, marker objects are placed at the world positions
 * of the player, the vehicles and the animals. Closing reverses this and rebuilds the HUD for
 * whatever the player is doing at that moment. PauseClicked starts opening, PauseResumeClicked
 * starts closing, and Update finishes each step once its animation has stopped. The three map
 * flags track which step is in progress. Restart puts the screen back to hidden with no step in
 * progress.
 */
using System;
using UnityEngine;

[Serializable]
public class NGUIMessages : MonoBehaviour
{

	// main menu or this script? vars
	public bool GamePaused;
	/// <summary>
	/// Chooses which keys Update listens for while the map is hidden; Restart copies it from
	/// OurSceneController.
	/// </summary>
	public bool MobileVersion;
	// map
	public GameObject MapObj;
	/// <summary>
	/// Each of these tweeners is Reset before it is enabled, so its fade starts again from the
	/// beginning every time the map opens.
	/// </summary>
	public UITweener MapTweenAlpha;
	public UITweener MapQuestScrollAlpha;
	public UITweener MapOptionsScrollAlpha;
	public UITweener MapHomeAlpha;
	public UITweener MapCompassAlpha;
	public UITweener MapQuestWordAlpha;
	public UITweener MapOptionsWordAlpha;
	public GameObject MapQuestObj;
	public GameObject MapScrollObj;
	public Animation MapScrollAnimation;
	/// <summary>
	/// Set partway through opening and cleared only when the close animation has finished; it makes
	/// the fade-in run once per opening and blocks the pause keys while the map is up.
	/// </summary>
	public bool MapIsShowing;
	/// <summary>
	/// These two flags choose the branch of Update: opening is checked first, then closing,
	/// otherwise the idle branch runs; PauseResumeClicked clears opening as it sets closing, so
	/// normally only one is true.
	/// </summary>
	public bool MapScrollOpening;
	public bool MapScrollClosing;
	// map gc parent object and cameras
	public GameObject MapAllObjects;
	public GameObject MapCamera;
	/// <summary>
	/// These flags decide which vehicle markers appear when opening finishes; in the ice age game
	/// MapBikeOn shows the skidoo marker instead of the bike marker.
	/// </summary>
	public bool MapHorseOn;
	public bool MapBikeOn;
	public bool MapJeepOn;
	public GameObject MapHorseObj;
	public GameObject MapBikeObj;
	public GameObject MapJeepObj;
	public GameObject MapSkidooObj;
	// map gc normal animal Transforms
	public Transform MapAssassinTransform;
	public Transform MapRangerTransform;
	public Transform MapJeepTransform;
	public Transform MapBikeTransform;
	public Transform MapHorseTransform;
	public Transform MapSkidooTransform;
	public Transform MapElephantTransform;
	public Transform MapGiraffeTransform;
	public Transform MapReedBuckTransform;
	public Transform MapWildeBeastTransform;
	public Transform MapZebraTransform;
	public Transform MapRhinoTransform;
	public Transform MapLionTransform;
	public Transform MapLionessTransform;
	public Transform MapLemurTransform;
	public Transform MapOstrichTransform;
	public Transform MapWarthogTransform;
	public Transform MapBuffaloTransform;
	public Transform MapBearTransform;
	public Transform MapWolfTransform;
	public Transform MapMammothTransform;
	public Transform MapMegalocerosTransform;
	public Transform MapSabertoothTransform;
	public Transform MapWoolyRhinoTransform;
	public Transform MapDoedicurusTransform;
	public Transform MapDiatrymaTransform;
	public Transform MapDilophosaurusTransform;
	public Transform MapTRexTransform;
	public Transform MapTriceratopsTransform;
	public Transform MapParasaurolohusTransform;
	public Transform MapEuoplocephalusTransform;
	public Transform MapSpinosaurusTransform;
	public Transform MapDimetrodonTransform;
	public Transform MapBadgerTransform;
	public Transform MapBisonTransform;
	public Transform MapFoxTransform;
	public Transform MapMallardTransform;
	public Transform MapMooseTransform;
	public Transform MapSquirrelTransform;
	public Transform MapStagTransform;
	public Transform MapWildBoarTransform;
	// map gc animal for quests Transforms
	public Transform MapGCAssassinTransform;
	public Transform MapGCRangerTransform;
	public Transform MapGCJeepTransform;
	public Transform MapGCBikeTransform;
	public Transform MapGCHorseTransform;
	public Transform MapGCSkidooTransform;
	public GameObject MapGCAssassinObj;
	public GameObject MapGCRangerObj;
	public Transform MapGCElephantTransform;
	public Transform MapGCGiraffeTransform;
	public Transform MapGCReedBuckTransform;
	public Transform MapGCWildeBeastTransform;
	public Transform MapGCZebraTransform;
	public Transform MapGCRhinoTransform;
	public Transform MapGCLionTransform;
	public Transform MapGCLionessTransform;
	public Transform MapGCLemurTransform;
	public Transform MapGCOstrichTransform;
	public Transform MapGCWarthogTransform;
	public Transform MapGCBuffaloTransform;
	public Transform MapGCBearTransform;
	public Transform MapGCWolfTransform;
	public Transform MapGCMammothTransform;
	public Transform MapGCMegalocerosTransform;
	public Transform MapGCSabertoothTransform;
	public Transform MapGCWoolyRhinoTransform;
	public Transform MapGCDoedicurusTransform;
	public Transform MapGCDiatrymaTransform;
	public Transform MapGCDilophosaurusTransform;
	public Transform MapGCTRexTransform;
	public Transform MapGCTriceratopsTransform;
	public Transform MapGCParasaurolohusTransform;
	public Transform MapGCEuoplocephalusTransform;
	public Transform MapGCSpinosaurusTransform;
	public Transform MapGCDimetrodonTransform;
	public Transform MapGCBadgerTransform;
	public Transform MapGCBisonTransform;
	public Transform MapGCFoxTransform;
	public Transform MapGCMallardTransform;
	public Transform MapGCMooseTransform;
	public Transform MapGCSquirrelTransform;
	public Transform MapGCStagTransform;
	public Transform MapGCWildBoarTransform;
	/// <summary>
	/// Indexed by OurQuest.AnimalQuestNo to pick the marker of the current quest animal; every use
	/// checks the slot for null first.
	/// </summary>
	public GameObject[] MapGCObj;
	/// <summary>
	/// Frame counter that throttles MapUpdatePositions so markers move only on every thirtieth
	/// call.
	/// </summary>
	public int MapUpdateCount;
	/// <summary>
	/// Shared counter for the marker-hiding loops in Update, PauseResumeClicked and Restart; none
	/// of these loops runs inside another, so the shared value is never overwritten mid-loop.
	/// </summary>
	public int iLoop;
	// gyroscope
	public bool GyroOn;
	// game camera
	public Camera GameCamera;
	/// <summary>
	/// Field of view saved by PauseClicked before it forces 60; it is written back only on the
	/// rifle-in-jeep path when the map closes.
	/// </summary>
	public float GameCameraOldView;
	// game camera hud
	public GameObject WeaponsGUIObj;
	public GameObject GunFireObj;
	public GameObject GunAimTarget;
	public GameObject JoyLeftObj;
	public GameObject JoyRightObj;
	public GameObject PauseButtonObj;
	public GameObject RiffleAllObj;
	public GameObject ScopeHDObj;
	public GameObject SliderZoomObj;
	public GameObject JeepZoom;
	public GameObject JeepZoomOut;
	public GameObject WalkButtonBike;
	public GameObject WalkButtonJeep;
	public GameObject WalkButtonHorse;
	public GameObject DriverSteerGUIObj;
	public GameObject BrakeGoGUIObj;
	/// <summary>
	/// Records in PauseClicked whether the aim target was visible just before the HUD is hidden.
	/// </summary>
	public bool WasGunAimTargetOn;
	// sounds
	public AudioSource ButtonSound;
	public AudioSource ScrollSound;
	/// <summary>
	/// Root object that receives the MakePause and UnPause broadcasts; with DontRequireReceiver,
	/// children that lack those methods are skipped without error.
	/// </summary>
	public GameObject AnimalsObj;
	// other scripts
	public DinosaurMainLoop OurDinoMainLoop;
	/// <summary>
	/// Found by name in Start; used only to send the ad messages.
	/// </summary>
	public GameObject OurMenuScriptObj;
	public UIJoystick OurUIJoystick;
	public UIJoystick OurUIRightJoystick;
	public CarMain OurJeep;
	public BikeMain OurBike;
	public AHorseCharacterController OurHorse;
	public Quest OurQuest;
	public SceneController OurSceneController;
	public ShooterGameCamera OurShooterGameCamera;
	public AIHumanCharacterControllerJS OurAIHumanCharController;
	public WeaponStateController OurWeaponStateController;
	

	/// <summary>
	/// Gives the array a default of 30 slots; for a serialized field, Unity replaces this with the
	/// Inspector's array when the component loads.
	/// </summary>
	public NGUIMessages ()
	{
		MapGCObj = new GameObject[30];
	}

	
	public virtual void Start ()
	{
		// Looked up once by object name; GameObject.Find returns null when no active object has
		// that name.
		OurMenuScriptObj = GameObject.Find("MenuMainLoop");
	}

	/// <summary>
	/// Advances the open/close state each frame by polling the scroll animation instead of using
	/// animation events; with no transition in progress it refreshes markers while the map is up
	/// and checks the pause keys.
	/// </summary>
	public virtual void Update ()
	{
		// opening map
		if (MapScrollOpening == true)
		{
			// The map UI starts fading in once the open animation passes 40 percent of its length,
			// so the map appears while the scroll is still unrolling.
			if (MapScrollAnimation["ScrollQuestOpen"].normalizedTime > 0.4f)
			{
				// normalizedTime stays above 0.4 for many frames, and this guard keeps the fades
				// from being reset again on each of those frames.
				if (MapIsShowing == false)
				{
					MapIsShowing = true;

					MapObj.SetActive(true);
					MapTweenAlpha.Reset();
					MapTweenAlpha.enabled = true;
					MapQuestScrollAlpha.Reset();
					MapQuestScrollAlpha.enabled = true;
					MapOptionsScrollAlpha.Reset();
					MapOptionsScrollAlpha.enabled = true;
					MapHomeAlpha.Reset();
					MapHomeAlpha.enabled = true;
					MapCompassAlpha.Reset();
					MapCompassAlpha.enabled = true;
					// In the tutorial the quest panel stays hidden and its word fade is not
					// started; the options word fades in either way.
					if (OurDinoMainLoop.Tutorial == true)
					{
						// tutorial
						MapQuestObj.SetActive(false);
					}
						else
					{
						// all other stages
						MapQuestObj.SetActive(true);
						MapQuestWordAlpha.Reset();
						MapQuestWordAlpha.enabled = true;
					}
					MapOptionsWordAlpha.Reset();
					MapOptionsWordAlpha.enabled = true;
				}

			}
			// Runs once the open animation is no longer playing; this clears MapScrollOpening, so
			// the marker setup below happens only once per opening.
			if (MapScrollAnimation.IsPlaying("ScrollQuestOpen") == false)
			{
				MapScrollOpening = false;

				MapAllObjects.SetActive(true);
				// Starting the counter at 30 makes the call below refresh at once: 30 increments
				// to 31, which is over 29, so the animal markers move now instead of 30 frames
				// later.
				MapUpdateCount = 30;
				MapUpdatePositions();

				// animal quests, show correct gc object
				if (OurDinoMainLoop.AssassinGame == true)
				{
					MapGCAssassinObj.SetActive(true);
					MapGCRangerObj.SetActive(false);
				}
					else
				{
					MapGCAssassinObj.SetActive(false);
					MapGCRangerObj.SetActive(true);
				}
				// Each marker copies the world x and z but takes a fixed y chosen by its type:
				// assassin 15, ranger 14, jeep 13, bike or skidoo 12, horse 11. These sit above
				// the animal markers, which use heights 1 to 9.
				MapGCAssassinTransform.position = MapAssassinTransform.position;
				{
					Vector3 position = MapGCAssassinTransform.position;
					position.y = 15;
					MapGCAssassinTransform.position = position;
				}
				MapGCRangerTransform.position = MapRangerTransform.position;
				{
					Vector3 position = MapGCRangerTransform.position;
					position.y = 14;
					MapGCRangerTransform.position = position;
				}
				MapGCJeepTransform.position = MapJeepTransform.position;
				{
					Vector3 position = MapGCJeepTransform.position;
					position.y = 13;
					MapGCJeepTransform.position = position;
				}
				// The skidoo and the bike share height 12, and only one of them is positioned,
				// depending on the ice age game flag.
				if (OurDinoMainLoop.IceAgeGame == true)
				{
					MapGCSkidooTransform.position = MapSkidooTransform.position;
					{
						Vector3 position = MapGCSkidooTransform.position;
						position.y = 12;
						MapGCSkidooTransform.position = position;
					}
				}
					else
				{
					MapGCBikeTransform.position = MapBikeTransform.position;
					{
						Vector3 position = MapGCBikeTransform.position;
						position.y = 12;
						MapGCBikeTransform.position = position;
					}
				}
				MapGCHorseTransform.position = MapHorseTransform.position;
				{
					Vector3 position = MapGCHorseTransform.position;
					position.y = 11;
					MapGCHorseTransform.position = position;
				}

				// animal game, start by turning off all gc
				for (iLoop = 1; iLoop < 36; iLoop++)
				{
					// Hides the non-null quest-animal markers from index 1 upward before the one
					// for the current quest is switched back on.
					if (MapGCObj[iLoop] != null) {MapGCObj[iLoop].SetActive(false);}
				}
				// In the tutorial no quest animal or vehicle marker is shown; only the player,
				// jeep and animal-group markers positioned above remain.
				if (OurDinoMainLoop.Tutorial == true)
				{
					// tutorial
					if (MapGCObj[OurQuest.AnimalQuestNo] != null) {MapGCObj[OurQuest.AnimalQuestNo].SetActive(false);}
					MapHorseObj.SetActive(false);
					MapBikeObj.SetActive(false);
					MapJeepObj.SetActive(false);
					MapSkidooObj.SetActive(false);
				}
					else
				{
					// show correct animal for animal quest
					if (MapGCObj[OurQuest.AnimalQuestNo] != null) {MapGCObj[OurQuest.AnimalQuestNo].SetActive(true);}
					// other transport
					if (MapHorseOn == true) {MapHorseObj.SetActive(true);} else {MapHorseObj.SetActive(false);}
					if (MapJeepOn == true) {MapJeepObj.SetActive(true);} else {MapJeepObj.SetActive(false);}
					// MapBikeOn stands for the skidoo in the ice age game, so the bike marker is
					// forced off there, and the skidoo marker is forced off everywhere else.
					if (OurDinoMainLoop.IceAgeGame == true)
					{
						if (MapBikeOn == true) {MapSkidooObj.SetActive(true);} else {MapSkidooObj.SetActive(false);}
						MapBikeObj.SetActive(false);
					} else {
						if (MapBikeOn == true) {MapBikeObj.SetActive(true);} else {MapBikeObj.SetActive(false);}
						MapSkidooObj.SetActive(false);
					}
				}
			}
		}
		// closing map
		else if (MapScrollClosing == true)
		{
			// Once the close animation has stopped, the game is unpaused and the HUD is rebuilt
			// from the current vehicle and weapon state, not from what was showing before the
			// pause.
			if (MapScrollAnimation.IsPlaying("ScrollQuestClose") == false)
			{
				MapScrollClosing = false;
				MapIsShowing = false;

				// resume and show hud
				AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
				// The map contents were already hidden by PauseResumeClicked; only the scroll
				// itself is left to hide now.
				MapScrollObj.SetActive(false);
				MapTweenAlpha.Reset();
				MapTweenAlpha.enabled = true;
				MapTweenAlpha.Reset();
				// The scene controller is unpaused here, but the shooter camera is unpaused only
				// at the end of this block, after the HUD and joysticks are set.
				OurSceneController.GamePaused = false;
				
				// The aim target first follows the gun state; the checks after this can hide it
				// for a jeep driver or force it on for the rifle seat.
				if (OurWeaponStateController.gunOn == true) {GunAimTarget.SetActive(true);} else {GunAimTarget.SetActive(false);}

				// Driving the jeep without holding the rifle hides the aim target even when the
				// gun is on.
				if (OurJeep.CanJeepDrive == true && OurJeep.JeepPickRiffle == false) {GunAimTarget.SetActive(false);}

				JoyLeftObj.SetActive(true);
				// True only when the player is not in the jeep, on the bike or on the horse; per
				// the comment below, this also covers riding the skidoo, which uses the bike
				// flags.
				if (OurJeep.CanJeepDrive == false && OurJeep.JeepPickRiffle == false && OurBike.BikeRide == false && OurHorse.HorseRide == false)
				// stand up, or on skidoo (bike)
				{
					// we need right joystick, gyro or ui
					if (!(OurDinoMainLoop.GyroOn))
					{
						JoyRightObj.SetActive(true);
					}
					WeaponsGUIObj.SetActive(true);
				}
				// Rifle seat in the jeep: the scope, rifle, zoom slider and aim target come back,
				// and the field of view saved before pausing is restored.
				if (OurJeep.JeepPickRiffle == true)
				{
					// safari game, enables zoom and scope, aiming control
					GunAimTarget.SetActive(true);
					ScopeHDObj.SetActive(true);
					RiffleAllObj.SetActive(true);
					SliderZoomObj.SetActive(true);
					// jeep zoom button hide
					JeepZoomOut.SetActive(true);
					// handbrake in 4x4 driver steer
					if (OurJeep.DriverSteer == true)
					{
						BrakeGoGUIObj.SetActive(true);
					}
					// This is the only path that writes GameCameraOldView back; on the other paths
					// the field of view stays at the 60 set when pausing.
					GameCamera.fieldOfView = GameCameraOldView;
				}
				// Driving the jeep: the walk and zoom buttons return, and the steering HUD is
				// shown only in the dino safari and 4x4 safari games.
				if (OurJeep.CanJeepDrive == true)
				{
					// in jeep
					WalkButtonJeep.SetActive(true);
					JeepZoom.SetActive(true);
					if (OurDinoMainLoop.DinoSafariGame == true || OurDinoMainLoop.Safari4x4Game == true)
					{
						DriverSteerGUIObj.SetActive(true);
					}
				}
				if (OurBike.BikeRide == true)
				{
					// on bike
					WalkButtonBike.SetActive(true);
				}
				if (OurHorse.HorseRide == true)
				{
					// on horse
					WalkButtonHorse.SetActive(true);
				}
				// The pause button returns on every path, so the map can be opened again.
				PauseButtonObj.SetActive(true);

				// reset joystick
				if (JoyLeftObj.activeSelf == true)
				{
					// These run after the HUD above is switched on, so activeSelf already reflects
					// the rebuilt HUD, and only visible joysticks are reset.
					OurUIJoystick.ResetPoJoystick();
				}
				if (JoyRightObj.activeSelf == true)
				{
					OurUIRightJoystick.ResetPoJoystick();
				}
				OurShooterGameCamera.GamePaused = false;
			}

		}
		else
		{
			// Neither transition is running; while the map is up, markers keep moving with the
			// throttled refresh.
			if (MapIsShowing == true)
			{
				MapUpdatePositions();
			}

			// mobile or pc version - pause key
			if (MobileVersion == false && MapIsShowing == false)
			{
				// pc use keys...
				if (Input.GetKeyDown("escape"))
				{
					// On PC, Escape and M both open the map, and only while it is hidden, since
					// this branch runs only when no transition is in progress.
					PauseClicked();
				}
				if (Input.GetKeyDown("m")) {PauseClicked();}
			}
				else if (MobileVersion == true && MapIsShowing == false)
			{
				// On mobile the space key runs the resume path rather than the pause path.
				if (Input.GetKeyDown("space"))
				{
					// just to test pause otherwise its phone key
					// since its pause key, use resume code
					PauseResumeClicked();
				}
			}
		}
	}


	/// <summary>
	/// Moves the animal markers to match their animals, but only when the counter goes over 29.
	/// While the map is up the counter counts 1 to 30 over thirty frames and then refreshes, so the
	/// markers update about once every thirty Update calls. Which groups are copied depends on the
	/// game-mode flags, and more than one group can run.
	/// </summary>
	public virtual void MapUpdatePositions ()
	{
		MapUpdateCount++;
		// Reset to 0 so the next refresh is again thirty calls away.
		if (MapUpdateCount > 29)
		{
			MapUpdateCount = 0;

			// data8 big hunt game, or assassin game
			// set dinosaurs places
			if (OurDinoMainLoop.Safari4x4Game == true || OurDinoMainLoop.Safari2Game == true || OurDinoMainLoop.AssassinGame == true)
			{
				// Safari animals get fixed heights from 1 to 8. Some share a height, for example
				// lion and lemur both at 7 and elephant and buffalo both at 4.
				MapGCElephantTransform.position = MapElephantTransform.position;
				{
					Vector3 position = MapGCElephantTransform.position;
					position.y = 4;
					MapGCElephantTransform.position = position;
				}
				MapGCGiraffeTransform.position = MapGiraffeTransform.position;
				{
					Vector3 position = MapGCGiraffeTransform.position;
					position.y = 5;
					MapGCGiraffeTransform.position = position;
				}
				MapGCReedBuckTransform.position = MapReedBuckTransform.position;
				{
					Vector3 position = MapGCReedBuckTransform.position;
					position.y = 1;
					MapGCReedBuckTransform.position = position;
				}
				MapGCWildeBeastTransform.position = MapWildeBeastTransform.position;
				{
					Vector3 position = MapGCWildeBeastTransform.position;
					position.y = 2;
					MapGCWildeBeastTransform.position = position;
				}
				MapGCZebraTransform.position = MapZebraTransform.position;
				{
					Vector3 position = MapGCZebraTransform.position;
					position.y = 3;
					MapGCZebraTransform.position = position;
				}
				MapGCRhinoTransform.position = MapRhinoTransform.position;
				{
					Vector3 position = MapGCRhinoTransform.position;
					position.y = 6;
					MapGCRhinoTransform.position = position;
				}
				MapGCLionTransform.position = MapLionTransform.position;
				{
					Vector3 position = MapGCLionTransform.position;
					position.y = 7;
					MapGCLionTransform.position = position;
				}
				MapGCLionessTransform.position = MapLionessTransform.position;
				{
					Vector3 position = MapGCLionessTransform.position;
					position.y = 8;
					MapGCLionessTransform.position = position;
				}
				MapGCLemurTransform.position = MapLemurTransform.position;
				{
					Vector3 position = MapGCLemurTransform.position;
					position.y = 7;
					MapGCLemurTransform.position = position;
				}
				MapGCOstrichTransform.position = MapOstrichTransform.position;
				{
					Vector3 position = MapGCOstrichTransform.position;
					position.y = 6;
					MapGCOstrichTransform.position = position;
				}
				MapGCWarthogTransform.position = MapWarthogTransform.position;
				{
					Vector3 position = MapGCWarthogTransform.position;
					position.y = 5;
					MapGCWarthogTransform.position = position;
				}
				MapGCBuffaloTransform.position = MapBuffaloTransform.position;
				{
					Vector3 position = MapGCBuffaloTransform.position;
					position.y = 4;
					MapGCBuffaloTransform.position = position;
				}
			}
			// data 8 only, ice age
			if (OurDinoMainLoop.IceAgeGame == true || OurDinoMainLoop.AssassinGame == true)
			{
				// Ice age animals; the assassin game also sets this group, together with the
				// safari and dinosaur groups.
				MapGCBearTransform.position = MapBearTransform.position;
				{
					Vector3 position = MapGCBearTransform.position;
					position.y = 5;
					MapGCBearTransform.position = position;
				}
				MapGCWolfTransform.position = MapWolfTransform.position;
				{
					Vector3 position = MapGCWolfTransform.position;
					position.y = 4;
					MapGCWolfTransform.position = position;
				}
				MapGCMammothTransform.position = MapMammothTransform.position;
				{
					Vector3 position = MapGCMammothTransform.position;
					position.y = 2;
					MapGCMammothTransform.position = position;
				}
				MapGCMegalocerosTransform.position = MapMegalocerosTransform.position;
				{
					Vector3 position = MapGCMegalocerosTransform.position;
					position.y = 1;
					MapGCMegalocerosTransform.position = position;
				}
				MapGCSabertoothTransform.position = MapSabertoothTransform.position;
				{
					Vector3 position = MapGCSabertoothTransform.position;
					position.y = 6;
					MapGCSabertoothTransform.position = position;
				}
				MapGCWoolyRhinoTransform.position = MapWoolyRhinoTransform.position;
				{
					Vector3 position = MapGCWoolyRhinoTransform.position;
					position.y = 3;
					MapGCWoolyRhinoTransform.position = position;
				}
				MapGCDoedicurusTransform.position = MapDoedicurusTransform.position;
				{
					Vector3 position = MapGCDoedicurusTransform.position;
					position.y = 7;
					MapGCDoedicurusTransform.position = position;
				}
				MapGCDiatrymaTransform.position = MapDiatrymaTransform.position;
				{
					Vector3 position = MapGCDiatrymaTransform.position;
					position.y = 8;
					MapGCDiatrymaTransform.position = position;
				}
			}
			// data 9, or data 8 dino game (not big hunt)
			if (OurDinoMainLoop.DinoSafariGame == true || OurDinoMainLoop.AssassinGame == true || OurDinoMainLoop.Dino2Game == true)
			{
				// Dinosaur group, used by the dino safari, dino 2 and assassin games, with heights
				// 1 to 7.
				MapGCDilophosaurusTransform.position = MapDilophosaurusTransform.position;
				{
					Vector3 position = MapGCDilophosaurusTransform.position;
					position.y = 4;
					MapGCDilophosaurusTransform.position = position;
				}
				MapGCTRexTransform.position = MapTRexTransform.position;
				{
					Vector3 position = MapGCTRexTransform.position;
					position.y = 5;
					MapGCTRexTransform.position = position;
				}
				MapGCTriceratopsTransform.position = MapTriceratopsTransform.position;
				{
					Vector3 position = MapGCTriceratopsTransform.position;
					position.y = 2;
					MapGCTriceratopsTransform.position = position;
				}
				MapGCParasaurolohusTransform.position = MapParasaurolohusTransform.position;
				{
					Vector3 position = MapGCParasaurolohusTransform.position;
					position.y = 1;
					MapGCParasaurolohusTransform.position = position;
				}
				MapGCEuoplocephalusTransform.position = MapEuoplocephalusTransform.position;
				{
					Vector3 position = MapGCEuoplocephalusTransform.position;
					position.y = 3;
					MapGCEuoplocephalusTransform.position = position;
				}
				MapGCSpinosaurusTransform.position = MapSpinosaurusTransform.position;
				{
					Vector3 position = MapGCSpinosaurusTransform.position;
					position.y = 6;
					MapGCSpinosaurusTransform.position = position;
				}
				MapGCDimetrodonTransform.position = MapDimetrodonTransform.position;
				{
					Vector3 position = MapGCDimetrodonTransform.position;
					position.y = 7;
					MapGCDimetrodonTransform.position = position;
				}
			}
			// data8 trophy hunt
			if (OurDinoMainLoop.TrophyHuntGame == true)
			{
				// The trophy hunt repeats the bear and wolf copies with the same heights 5 and 4
				// as the ice age group, so both groups give the same result for those two markers.
				MapGCBearTransform.position = MapBearTransform.position;
				{
					Vector3 position = MapGCBearTransform.position;
					position.y = 5;
					MapGCBearTransform.position = position;
				}
				MapGCWolfTransform.position = MapWolfTransform.position;
				{
					Vector3 position = MapGCWolfTransform.position;
					position.y = 4;
					MapGCWolfTransform.position = position;
				}
				MapGCBadgerTransform.position = MapBadgerTransform.position;
				{
					Vector3 position = MapGCBadgerTransform.position;
					position.y = 3;
					MapGCBadgerTransform.position = position;
				}
				MapGCBisonTransform.position = MapBisonTransform.position;
				{
					Vector3 position = MapGCBisonTransform.position;
					position.y = 8;
					MapGCBisonTransform.position = position;
				}
				MapGCFoxTransform.position = MapFoxTransform.position;
				{
					Vector3 position = MapGCFoxTransform.position;
					position.y = 9;
					MapGCFoxTransform.position = position;
				}
				MapGCMallardTransform.position = MapMallardTransform.position;
				{
					Vector3 position = MapGCMallardTransform.position;
					position.y = 2;
					MapGCMallardTransform.position = position;
				}
				MapGCMooseTransform.position = MapMooseTransform.position;
				{
					Vector3 position = MapGCMooseTransform.position;
					position.y = 1;
					MapGCMooseTransform.position = position;
				}
				MapGCSquirrelTransform.position = MapSquirrelTransform.position;
				{
					Vector3 position = MapGCSquirrelTransform.position;
					position.y = 3;
					MapGCSquirrelTransform.position = position;
				}
				MapGCStagTransform.position = MapStagTransform.position;
				{
					Vector3 position = MapGCStagTransform.position;
					position.y = 6;
					MapGCStagTransform.position = position;
				}
				MapGCWildBoarTransform.position = MapWildBoarTransform.position;
				{
					Vector3 position = MapGCWildBoarTransform.position;
					position.y = 7;
					MapGCWildBoarTransform.position = position;
				}
			}
		}

	}


	/// <summary>
	/// Opens the quest panel only if an animal quest is not already showing, then starts closing
	/// the map.
	/// </summary>
	public virtual void QuestClicked ()
	{
		// tutorial, or when new quest follows on it then...
		if (OurQuest.AnimalQuestShowing == false) {OurQuest.QuestOpen();}
		PauseResumeClicked();
	}
	
	
	public virtual void PauseClicked ()
	{
		// Opening is refused while already paused, after the ranger has died, or while the scroll
		// is opening or closing, so a second press cannot restart the animation midway.
		if (OurSceneController.GamePaused == true) return;
		if (OurAIHumanCharController.RangerDead == true) return;
		if (MapScrollOpening == true || MapScrollClosing == true) return;
		WeaponsGUIObj.SetActive(false);
		// Resets the left joystick so no held input is left over before its object is hidden
		// below.
		OurUIJoystick.ResetJoystick();
		ButtonSound.Play();
		// The current field of view is saved before it is forced to 60 for the map, so the closing
		// path can restore it.
		GameCameraOldView = GameCamera.fieldOfView;
		GameCamera.fieldOfView = 60;
		// A visible quest panel is closed, and any quest opening in progress is cancelled, so it
		// does not overlap the scroll.
		if (OurQuest.QuestObj.activeSelf == true)
		{
			OurQuest.QuestClose();
		}
		OurQuest.QuestOpening = false;
		// Setting this flag is what lets Update take over from the next frame and watch the open
		// animation.
		MapScrollOpening = true;
		// pause (with apples for very big number)
		AnimalsObj.BroadcastMessage("MakePause", 999, SendMessageOptions.DontRequireReceiver);
		// scroll open animation
		MapScrollObj.SetActive(true);
		// This animation name must match the one polled in Update, or the opening step never
		// completes.
		MapScrollAnimation.Play("ScrollQuestOpen");
		// hide hud, pause game
		OurSceneController.GamePaused = true;
		OurShooterGameCamera.GamePaused = true;
		// Stored before the aim target is hidden a few lines below, so it records whether the
		// target was showing before the pause.
		if (GunAimTarget.activeSelf == true) {WasGunAimTargetOn = true;} else {WasGunAimTargetOn = false;}
		WalkButtonBike.SetActive(false);
		WalkButtonJeep.SetActive(false);
		WalkButtonHorse.SetActive(false);

		// Called every time the map opens, whether or not the player is in the jeep.
		OurJeep.PauseBrakeStop();

		JeepZoom.SetActive(false);
		JeepZoomOut.SetActive(false);
		GunAimTarget.SetActive(false);
		JoyLeftObj.SetActive(false);
		JoyRightObj.SetActive(false);
		PauseButtonObj.SetActive(false);
		ScopeHDObj.SetActive(false);
		RiffleAllObj.SetActive(false);
		SliderZoomObj.SetActive(false);
		// android, show ads bottom 480 banner, if not adremoved, and if free vs
		if (OurDinoMainLoop.AndroidVersion == true && OurDinoMainLoop.AdRemove == false && OurDinoMainLoop.FreeVersion == true)
		{
			// The bottom banner is requested only on the free Android build without ad removal.
			OurMenuScriptObj.SendMessage("ShowAdsBottom", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	/// <summary>
	/// Starts closing without checking the current state: it clears opening and sets closing, hides
	/// the map contents and markers at once, and crossfades to the close animation. Update unpauses
	/// the game when that animation stops.
	/// </summary>
	public virtual void PauseResumeClicked ()
	{
		// close map screen
		MapScrollClosing = true;
		MapScrollOpening = false;
		// turn off map objects
		MapObj.SetActive(false);
		// animals off
		MapAllObjects.SetActive(false);
		for (iLoop = 1; iLoop < 36; iLoop++)
		{
			// Hides the non-null quest-animal markers from index 1 upward, as in Update and
			// Restart.
			if (MapGCObj[iLoop] != null) {MapGCObj[iLoop].SetActive(false);}
		}
		// main
		MapHorseObj.SetActive(false);
		MapBikeObj.SetActive(false);
		MapJeepObj.SetActive(false);
		MapSkidooObj.SetActive(false);
		// close anima
		MapScrollAnimation.CrossFade("ScrollQuestClose");
		// free version only corner ads on android
		if (OurDinoMainLoop.AndroidVersion == true && OurDinoMainLoop.FreeVersion == true)
		{
			// Hiding is sent on every free Android close, even when ShowAdsBottom was skipped
			// because ads were removed.
			OurMenuScriptObj.SendMessage("HideAds", SendMessageOptions.DontRequireReceiver);
		}
		// The close sound plays on every call, including calls from QuestClicked.
		ScrollSound.Play();
	}


	/// <summary>
	/// Puts the map back to hidden with no transition in progress. It does not touch the pause
	/// state of the scene controller or the shooter camera.
	/// </summary>
	public virtual void Restart ()
	{
		// MobileVersion is taken from the scene controller here, so the pause keys follow that
		// controller's setting after a restart.
		MobileVersion = OurSceneController.MobileVersion;
		GamePaused = false;
		for (iLoop = 1; iLoop < 36; iLoop++)
		{
			if (MapGCObj[iLoop] != null) {MapGCObj[iLoop].SetActive(false);}
		}
		MapHorseObj.SetActive(false);
		MapBikeObj.SetActive(false);
		MapJeepObj.SetActive(false);
		MapSkidooObj.SetActive(false);
		
		MapScrollObj.SetActive(false);
		MapObj.SetActive(false);

		// Clearing all three flags sends Update to its idle branch and allows pausing again.
		MapScrollOpening = false;
		MapScrollClosing = false;
		MapIsShowing = false;
	}
}
