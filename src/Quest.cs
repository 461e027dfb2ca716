/*
 * Runs a player's quest scrolls: kill-animal quests, timed building jobs at fixed build sites, and
 * an optional Facebook share bonus, all shown on one scroll panel that slides up and down. Restart
 * loads build state from PlayerPrefs and then sets QuestBuidBegin, which lets Update and
 * FixedUpdate run. Update measures the ranger's distance to build sites to open or close the build
 * scroll and steps the slide animations. FixedUpdate checks one in-progress build per step against
 * its saved start time. QuestCheck and NewQuest move the kill quest forward and open the scroll
 * through QuestOpen.
 */
using System;
using UnityEngine;
	[Serializable]
	public class Quest : MonoBehaviour {
		public bool GamePaused;
		/// <summary>
		/// Gate for the polling loops. While it is false, FixedUpdate returns at once, and so does
		/// Update unless the ranger is dead. Restart clears it before reloading state and sets it
		/// again at the end.
		/// </summary>
		public bool QuestBuidBegin;
		/// <summary>
		/// Taken from the scene controller in Awake and used each frame as the point that distances
		/// to build sites are measured from.
		/// </summary>
		Transform Ranger;
		public float RangerDistance;
		public GameObject FacebookBonusObj;
		public TypewriterEffect TypewriterFacebookBonus;
		public GameObject FacebookDecideObj;
		public GameObject FacebookWaitObj;
		public bool isLoggedIn  = false;
		public string[] permissions  = new string[]{"publish_actions", "publish_stream"};
		public string[] ReadPermissions  = new string[]{"email"};
		public UILabel BonusRewardLabel;
		/// <summary>
		/// Set by QuestCheck to a random 25 to 40, because Random.Range excludes its integer
		/// maximum, and paid out by FacebookShared.
		/// </summary>
		public int BonusRewardAmount;
		public GameObject AllXpGUIObj;
		public GameObject WeaponsGUIObj;
		public GameObject JoystickGUIObj;
		public GameObject JoystickRightGUIObj;
		public bool BuildItemsOn;
		public bool BuildIBaughtPickAxe;
		/// <summary>
		/// Number of build slots that the loops visit. The per-slot arrays hold 70 entries, so this
		/// must not exceed 70.
		/// </summary>
		public int BuildMax;
		public Transform[] BuildTransform = new Transform[70];
		public GameObject[] BuildItemOn = new GameObject[70];
		public GameObject[] BuildItemOff = new GameObject[70];
		/// <summary>
		/// For a slot that is not built, Restart shows the slot's BuildItemOff object only when
		/// this flag is true.
		/// </summary>
		public bool[] BuildItemIsOff = new bool[70];
		public GameObject[] BuildIPickAxeObj = new GameObject[70];
		public GameObject[] BuildChainObj = new GameObject[70];
		public int BuildCheckCount;
		public int TmpWhileLoopCount;
		public GameObject BuildObj;
		public GameObject BuildNameBigObj;
		public GameObject BuildNameSmallObj;
		public UITweener AnimalQuestTitleAlpha;
		public UITweener AnimalNameAlpha;
		public UITweener AnimalQuestRewardAlpha;
		public UITweener[] AnimalQuestSungaAlpha = new UITweener[3];
		public GameObject AnimalQuestObj;
		public bool AnimalQuestShowing;
		public int AnimalQuestNo;
		public int AnimalQuestOnMin;
		public int AnimalQuestOnMax;
		/// <summary>
		/// Which animal indices can be picked as kill targets. NewQuest keeps drawing from 1 to 35
		/// until it lands on a true entry, so at least one entry in that range must be true.
		/// </summary>
		public bool[] AnimalQuestOn = new bool[40];
		public string[] Animal_Quest_Name_Str = new string[40];
		public bool AnimalQuestDone;
		public int AnimalQuestKillNo;
		public int AnimalQuestCurrentKillNo;
		public int AnimalQuestAwardAmount;
		/// <summary>
		/// NewQuest indexes this pair by the kill count (1 to 5) and uses the pair as an exclusive
		/// random range. Entry 0 is not read there.
		/// </summary>
		public int[] AnimalQuestAwardMin = new int[6];
		public int[] AnimalQuestAwardMAx = new int[6];
		public UILabel AnimalQuestTitleLabel;
		public UILabel AnimalNameLabel;
		public UILabel AnimalQuestRewardLabel;
		/// <summary>
		/// Compared with AnimalQuestNo in QuestCheck. A kill counts toward the quest only when the
		/// two match.
		/// </summary>
		public int AnimalKilledNo;
		public GameObject CameraQuestObj;
		public GameObject QuestObj;
		public Animation QuestAnimation;
		public Transform ScrollQuestTransform;
		public bool QuestActive;
		/// <summary>
		/// Recomputed on every unpaused frame by the proximity scan. It stays true when no
		/// available, unbuilt site is within 5 units, and that closes an open build scroll.
		/// </summary>
		public bool QuestNoneActive;
		public GameObject QuestTouchObj;
		/// <summary>
		/// QuestScrollOpening and QuestScrollClosing animate the build scroll. QuestOpening and
		/// QuestClosing animate the kill-quest scroll. Update finishes each animation over several
		/// frames.
		/// </summary>
		public bool QuestScrollOpening;
		public bool QuestScrollClosing;
		public bool QuestOpening;
		public bool QuestClosing;
		int rndIntNo;
		/// <summary>
		/// A loop index shared by FixedUpdate, Update and Restart. Each method resets it before
		/// use, so a method must not rely on its value after calling another one.
		/// </summary>
		int iLoop;
		public string TmpString;
		public string NewString;
		public string AnotherString;
		public string StoreString;
		public string RetreiveString;
		public string[] Quest_Build_Name_Str = new string[70];
		public string[] Quest_Build_Time_Str = new string[70];
		public int[] Quest_Build_Time_Int = new int[70];
		public int[] Quest_Build_Cost_Int = new int[70];
		public bool[] Quest_Build_Available = new bool[70];
		public bool[] Quest_Build_In_Porgress = new bool[70];
		public bool[] Quest_Build_Built = new bool[70];
		public bool[] Quest_Name_Big = new bool[70];
		/// <summary>
		/// Asks QuestClosingUpdate to open the build scroll as soon as the kill-quest scroll has
		/// finished closing.
		/// </summary>
		public bool QuesBuildAboutToShow;
		public GameObject BuildShopDescriptionObj;
		public GameObject BuildShopPickAxeObj;
		public UILabel BuldNameBigLabel;
		public UILabel BuldNameSmallLabel;
		public UILabel BuldTimeLabel;
		public UILabel BuldCostLabel;
		/// <summary>
		/// The build slot whose details the scroll is showing. QuestBuildNow, BuildItemClicked,
		/// QuestBuildOpen and the FixedUpdate countdown all read this slot.
		/// </summary>
		public int BuildItemNo;
		public GameObject BuldClockObj;
		public GameObject BuldTimeObj;
		public GameObject BuldCostObj;
		public GameObject BuldNowObj;
		public GameObject BuldSungaObj;
		public GameObject BuldProgressClockObj;
		public GameObject BuldProgressTimeObj;
		public UILabel BuldProgressTimeLabel;
		public int XPBarNo;
		/// <summary>
		/// Round-robin slot index for FixedUpdate. It moves forward by one each step and wraps at
		/// BuildMax, so each slot is checked once every BuildMax fixed steps.
		/// </summary>
		public int Quest_Time_Wait;
		public long Quest_Hours;
		public long Quest_Minutes;
		public long Quest_Seconds;
		public long Quest_Counter;
		public long TmpAm;
		public long TmpAm2;
		public long TmpLongDate;
		public long TmpLongDateNew;
		public long CalcDif;
		/// <summary>
		/// Build duration in seconds for each slot. It is copied from Quest_Build_Time_Int when a
		/// build starts or when Restart reloads a build that is in progress.
		/// </summary>
		public int[] Quest_Total_Seconds = new int[70];
		public AudioClip BuildWorkClip;
		public AudioSource ScrollSound;
		public AudioSource ScrollFanFareSound;
		public AudioSource ButtonSound;
		public GameObject AnimalsObj;
		public DinosaurMainLoop OurDinoMainLoop;
		public ShooterGameCamera OurShooterGameCamera;
		public SceneController OurSceneController;
		public AIHumanCharacterControllerJS OurAIHumanCharacterController;
		public AndroidFacebookHost OuAndroidFacebookHost;
		/// <summary>
		/// Copies the ranger transform and the pause flag from the scene controller. Update reads
		/// the pause flag again each frame, so the copy taken here is only a starting value.
		/// </summary>
		public virtual void  Awake (){
			Ranger = OurSceneController.RangerTransform;
			GamePaused = OurSceneController.GamePaused;
		}
		public virtual void  OnEnable (){
			// Login and reauthorization failures are passed to the string overloads below through
			// lambdas. Those overloads bring the share decision panel back.
			FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
			FacebookManager.loginFailedEvent += delegate (string error) {
				loginFailedEvent(error);
			};
			FacebookManager.reauthorizationFailedEvent += delegate (string error) {
				reauthorizationFailedEvent(error);
			};
			FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
		}
		public virtual void  OnDisable (){
			FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
			FacebookManager.loginFailedEvent -= delegate (string error) {
				loginFailedEvent(error);
			};
			FacebookManager.reauthorizationFailedEvent -= delegate (string error) {
				reauthorizationFailedEvent(error);
			};
			FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
		}
		public virtual void  sessionOpenedEvent (){
		}
		public virtual void  loginFailedEvent (){
		}
		public virtual void  reauthorizationSucceededEvent (){
		}
		public virtual void  reauthorizationFailedEvent (){
		}
		/// <summary>
		/// Shows the decision panel again and hides the wait panel, so the player can retry or
		/// decline after a failed reauthorization.
		/// </summary>
		public virtual void  reauthorizationFailedEvent ( string error){
			FacebookDecideObj.SetActive(true);
			FacebookWaitObj.SetActive(false);
		}
		public virtual void  loginFailedEvent ( string error){
			FacebookDecideObj.SetActive(true);
			FacebookWaitObj.SetActive(false);
		}
		/// <summary>
		/// Hides the controls and freezes the game while the share is handled. MakePause goes to
		/// every animal, and the flags stop the scene controller and the camera. Only
		/// FacebookNoClicked and FacebookShared undo this pause.
		/// </summary>
		public virtual void  FacebookYesClickedUpdate (){
			FacebookDecideObj.SetActive(false);
			WeaponsGUIObj.SetActive(false);
			JoystickGUIObj.SetActive(false);
			JoystickRightGUIObj.SetActive(false);
			AnimalsObj.BroadcastMessage("MakePause", 999, SendMessageOptions.DontRequireReceiver);
			OurSceneController.GamePaused = true;
			OurShooterGameCamera.GamePaused = true;
			FacebookWaitObj.SetActive(true);
			ButtonSound.Play();
		}
		/// <summary>
		/// Declining pays no bonus. UnPause is broadcast only when the game is paused, so declining
		/// straight from the decision panel just restores the hidden UI.
		/// </summary>
		public virtual void  FacebookNoClicked (){
			ButtonSound.Play();
			FacebookBonusObj.SetActive(false);
			AllXpGUIObj.SetActive(true);
			JoystickGUIObj.SetActive(true);
			JoystickRightGUIObj.SetActive(true);
			if(OurSceneController.GamePaused) {
				AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
				OurSceneController.GamePaused = false;
				OurShooterGameCamera.GamePaused = false;
			}
			WeaponsGUIObj.SetActive(true);
		}
		/// <summary>
		/// Adds the share bonus plus the current AnimalQuestAwardAmount. QuestCheck sets that
		/// amount to 2 after paying the quest reward, so a bonus of 30 raises AwardCalc by 32.
		/// ShotSomething is then called and play resumes.
		/// </summary>
		public virtual void  FacebookShared (){
			FacebookBonusObj.SetActive(false);
			AllXpGUIObj.SetActive(true);
			JoystickGUIObj.SetActive(true);
			JoystickRightGUIObj.SetActive(true);
			OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + BonusRewardAmount;
			OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + AnimalQuestAwardAmount;
			OurDinoMainLoop.ShotSomething();
			AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
			OurSceneController.GamePaused = false;
			OurShooterGameCamera.GamePaused = false;
			WeaponsGUIObj.SetActive(true);
		}
		public virtual void  FixedUpdate (){
			if(!(QuestBuidBegin)) {
				return;
			}
			Quest_Time_Wait++;
			// Wraps the slot index. With BuildMax 3 the slots are visited 1, 2, 0, 1 and so on.
			if(( Quest_Time_Wait >= BuildMax )) {
				Quest_Time_Wait = 0;
			}
			iLoop = Quest_Time_Wait;
			// Only a slot that is in progress, available and not yet built is checked against the
			// clock.
			if(( Quest_Build_In_Porgress[iLoop] && Quest_Build_Available[iLoop] && !(Quest_Build_Built[iLoop]) )) {
				TmpLongDateNew = long.Parse(DateTime.Now.ToString("yyyyMMddHHmmss"));
				NewString = "Quest_Date_Time_" + iLoop.ToString();
				// The start stamp for the slot, in yyyyMMddHHmmss form, is written by
				// BuildItemClicked. Elapsed time is measured from it in wall-clock seconds, so
				// builds keep advancing while the game is closed.
				TmpString = PlayerPrefs.GetString(NewString);
				TmpLongDate = long.Parse(TmpString);
				CalcDif = (long)(DateTime.Now - DateTime.ParseExact(TmpString, "yyyyMMddHHmmss", null)).TotalSeconds;
				// The build is complete. The value 5 is saved as the built flag (Restart treats 5
				// or more as set) and the in-progress flag is cleared. The slot then shows its
				// finished object.
				if(( CalcDif >= Quest_Total_Seconds[iLoop] )) {
					AudioSource.PlayClipAtPoint(BuildWorkClip, BuildTransform[iLoop].position, 1);
					Quest_Build_Built[iLoop] = true;
					Quest_Build_In_Porgress[iLoop] = false;
					AnotherString = "Quest_Build_Built" + iLoop.ToString();
					PlayerPrefs.SetInt(AnotherString, 5);
					NewString = "Quest_Build_In_Porgress" + iLoop.ToString();
					PlayerPrefs.SetInt(NewString, 0);
					BuildItemOff[iLoop].SetActive(false);
					BuildItemOn[iLoop].SetActive(true);
					BuildIPickAxeObj[iLoop].SetActive(false);
				}
				// Only the slot on the scroll gets a live countdown. For example, 3725 seconds
				// left shows as 1hr 2m 5secs (3725/3600 = 1, 125/60 = 2, 125%60 = 5).
				if(( iLoop == BuildItemNo )) {
					Quest_Counter = Quest_Total_Seconds[iLoop] - CalcDif;
					Quest_Hours = Quest_Counter / 3600;
					Quest_Minutes = Quest_Counter % 3600 / 60;
					Quest_Seconds = Quest_Counter % 3600 % 60;
					BuldProgressTimeLabel.text = Quest_Hours.ToString("f0") + "hr " + Quest_Minutes.ToString("f0") + "m " + Quest_Seconds.ToString("f0") + "secs";
				}
			}
		}
		public virtual void  Update (){
			// While the ranger is dead, an open kill-quest scroll is closed and its closing
			// animation keeps running, even before QuestBuidBegin is set.
			if(OurAIHumanCharacterController.RangerDead) {
				if(( QuestActive && AnimalQuestShowing && !(QuestClosing) )) {
					QuestClose();
				}
				QuestClosingUpdate();
			}
			else {
				if(!(QuestBuidBegin)) {
					return;
				}
				GamePaused = OurSceneController.GamePaused;
				// Pausing closes the kill-quest scroll in the same way and skips the proximity
				// scan and input.
				if(GamePaused) {
					if(( QuestActive && AnimalQuestShowing && !(QuestClosing) )) {
						QuestClose();
					}
					QuestClosingUpdate();
				}
				else {
					if(( AnimalQuestShowing && !(OurSceneController.MobileVersion) && Input.GetKeyDown("space") )) {
						QuestClose();
					}
					// The proximity scan runs only while build items are enabled and no kill-quest
					// scroll is opening or showing.
					if(( BuildItemsOn && !(QuestOpening) && !(AnimalQuestShowing) )) {
						QuestNoneActive = true;
						// While the player rides a jeep, bike or horse, nothing is scanned, so
						// QuestNoneActive stays true and an open build scroll closes.
						if(( !(OurShooterGameCamera.CanJeepDrive) && !(OurShooterGameCamera.BikeRide) && !(OurShooterGameCamera.HorseRide) )) {
							iLoop = 0;
							while ((iLoop < BuildMax)) {
								if(( Quest_Build_Available[iLoop] && !(Quest_Build_Built[iLoop]) )) {
									RangerDistance = Vector3.Distance(BuildTransform[iLoop].position, Ranger.position);
									if(!(( RangerDistance >= 5.0f ))) {
										QuestNoneActive = false;
										// The first slot in range, in index order, fills the
										// scroll. Later slots in range only keep QuestNoneActive
										// false, so the shown slot stays until the player leaves
										// every site.
										if(!(QuestActive)) {
											QuestActive = true;
											BuildItemNo = iLoop;
											if(Quest_Name_Big[iLoop]) {
												BuldNameBigLabel.text = Quest_Build_Name_Str[iLoop];
											}
											else {
												BuldNameSmallLabel.text = Quest_Build_Name_Str[iLoop];
											}
											// A build in progress shows the progress clock.
											// Otherwise the scroll shows the duration and a cost
											// such as "-50 XP".
											if(Quest_Build_In_Porgress[iLoop]) {
												BuldClockObj.SetActive(false);
												BuldTimeObj.SetActive(false);
												BuldCostObj.SetActive(false);
												BuldNowObj.SetActive(false);
												BuldSungaObj.SetActive(false);
												BuldProgressClockObj.SetActive(true);
												BuldProgressTimeObj.SetActive(true);
											}
											else {
												BuldClockObj.SetActive(true);
												BuldTimeObj.SetActive(true);
												BuldCostObj.SetActive(true);
												BuldNowObj.SetActive(true);
												BuldSungaObj.SetActive(true);
												BuldProgressClockObj.SetActive(false);
												BuldProgressTimeObj.SetActive(false);
												BuldTimeLabel.text = Quest_Build_Time_Str[iLoop];
												BuldCostLabel.text = "-" + Quest_Build_Cost_Int[iLoop].ToString("f0") + " XP";
											}
											if(AnimalQuestShowing) {
												QuestClose();
												QuesBuildAboutToShow = true;
											}
											else {
												QuestBuildOpen();
											}
										}
									}
								}
								iLoop++;
							}
						}
					}
					if(QuestNoneActive) {
						// The build scroll is not closed while its slide is still running.
						if(( QuestActive && !(QuestScrollOpening) && !(QuestScrollClosing) )) {
							QuestBuildClose();
						}
					}
					else {
						// The return key builds on desktop once the pick axe is bought, as the build
						// button does. QuestBuildNow re-checks the XP cost.
						if(( !(Quest_Build_In_Porgress[BuildItemNo]) && BuildIBaughtPickAxe && !(OurSceneController.MobileVersion) &&  Input.GetKeyDown("return") )) {
							QuestBuildNow();
						}
					}
					if(QuestScrollOpening) {
						// Slides the build scroll up by 0.01 per frame, from -0.225 to -0.115,
						// which takes about 11 frames. The build panel appears only after the open
						// animation has also finished.
						if(!(( ScrollQuestTransform.localPosition.y >= -0.115f ))) {
							float scrollY = ScrollQuestTransform.localPosition.y + 0.01f;
							var scrollPos = ScrollQuestTransform.localPosition;
							scrollPos.y = scrollY;
							ScrollQuestTransform.localPosition = scrollPos;
						}
						else {
							if(!(QuestAnimation.IsPlaying("ScrollQuestOpen"))) {
								if(BuildItemsOn) {
									BuildObj.SetActive(true);
								}
								// Without the pick axe, the shop description replaces the build
								// controls.
								if(!(BuildIBaughtPickAxe)) {
									BuildShopDescriptionObj.SetActive(true);
									BuildShopPickAxeObj.SetActive(true);
									BuldClockObj.SetActive(false);
									BuldTimeObj.SetActive(false);
									BuldCostObj.SetActive(false);
									BuldNowObj.SetActive(false);
									BuldSungaObj.SetActive(false);
								}
								QuestScrollOpening = false;
							}
						}
					}
					QuestScrollClosingUpdate();
					if(QuestOpening) {
						// Same slide for the kill-quest scroll. When it ends, the quest panel is
						// shown and each fade tweener is reset and re-enabled, so the title, name,
						// reward and three icons fade in again.
						if(!(( ScrollQuestTransform.localPosition.y >= -0.115f ))) {
							float scrollY = ScrollQuestTransform.localPosition.y + 0.01f;
							var scrollPos = ScrollQuestTransform.localPosition;
							scrollPos.y = scrollY;
							ScrollQuestTransform.localPosition = scrollPos;
						}
						else {
							if(!(QuestAnimation.IsPlaying("ScrollQuestOpen"))) {
								QuestOpening = false;
								AnimalQuestShowing = true;
								AnimalQuestObj.SetActive(true);
								QuestTouchObj.SetActive(true);
								AnimalQuestTitleAlpha.Reset();
								AnimalQuestTitleAlpha.enabled = true;
								AnimalNameAlpha.Reset();
								AnimalNameAlpha.enabled = true;
								AnimalQuestRewardAlpha.Reset();
								AnimalQuestRewardAlpha.enabled = true;
								iLoop = 0;
								for(; (iLoop < 3); iLoop++) {
									AnimalQuestSungaAlpha[iLoop].Reset();
									AnimalQuestSungaAlpha[iLoop].enabled = true;
								}
							}
						}
					}
					QuestClosingUpdate();
				}
			}
		}
		public virtual void  QuestClosingUpdate (){
			if(QuestClosing) {
				// Slides the scroll back down toward -0.225. Completion follows the close
				// animation, not the position, so the scroll may hide before it reaches the
				// bottom.
				if(!(( ScrollQuestTransform.localPosition.y <= -0.225f ))) {
					float scrollY = ScrollQuestTransform.localPosition.y - 0.01f;
					var scrollPos = ScrollQuestTransform.localPosition;
					scrollPos.y = scrollY;
					ScrollQuestTransform.localPosition = scrollPos;
				}
				if(!(QuestAnimation.IsPlaying("ScrollQuestClose"))) {
					QuestClosing = false;
					AnimalQuestShowing = false;
					QuestActive = false;
					QuestObj.SetActive(false);
					CameraQuestObj.SetActive(false);
					// Opens a build scroll that was held back while the kill-quest scroll closed.
					if(QuesBuildAboutToShow) {
						QuesBuildAboutToShow = false;
						QuestBuildOpen();
					}
				}
			}
		}
		public virtual void  QuestScrollClosingUpdate (){
			if(QuestScrollClosing) {
				// Closes the build scroll the same way as QuestClosingUpdate but leaves
				// AnimalQuestShowing untouched and has no deferred handoff.
				if(!(( ScrollQuestTransform.localPosition.y <= -0.225f ))) {
					float scrollY = ScrollQuestTransform.localPosition.y - 0.01f;
					var scrollPos = ScrollQuestTransform.localPosition;
					scrollPos.y = scrollY;
					ScrollQuestTransform.localPosition = scrollPos;
				}
				if(!(QuestAnimation.IsPlaying("ScrollQuestClose"))) {
					QuestScrollClosing = false;
					QuestActive = false;
					QuestObj.SetActive(false);
					CameraQuestObj.SetActive(false);
				}
			}
		}
		/// <summary>
		/// Starts a build on the shown slot. It saves the start stamp and the in-progress flag (5)
		/// so FixedUpdate and Restart can resume the build, switches the panel to progress view and
		/// charges the cost through AwardMinusCalc. It does not check the XP balance itself.
		/// </summary>
		public virtual void  BuildItemClicked (){
			AudioSource.PlayClipAtPoint(BuildWorkClip, BuildTransform[BuildItemNo].position, 1);
			TmpString = "Quest_Date_Time_" + BuildItemNo.ToString();
			PlayerPrefs.SetString(TmpString, DateTime.Now.ToString("yyyyMMddHHmmss"));
			Quest_Total_Seconds[BuildItemNo] = Quest_Build_Time_Int[BuildItemNo];
			BuldProgressTimeLabel.text = Quest_Build_Time_Str[BuildItemNo];
			Quest_Build_In_Porgress[BuildItemNo] = true;
			NewString = "Quest_Build_In_Porgress" + BuildItemNo.ToString();
			PlayerPrefs.SetInt(NewString, 5);
			BuldClockObj.SetActive(false);
			BuldTimeObj.SetActive(false);
			BuldCostObj.SetActive(false);
			BuldNowObj.SetActive(false);
			BuldSungaObj.SetActive(false);
			BuldProgressClockObj.SetActive(true);
			BuldProgressTimeObj.SetActive(true);
			OurDinoMainLoop.AwardMinusCalc = OurDinoMainLoop.AwardMinusCalc + Quest_Build_Cost_Int[BuildItemNo];
			OurDinoMainLoop.AwayTweenerBegin();
		}
		public virtual void  QuestBuildNow (){
			if(!(Quest_Build_In_Porgress[BuildItemNo])) {
				// The XP balance is read from PlayerPrefs. For example, a cost of 50 with 49 XP
				// does nothing.
				XPBarNo = PlayerPrefs.GetInt("XPBarNoAmount");
				if(( XPBarNo >= Quest_Build_Cost_Int[BuildItemNo] )) {
					BuildItemClicked();
				}
			}
		}
		/// <summary>
		/// Resets the scroll to the bottom position and starts the open animation. Update then
		/// raises it while QuestScrollOpening is set. The big or small name object is picked by
		/// Quest_Name_Big.
		/// </summary>
		public virtual void  QuestBuildOpen (){
			QuestScrollOpening = true;
			CameraQuestObj.SetActive(true);
			if(Quest_Name_Big[BuildItemNo]) {
				BuildNameBigObj.SetActive(true);
			}
			else {
				BuildNameSmallObj.SetActive(true);
			}
			QuestObj.SetActive(true);
			AnimalQuestObj.SetActive(false);
			QuestTouchObj.SetActive(false);
			float scrollY = -0.225f;
			var scrollPos = ScrollQuestTransform.localPosition;
			scrollPos.y = scrollY;
			ScrollQuestTransform.localPosition = scrollPos;
			QuestAnimation.Play("ScrollQuestOpen");
			if(Quest_Build_In_Porgress[BuildItemNo]) {
				AudioSource.PlayClipAtPoint(BuildWorkClip, BuildTransform[BuildItemNo].position, 1);
			}
			else {
				ScrollFanFareSound.Play();
			}
		}
		/// <summary>
		/// Starts closing the build scroll and hides its contents at once. QuestScrollClosingUpdate
		/// completes the close.
		/// </summary>
		public virtual void  QuestBuildClose (){
			QuestScrollClosing = true;
			QuestAnimation.Play("ScrollQuestClose");
			AnimalQuestObj.SetActive(false);
			QuestTouchObj.SetActive(false);
			BuildObj.SetActive(false);
			BuildNameBigObj.SetActive(false);
			BuildNameSmallObj.SetActive(false);
			ScrollSound.Play();
		}
		/// <summary>
		/// Opens the scroll for the kill quest. Build contents are hidden, and Update shows the
		/// quest panel once the slide and animation end.
		/// </summary>
		public virtual void  QuestOpen (){
			QuestOpening = true;
			CameraQuestObj.SetActive(true);
			QuestObj.SetActive(true);
			BuildObj.SetActive(false);
			BuildNameBigObj.SetActive(false);
			BuildNameSmallObj.SetActive(false);
			float scrollY = -0.225f;
			var scrollPos = ScrollQuestTransform.localPosition;
			scrollPos.y = scrollY;
			ScrollQuestTransform.localPosition = scrollPos;
			QuestAnimation.Play("ScrollQuestOpen");
			ScrollFanFareSound.Play();
		}
		/// <summary>
		/// Starts closing the kill-quest scroll. QuestClosingUpdate completes it and may hand off
		/// to a waiting build scroll.
		/// </summary>
		public virtual void  QuestClose (){
			QuestClosing = true;
			QuestAnimation.Play("ScrollQuestClose");
			AnimalQuestObj.SetActive(false);
			QuestTouchObj.SetActive(false);
			BuildObj.SetActive(false);
			BuildNameBigObj.SetActive(false);
			BuildNameSmallObj.SetActive(false);
			ScrollSound.Play();
		}
		public virtual void  QuestCheck (){
			// A kill counts only when it matches the current target and the quest is not already
			// done.
			if(( AnimalKilledNo == AnimalQuestNo && !(AnimalQuestDone) )) {
				AnimalQuestCurrentKillNo++;
				if(( AnimalQuestCurrentKillNo >= AnimalQuestKillNo )) {
					if(OurDinoMainLoop.IosVersion || OurDinoMainLoop.AndroidVersion) {
						// On mobile builds, Random.Range(0, 3) gives 0, 1 or 2, so the Facebook
						// bonus is offered on roughly one completion in three.
						rndIntNo = UnityEngine.Random.Range(0, 3);
						if(( rndIntNo == 1 )) {
							BonusRewardAmount = UnityEngine.Random.Range(25, 41);
							BonusRewardLabel.text = "XP " + BonusRewardAmount.ToString("f0");
							FacebookDecideObj.SetActive(true);
							FacebookWaitObj.SetActive(false);
							FacebookBonusObj.SetActive(true);
							TypewriterFacebookBonus.Reset();
							AllXpGUIObj.SetActive(false);
						}
					}
					// Completion pays the quest reward and turns the scroll into a "find a new
					// scroll" step worth 2 XP. That is the value FacebookShared adds later.
					AnimalQuestDone = true;
					AnimalQuestTitleLabel.text = "Quest : Find";
					AnimalNameLabel.text = "New Quest Scroll";
					OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + AnimalQuestAwardAmount;
					OurDinoMainLoop.ShotSomething();
					AnimalQuestAwardAmount = 2;
					AnimalQuestRewardLabel.text = AnimalQuestAwardAmount.ToString("f0") + " XP";
					OurAIHumanCharacterController.QuestNewScrolls();
				}
				else {
					// Progress text such as "2/5 " followed by the animal name.
					AnimalNameLabel.text = AnimalQuestCurrentKillNo.ToString("f0") + "/" + AnimalQuestKillNo.ToString("f0") + " " + Animal_Quest_Name_Str[AnimalQuestNo];
				}
				// Opens the scroll if it is hidden. Otherwise only the fanfare plays over the
				// updated labels.
				if(!(AnimalQuestShowing)) {
					QuestOpen();
				}
				else {
					ScrollFanFareSound.Play();
				}
			}
		}
		public virtual void  NewQuest (){
			AnimalQuestDone = false;
			// Random.Range(1, 36) picks an animal index from 1 to 35, redrawn until that index is
			// enabled in AnimalQuestOn.
			rndIntNo = UnityEngine.Random.Range(1, 36);
			TmpWhileLoopCount = 0;
			while( !(AnimalQuestOn[rndIntNo]) ) {
				rndIntNo = UnityEngine.Random.Range(1, 36);
			}
			AnimalQuestNo = rndIntNo;
			// The kill count, 1 to 5, also selects the reward range. For example, 3 kills draws
			// from AnimalQuestAwardMin[3] up to, but not including, AnimalQuestAwardMAx[3].
			rndIntNo = UnityEngine.Random.Range(1, 6);
			AnimalQuestKillNo = rndIntNo;
			AnimalQuestCurrentKillNo = 0;
			AnimalQuestAwardAmount = UnityEngine.Random.Range(AnimalQuestAwardMin[rndIntNo], AnimalQuestAwardMAx[rndIntNo]);
			AnimalQuestRewardLabel.text = AnimalQuestAwardAmount.ToString("f0") + " XP";
			AnimalNameLabel.text = "0/" + AnimalQuestKillNo.ToString("f0") + " " + Animal_Quest_Name_Str[AnimalQuestNo];
			AnimalQuestTitleLabel.text = "Quest : Kill";
			// Build state is reloaded before the new quest scroll opens.
			Restart();
			QuestOpen();
		}
		public virtual void  Restart (){
			// Turns polling off while the slots reload. HowManyBuilt starts at 1 and gains one for
			// each built slot with index 28 to 46.
			QuestBuidBegin = false;
			OurAIHumanCharacterController.HowManyBuilt = 1;
			iLoop = 0;
			while ((iLoop < BuildMax)) {
				// The chains on every slot show until the pick axe is bought.
				if(BuildIBaughtPickAxe) {
					BuildChainObj[iLoop].SetActive(false);
				}
				else {
					BuildChainObj[iLoop].SetActive(true);
				}
				StoreString = "Quest_Build_In_Porgress" + iLoop.ToString();
				TmpAm = PlayerPrefs.GetInt(StoreString);
				// Saved flags use 5 for set. A missing key reads as 0, so that slot loads as not
				// in progress.
				if(( TmpAm >= 5 )) {
					Quest_Build_In_Porgress[iLoop] = true;
					Quest_Total_Seconds[iLoop] = Quest_Build_Time_Int[iLoop];
				}
				else {
					Quest_Build_In_Porgress[iLoop] = false;
				}
				RetreiveString = "Quest_Build_Built" + iLoop.ToString();
				TmpAm2 = PlayerPrefs.GetInt(RetreiveString);
				// A built slot is no longer in progress or available. Availability is not read
				// from PlayerPrefs, so any other slot keeps its serialized availability.
				if(( TmpAm2 >= 5 )) {
					Quest_Build_Built[iLoop] = true;
					Quest_Build_In_Porgress[iLoop] = false;
					Quest_Build_Available[iLoop] = false;
					if(( iLoop >= 28 && iLoop <= 46 )) {
						OurAIHumanCharacterController.HowManyBuilt++;
					}
				}
				else {
					Quest_Build_Built[iLoop] = false;
				}
				if(Quest_Build_Built[iLoop]) {
					BuildItemOff[iLoop].SetActive(false);
					BuildItemOn[iLoop].SetActive(true);
					BuildIPickAxeObj[iLoop].SetActive(false);
				}
				else {
					if(BuildItemIsOff[iLoop]) {
						BuildItemOff[iLoop].SetActive(true);
					}
					if(BuildItemOn[iLoop] != null) {
						BuildItemOn[iLoop].SetActive(false);
					}
					// The pick axe marker shows only on slots that are available and not built.
					if(Quest_Build_Available[iLoop]) {
						BuildIPickAxeObj[iLoop].SetActive(true);
					}
					else {
						BuildIPickAxeObj[iLoop].SetActive(false);
					}
				}
				iLoop++;
			}
			BuildShopDescriptionObj.SetActive(false);
			BuildShopPickAxeObj.SetActive(false);
			// Clears the UI state of the build scroll. QuestOpening and QuestClosing are left as
			// they are, so a kill-quest slide in progress goes on.
			QuestActive = false;
			QuestObj.SetActive(false);
			QuestNoneActive = true;
			BuildObj.SetActive(false);
			BuildNameBigObj.SetActive(false);
			BuildNameSmallObj.SetActive(false);
			QuestTouchObj.SetActive(false);
			QuestScrollOpening = false;
			QuestScrollClosing = false;
			QuestBuidBegin = true;
			FacebookBonusObj.SetActive(false);
		}
		public virtual void  Main (){
		}
	}
