/*
 * Runs a weapons tutorial in three phases: shooting bottles with the handgun, collecting pickups
 * around a tent, then archery with the compound bow. Start resets the bottles, shards and pickups
 * and launches a guide marker from the player. Update works only while the dinosaur main loop is
 * in tutorial mode, and each frame it runs at most one phase branch, chosen by the phase flags.
 * Each phase measures the player's distance to its goal. That distance decides whether the
 * NavMeshAgent-driven marker shows and which speech bubble a Speech method turns on while
 * switching other bubbles off. Phases advance when the gun aimer reports that every bottle is shot
 * and when ten pickups have been collected.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StarBurstController : MonoBehaviour
{
    /// <summary>
    /// Guide marker that walks from the player to the current goal; the active phase shows or hides
    /// it each frame.
    /// </summary>
    public GameObject StarBurstObj;
    public Transform StarBurstTransform;

    /// <summary>
    /// Update calls since the marker was last launched, capped at 220. Reaching exactly 80
    /// relaunches the marker, so while it is visible and never arrives, it starts over every 80
    /// frames.
    /// </summary>
    public int StarburstCount;

    public NavMeshAgent StarBurstNavMeshAgent;
    /// <summary>
    /// Goal that the two Destination methods hand to the agent.
    /// </summary>
    Vector3 NavDestination;

    // Tutorial objs
    public GameObject AllBottlesObj;
    public GameObject AllArcheryObj;
    public GameObject AllBoxesObj;

    public Transform TargetsShootTransform;
    public Transform TentPickUpsTransform;
    public Transform HumanTransform;

    /// <summary>
    /// Scratch distance reused by every check in Update; each comparison reads only the value
    /// computed just before it.
    /// </summary>
    public float RangerDistance;
    /// <summary>
    /// Loop index shared by every loop in the class. The methods called inside those loops never
    /// use it, so the loops don't disturb each other.
    /// </summary>
    public int iLoop;

    /// <summary>
    /// Phase flags: BottlesDid is true during the bottle phase, PickUpsDid during pickups and
    /// ArcheryDid during archery. Update tests them in that order, so only the first true one runs.
    /// </summary>
    public bool PickUpsDid;
    public bool BottlesDid;
    public bool Shot1BottleDid;
    public bool ArcheryDid;

    /// <summary>
    /// All ten arrows are hidden in Start; nothing else here uses them.
    /// </summary>
    public GameObject[] ArrowObj = new GameObject[10];
    /// <summary>
    /// Start and Update touch only the first three gas, clip and scroll entries and the single medi
    /// kit. That is ten items in all, the count SpeechArcheryCheck waits for.
    /// </summary>
    public GameObject[] PickUpGasObj = new GameObject[5];
    public GameObject[] PickUpGunClipsObj = new GameObject[4];
    public GameObject[] PickUpMediObj = new GameObject[1];
    public GameObject[] PickUpScrollsObj = new GameObject[4];

    public Transform[] PickUpGasTransform = new Transform[5];
    public Transform[] PickUpGunClipsTransform = new Transform[4];
    public Transform[] PickUpMediTransform = new Transform[1];
    public Transform[] PickUpScrollsTransform = new Transform[4];

    /// <summary>
    /// Pickups collected so far; each collection passes through SpeechArcheryCheck, which ends the
    /// pickup phase at 10.
    /// </summary>
    public int PickUpCount;

    /// <summary>
    /// Frames each smashed-bottle object has been visible. Indices 1 to 3 are used, matching
    /// BottleObj and BottleSmashObj.
    /// </summary>
    public int[] BottleSmashCount = new int[4];

    public GameObject[] BottleObj = new GameObject[4];
    public GameObject[] BottleSmashObj = new GameObject[4];

    /// <summary>
    /// Rigidbodies of the 25 shards of each of the three bottles. Start stops them so the shards
    /// begin at rest.
    /// </summary>
    public Rigidbody[] Bottle1RigidBody = new Rigidbody[25];
    public Rigidbody[] Bottle2RigidBody = new Rigidbody[25];
    public Rigidbody[] Bottle3RigidBody = new Rigidbody[25];

    public Transform[] BottleTransform = new Transform[4];
    public Transform[] BottleSmashTransform = new Transform[4];

    /// <summary>
    /// Shard transforms, parallel to the rigidbody arrays by index; Start puts each back at its
    /// parent's origin.
    /// </summary>
    public Transform[] Bottle1Transform = new Transform[25];
    public Transform[] Bottle2Transform = new Transform[25];
    public Transform[] Bottle3Transform= new Transform[25];

    public GameObject SpeechMovingObj;
    public GameObject SpeechSelectHandGunObj;
    public GameObject SpeechSelectCompoundBowObj;

    public GameObject SpeechShootBottlesObj;
    public GameObject SpeechShootArrowsObj;
    public GameObject SpeechPickUpsObj;
    public GameObject SpeechArcheryObj;

    public GameObject SpeechGasObj;
    public GameObject SpeechGunClipsObj;
    public GameObject SpeechMediKitsObj;
    public GameObject SpeechScrollsObj;
    public GameObject SpeechDoubleTapObj;
    public GameObject SpeechCompleteObj;

    public TypewriterEffect TypewriterMoving;
    public TypewriterEffect TypewriterSelectHandGun;
    public TypewriterEffect TypewriterSelectCompoundBow;

    public TypewriterEffect TypewriterShootBottles;
    public TypewriterEffect TypewriterShootArrows;
    public TypewriterEffect TypewriterPickUps;
    public TypewriterEffect TypewriterArchery;

    public TypewriterEffect TypewriterGas;
    public TypewriterEffect TypewriterGunClips;
    public TypewriterEffect TypewriterMediKits;
    public TypewriterEffect TypewriterScrolls;
    public TypewriterEffect TypewriterDoubleTap;
    public TypewriterEffect TypewriterCompleteTap;

    public AudioClip GasCanSfx;
    public AudioClip GunClipSfx;
    public AudioClip MediKitSfx;

    public DinosaurMainLoop OurDinoMainLoop;
    public WeaponStateController OurWeaponStateController;
    public GunAimer OurGunAimer;
    public AIHumanCharacterControllerJS OurAIHumanCharacterControllerJS;
    /// <summary>
    /// Weapon state of the tutorial character, separate from OurWeaponStateController, which Update
    /// reads for gunOn and CompoundBowOn.
    /// </summary>
    public WeaponStateController OurTutorialManWeaponState;

    public virtual void Start()
    {
        OurTutorialManWeaponState.gunOn = true;
        OurTutorialManWeaponState.HolsterGun();

        // Begin in the bottle phase with the other phase flags false. The gun aimer's bottle
        // counters are cleared so a leftover AllBottlesShot can't skip the phase.
        PickUpCount = 0;
        BottlesDid = true;
        OurGunAimer.AllBottlesShot = false;
        OurGunAimer.BootleShotCount = 0;

        PickUpsDid = false;
        
        ArcheryDid = false;

        Shot1BottleDid = false;

        // Bottles and boxes are shown for the first two phases; the archery set stays hidden until
        // SpeechArcheryCheck swaps them.
        AllBottlesObj.SetActive(true);
        AllBoxesObj.SetActive(true);
        AllArcheryObj.SetActive(false);

        // Index 0 is skipped. Bottles 1 to 3 are shown whole, their smash objects hidden and their
        // countdowns zeroed.
        for (iLoop = 1; iLoop < 4; iLoop++)
        {
            BottleObj[iLoop].SetActive(true);
            BottleSmashObj[iLoop].SetActive(false);
            BottleSmashTransform[iLoop].position = BottleSmashTransform[iLoop].position;
            BottleSmashCount[iLoop] = 0;
        }

        // Stops every shard and returns it to its parent's origin with identity world rotation.
        for (iLoop = 0; iLoop < 25; iLoop++)
        {
            Bottle1RigidBody[iLoop].velocity = new Vector3(0, 0, 0);
            Bottle2RigidBody[iLoop].velocity = new Vector3(0, 0, 0);
            Bottle3RigidBody[iLoop].velocity = new Vector3(0, 0, 0);

            Bottle1Transform[iLoop].localPosition = Vector3.zero;
            Bottle2Transform[iLoop].localPosition = Vector3.zero;
            Bottle3Transform[iLoop].localPosition = Vector3.zero;

            Bottle1Transform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            Bottle2Transform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            Bottle3Transform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        // SpeechMoving restarts the typewriter only if its bubble was off. The bubble is therefore
        // forced on and its typewriter reset again here, so the text restarts in every case.
        SpeechMoving();
        SpeechMovingObj.SetActive(true);
        TypewriterMoving.Reset();

        // Launches the marker from the player toward the shooting spot and zeroes StarburstCount.
        DestinationTargetsShoot();

        // Pickups stay hidden until the bottle phase ends; Update lights these same entries at the
        // phase switch.
        for (iLoop = 0; iLoop < 3; iLoop++)
        {
            PickUpGasObj[iLoop].SetActive(false);
        }

        for (iLoop = 0; iLoop < 3; iLoop++)
        {
            PickUpGunClipsObj[iLoop].SetActive(false);
        }

        for (iLoop = 0; iLoop < 1; iLoop++)
        {
            PickUpMediObj[iLoop].SetActive(false);
        }

        for (iLoop = 0; iLoop < 3; iLoop++)
        {
            PickUpScrollsObj[iLoop].SetActive(false);
        }


        for (iLoop = 0; iLoop < 10; iLoop++)
        {
            ArrowObj[iLoop].SetActive(false);
        }
    }

    public virtual void Update()
    {
        // Nothing runs unless the dinosaur main loop reports tutorial mode.
        if (OurDinoMainLoop.Tutorial)
        {
            // Set again every frame, so clips stay unlimited for the whole tutorial.
            OurWeaponStateController.UnlimitedClips = true;

            // Smash Bottle countdown
            for (iLoop = 1; iLoop < 4; iLoop++)
            {
                // An active smash object counts frames and is hidden on the 151st frame, when the
                // count passes 150. The count is zeroed only in Start.
                if (BottleSmashObj[iLoop].activeSelf)
                {
                    BottleSmashCount[iLoop]++;
                    if (BottleSmashCount[iLoop] > 150)
                    {
                        BottleSmashObj[iLoop].SetActive(false);
                    }
                }
            }

            // hit bottle at start
            if (OurGunAimer.AllBottlesShot)
            {
                // This check comes before the phase flags, so the frame the gun aimer reports
                // every bottle shot starts the pickup phase. Clearing AllBottlesShot makes this
                // switch run once.
                PickUpsDid = true;
                BottlesDid = false;
                OurGunAimer.AllBottlesShot = false;

                SpeechPickUps();

                // light up pickups
                for (iLoop = 0; iLoop < 3; iLoop++)
                {
                    // Shows the ten pickups: three gas cans, three clips, one medi kit and three
                    // scrolls.
                    PickUpGasObj[iLoop].SetActive(true);
                }

                for (iLoop = 0; iLoop < 3; iLoop++)
                {
                    PickUpGunClipsObj[iLoop].SetActive(true);
                }

                for (iLoop = 0; iLoop < 1; iLoop++)
                {
                    PickUpMediObj[iLoop].SetActive(true);
                }

                for (iLoop = 0; iLoop < 3; iLoop++)
                {
                    PickUpScrollsObj[iLoop].SetActive(true);
                }
            }
            else if (BottlesDid)
            {
                // Counts up to at most 220. A count held at 220 never equals 80, so a marker shown
                // again later is relaunched only by arriving.
                if (StarburstCount < 220)
                {
                    StarburstCount++;
                }

                // The marker is relaunched only while it is visible.
                if (StarBurstObj.activeSelf == true)
                {
                    // Relaunch when the agent is within 1.5 of its goal or 80 frames after the
                    // last launch. Example: launched at frame 0 and still 3 units away at frame
                    // 80, the marker jumps back to the player and starts over.
                    if (StarBurstNavMeshAgent.remainingDistance < 1.5 || StarburstCount == 80)
                    {
                        DestinationTargetsShoot();
                    }
                }

                // At 5 units or more from the shooting spot, the marker and the moving bubble
                // show. Closer than that, the marker hides and the prompt depends on the weapon
                // state.
                RangerDistance = Vector3.Distance(TargetsShootTransform.position, HumanTransform.position);
                if (RangerDistance >= 5)
                {
                    // go to buttles
                    StarBurstObj.SetActive(true);
                    // Called every frame while the player is far away; its typewriter restarts
                    // only when the bubble was off.
                    SpeechMoving();
                }

                else
                {
                    StarBurstObj.SetActive(false);

                    if (OurWeaponStateController.gunOn)
                    {
                        // Once at least one bottle has been shot, the double-tap prompt replaces
                        // the shoot-bottles prompt.
                        if (OurGunAimer.BootleShotCount > 0)
                        {
                            SpeechDoubleTap();
                        }
                        else
                        {
                            SpeechShootBottles();
                        }
                    }
                    else
                    {
                        SpeechSelectHandgun();
                    }
                }

            }
            else if (PickUpsDid)
            {
                // Same capped counter as the bottle phase; DestinationPickUps zeroes it.
                if (StarburstCount < 220)
                {
                    StarburstCount++;
                }

                if (StarBurstObj.activeSelf == true)
                {
                    // Relaunches toward the tent on arrival or at frame 80.
                    if (StarBurstNavMeshAgent.remainingDistance < 1.5 || StarburstCount == 80)
                    {
                        DestinationPickUps();
                    }
                }

                // Within 8 units of the tent the marker hides. Farther away the marker shows and
                // SpeechPickUps runs each frame, which switches off any item bubble a pickup
                // turned on.
                RangerDistance = Vector3.Distance(TentPickUpsTransform.position, HumanTransform.position);
                if (RangerDistance < 8)
                {
                    StarBurstObj.SetActive(false);
                }

                else
                {
                    StarBurstObj.SetActive(true);
                    SpeechPickUps();
                }

                // gas cans
                for (iLoop = 0; iLoop < 3; iLoop++)
                {
                    // Each item is collected only while it is active and within 1.5 units. Hiding
                    // it stops the same item from being counted twice.
                    RangerDistance = Vector3.Distance(PickUpGasTransform[iLoop].position, HumanTransform.position);

                    if (PickUpGasObj[iLoop].activeSelf && RangerDistance < 1.5)
                    {
                        PickUpGasObj[iLoop].SetActive(false);
                        SpeechGas();
                        SpeechArcheryCheck();

                        // PlayClipAtPoint plays on a temporary source at the item's position, so
                        // the sound isn't tied to the item being hidden.
                        AudioSource.PlayClipAtPoint(GasCanSfx, PickUpGasTransform[iLoop].position);
                    }
                }

                // gun clips
                for (iLoop = 0; iLoop < 3; iLoop++)
                {
                    // Gun clips follow the same rule as gas cans: 1.5 units, counted once, own
                    // sound.
                    RangerDistance = Vector3.Distance(PickUpGunClipsTransform[iLoop].position, HumanTransform.position);

                    if (PickUpGunClipsObj[iLoop].activeSelf && RangerDistance < 1.5)
                    {
                        PickUpGunClipsObj[iLoop].SetActive(false);
                        SpeechGunClips();
                        SpeechArcheryCheck();
                        AudioSource.PlayClipAtPoint(GunClipSfx, PickUpGunClipsTransform[iLoop].position);
                    }
                }

                // medi kits
                RangerDistance = Vector3.Distance(PickUpMediTransform[0].position, HumanTransform.position);

                if (PickUpMediObj[0].activeSelf && RangerDistance < 1.5)
                {
                    PickUpMediObj[0].SetActive(false);
                    SpeechMediKits();
                    SpeechArcheryCheck();
                    AudioSource.PlayClipAtPoint(MediKitSfx, PickUpMediTransform[0].position);
                }

                // scrolls
                for (iLoop = 0; iLoop < 3; iLoop++)
                {
                    // Scrolls count toward the ten but play no sound.
                    RangerDistance = Vector3.Distance(PickUpScrollsTransform[iLoop].position, HumanTransform.position);

                    if (PickUpScrollsObj[iLoop].activeSelf && RangerDistance < 1.5)
                    {
                        PickUpScrollsObj[iLoop].SetActive(false);
                        SpeechScrolls();
                        SpeechArcheryCheck();
                    }
                }
            }
            else if (ArcheryDid)
            {
                if (StarburstCount < 220)
                {
                    StarburstCount++;
                }

                if (StarBurstObj.activeSelf == true)
                {
                    // Archery relaunches toward the same shooting spot used in the bottle phase.
                    if (StarBurstNavMeshAgent.remainingDistance < 1.5 || StarburstCount == 80)
                    {
                        DestinationTargetsShoot();
                    }
                }

                // Archery uses the same target transform as the bottles, but an 8-unit threshold
                // instead of 5.
                RangerDistance = Vector3.Distance(TargetsShootTransform.position, HumanTransform.position);
                // Completion is tested before distance. Three archery hits with the touch-screen
                // archery object inactive show the complete bubble wherever the player stands.
                if (OurAIHumanCharacterControllerJS.TutorialArcheryHits == 3 && !OurAIHumanCharacterControllerJS.TouchScreenArcheryObj.activeSelf)
                {
                    SpeechComplete();
                }
                else if (RangerDistance >= 8)
                {
                    // go to bow target
                    StarBurstObj.SetActive(true);
                    SpeechArchery();
                }

                else
                {
                    StarBurstObj.SetActive(false);

                    // CompoundBowOn chooses between the shoot-arrows and select-bow prompts.
                    if (OurWeaponStateController.CompoundBowOn)
                    {
                        SpeechShootArrows();
                    }
                    else
                    {
                        SpeechSelectCompoundBow();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called once per collected pickup. The tenth call (3 gas, 3 clips, 1 medi kit, 3 scrolls)
    /// starts archery and clears the other flags, so Update's ArcheryDid branch runs. It also swaps
    /// the bottle and box sets for the archery set.
    /// </summary>
    public virtual void SpeechArcheryCheck()
    {
        PickUpCount++;
        if (PickUpCount >= 10)
        {
            ArcheryDid = true;
            PickUpsDid = false;
            BottlesDid = false;

            SpeechArchery();

            AllBottlesObj.SetActive(false);
            AllBoxesObj.SetActive(false);
            AllArcheryObj.SetActive(true);
        }
    }

    /// <summary>
    /// Update calls the Speech methods every frame, so the typewriter is reset only on the frame
    /// the bubble turns on; a reset every frame would keep restarting the text. Here all twelve
    /// other bubbles are switched off.
    /// </summary>
    public virtual void SpeechMoving()
    {
        if (!SpeechMovingObj.activeSelf)
        {
            SpeechMovingObj.SetActive(true);
            TypewriterMoving.Reset();
        }

        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Same pattern for the select-handgun prompt, shown near the bottles while gunOn is false.
    /// </summary>
    public virtual void SpeechSelectHandgun()
    {
        if (!SpeechSelectHandGunObj.activeSelf)
        {
            SpeechSelectHandGunObj.SetActive(true);
            TypewriterSelectHandGun.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Same pattern for the select-bow prompt, shown near the target in archery while CompoundBowOn
    /// is false.
    /// </summary>
    public virtual void SpeechSelectCompoundBow()
    {
        if (!SpeechSelectCompoundBowObj.activeSelf)
        {
            SpeechSelectCompoundBowObj.SetActive(true);
            TypewriterSelectCompoundBow.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Same pattern, shown near the bottles with the gun on and no bottle shot yet.
    /// </summary>
    public virtual void SpeechShootBottles()
    {
        if (!SpeechShootBottlesObj.activeSelf)
        {
            SpeechShootBottlesObj.SetActive(true);
            TypewriterShootBottles.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Same pattern, shown once BootleShotCount is above zero while the player is near the bottles
    /// with the gun on.
    /// </summary>
    public virtual void SpeechDoubleTap()
    {
        if (!SpeechDoubleTapObj.activeSelf)
        {
            SpeechDoubleTapObj.SetActive(true);
            TypewriterDoubleTap.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Called every frame once archery is finished; its typewriter is TypewriterCompleteTap.
    /// </summary>
    public virtual void SpeechComplete()
    {
        if (!SpeechCompleteObj.activeSelf)
        {
            SpeechCompleteObj.SetActive(true);
            TypewriterCompleteTap.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
    }

    public virtual void SpeechShootArrows()
    {
        if (!SpeechShootArrowsObj.activeSelf)
        {
            SpeechShootArrowsObj.SetActive(true);
            TypewriterShootArrows.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Called once at the switch from bottles to pickups and then every frame the player is 8 or
    /// more units from the tent.
    /// </summary>
    public virtual void SpeechPickUps()
    {
        if (!SpeechPickUpsObj.activeSelf)
        {
            SpeechPickUpsObj.SetActive(true);
            TypewriterPickUps.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Shown when a gas can is collected. It stays until another Speech method turns it off, such
    /// as SpeechPickUps when the player moves 8 or more units from the tent.
    /// </summary>
    public virtual void SpeechGas()
    {
        if (!SpeechGasObj.activeSelf)
        {
            SpeechGasObj.SetActive(true);
            TypewriterGas.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Shown when a gun clip is collected; replaced the same way as the gas bubble.
    /// </summary>
    public virtual void SpeechGunClips()
    {
        if (!SpeechGunClipsObj.activeSelf)
        {
            SpeechGunClipsObj.SetActive(true);
            TypewriterGunClips.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Shown when the medi kit is collected.
    /// </summary>
    public virtual void SpeechMediKits()
    {
        if (!SpeechMediKitsObj.activeSelf)
        {
            SpeechMediKitsObj.SetActive(true);
            TypewriterMediKits.Reset();
        }
        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Shown when a scroll is collected; scrolls have no sound, so this bubble is their only
    /// feedback.
    /// </summary>
    public virtual void SpeechScrolls()
    {
        if (!SpeechScrollsObj.activeSelf)
        {
            SpeechScrollsObj.SetActive(true);
            TypewriterScrolls.Reset();
        }

        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);
        SpeechArcheryObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Called by SpeechArcheryCheck at the phase switch and every frame the player is 8 or more
    /// units from the target during archery.
    /// </summary>
    public virtual void SpeechArchery()
    {
        if (!SpeechArcheryObj.activeSelf)
        {
            SpeechArcheryObj.SetActive(true);
            TypewriterArchery.Reset();
        }
        SpeechMovingObj.SetActive(false);
        SpeechSelectHandGunObj.SetActive(false);
        SpeechSelectCompoundBowObj.SetActive(false);

        SpeechShootBottlesObj.SetActive(false);
        SpeechShootArrowsObj.SetActive(false);
        SpeechPickUpsObj.SetActive(false);

        SpeechGasObj.SetActive(false);
        SpeechGunClipsObj.SetActive(false);
        SpeechMediKitsObj.SetActive(false);
        SpeechScrollsObj.SetActive(false);
        SpeechDoubleTapObj.SetActive(false);
        SpeechCompleteObj.SetActive(false);
    }

    /// <summary>
    /// Zeroes the frame count, moves the marker onto the player and sends its agent to the shooting
    /// spot. The agent is disabled during the move because an enabled NavMeshAgent drives its
    /// transform's position; it is then re-enabled, given the destination and resumed.
    /// </summary>
    public virtual void DestinationTargetsShoot()
    {
        StarburstCount = 0;

        StarBurstNavMeshAgent.enabled = false;

        StarBurstTransform.position = HumanTransform.position;
        StarBurstTransform.rotation = HumanTransform.rotation;

        NavDestination = TargetsShootTransform.position;
        StarBurstObj.SetActive(true);
        StarBurstNavMeshAgent.enabled = true;
        StarBurstNavMeshAgent.SetDestination(NavDestination);
        StarBurstNavMeshAgent.Resume();
    }

    /// <summary>
    /// Same steps as DestinationTargetsShoot, aimed at the tent pickups spot; only the pickup phase
    /// uses it.
    /// </summary>
    public virtual void DestinationPickUps()
    {
        StarburstCount = 0;

        StarBurstNavMeshAgent.enabled = false;

        StarBurstTransform.position = HumanTransform.position;
        StarBurstTransform.rotation = HumanTransform.rotation;

        NavDestination = TentPickUpsTransform.position;
        StarBurstObj.SetActive(true);
        StarBurstNavMeshAgent.enabled = true;
        StarBurstNavMeshAgent.SetDestination(NavDestination);
        StarBurstNavMeshAgent.Resume();
    }
}
