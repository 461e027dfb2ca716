using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes the scripts load by name: each names its GameObjects and the scripts on them.
/// What a field reaches comes by the engine's placeholder rule; only numbers the game cannot run
/// without are set here.
/// </summary>
public static class Scenes
{
	/// <summary>The first scene.</summary>
	public const string First = "LoadingScene";
	public static readonly string[] MenuScenes = { "AssassinMenuScene", "DinoSafariMenuScene", "DinoSafari2MenuScene", "IceAgeMenuScene", "Safari2MenuScene", "Safari4x4MenuScene", "TrophyHuntMenuScene" };
	public static readonly string[] GameScenes = { "AssassinScene", "Safari2Scene", "IceAgeScene", "DinoSafari2Scene", "DinoSafariScene", "Safari4x4Scene", "TrophyHUntScene" };
	/// <summary>The animals' scripts, each on its own objects under the main loop's AnimalsObj, where
	/// the broadcasts reach them (one object a script; the insects' group four; the older ground
	/// animal one, and its raptor pack five more).</summary>
	public static readonly Type[] Animals = { typeof(AIBrontosaurusController), typeof(AICharacterControllerBackUp), typeof(AICanyonCharacterController),
		typeof(AIFlamingoCharacterController), typeof(ADunkleFishCharacterController), typeof(AIPteradactylCharacterController), typeof(AOctopusCharacterController),
		typeof(AIMeerkatCharacterController), typeof(AIMonkeyCharacterController), typeof(AIAnimalTrappedController), typeof(AIInsectCharacterController),
		typeof(AIPythonCharacterController) };

	/// <summary>The animals' shop slots, in the order of Animals (6 and 17 are the jeep and the bike).</summary>
	public static readonly int[] AnimalSlots = { 0, 1, 2, 3, 4, 5, 7, 8, 9, 10, 11, 12 };

	public static void Register(string[] editionFlags)
	{
		Engine.Scenes[First] = delegate
		{
			var loader = Add("LoadingMainLoop", typeof(LoadMainLoop));
			foreach (string flag in editionFlags) Set(loader.GetComponent(typeof(LoadMainLoop)), flag, true);
			Add("GUI Loading View");
		};
		foreach (string menu in MenuScenes)
			Engine.Scenes[menu] = Menu;
		Engine.Scenes["TutuorialScene"] = delegate { };
		Engine.Scenes[RailJeep] = RailJeepGame;
		foreach (string game in GameScenes)
		{
			string kind = game.StartsWith("Dino") || game.StartsWith("Safari4x4") ? "Dinosaur" : game.StartsWith("IceAge") ? "IceAge" : "Safari";
			Engine.Scenes[game] = delegate { Game(kind); };
		}
	}

	/// <summary>A menu scene: the menu's main loop and the objects it finds by name.</summary>
	public static void Menu()
	{
		var menuLoop = Add("MenuMainLoop", typeof(MenuMainLoop)).GetComponent<MenuMainLoop>();
		// The shop's inspector: its size, every item's price, and the Sunga packs (as their product names give them).
		menuLoop.ShopMaxItems = 50;
		// Slots 0 and 1 are the free starter animals.
		for (int i = 2; i < 60; i++) menuLoop.ShopSQSungaFreeCost[i] = menuLoop.ShopSQSungaPaidCost[i] = 10;
		menuLoop.SungaShopSungas = new[] { 10, 20, 45, 100, 300, 1000, 3000 };
		Add("Menu UI");
		Add("MenuScene - Part 1");
		Add("MenuScene - Part 2");
		Add("MenuScene - Part 3");
	}

	/// <summary>The older rail-jeep game, which no scene name in the code loads: the menu, and the
	/// rail main loop on "MainLoop" with the player and the animals beside it. Its trail's 37
	/// junctions each lead left to the next and right to the one after.</summary>
	public const string RailJeep = "RailJeepScene";

	public static void RailJeepGame()
	{
		Menu();
		Game("Dinosaur", true);
	}

	/// <summary>A game scene: the main loop, the animals under it (of the scene's kind: Dinosaur,
	/// Safari or IceAge), and what the code finds by name.</summary>
	public static void Game(string kind) { Game(kind, false); }

	/// <summary>With rail, the rail main loop stands on "MainLoop" beside the main loop that the
	/// other scripts still call on, so that the animals' messages reach both.</summary>
	static void Game(string kind, bool rail)
	{
		int sceneStart = Engine.Objects.Count;
		var loop = Add("MainLoop", typeof(DinosaurMainLoop)).GetComponent<DinosaurMainLoop>();
		if (rail)
		{
			var railLoop = (DinosaurMainLooBpack)loop.gameObject.AddComponent(typeof(DinosaurMainLooBpack));
			// Its kill stats hold the 11 animals that the curve clears.
			railLoop.StatsDinoObj = new GameObject[11];
			railLoop.StatsDinoMaterial = new Material[11];
			railLoop.AnimalNameDilophosaurus = new string[11];
			for (int i = 0; i < 37; i++) { railLoop.PathLeft[i] = (i + 1) % 37; railLoop.PathRight[i] = (i + 2) % 37; }
			railLoop.RiffleBulletGUIObj = new GameObject[4];
			// Its jeep is the body that the jeep's agent moves.
			railLoop.JeepNavMeshAgent = Add("RailJeep").AddComponent<NavMeshAgent>();
			railLoop.JeepTransform = railLoop.JeepNavMeshAgent.transform;
			Add("Scene Spruces");
			Add("Scene Spruces 2");
			// The rifle's camera (its start and pivot) looks over the rail jeep's windscreen; its
			// driver sits in front.
			Engine.WhenFilled(delegate
			{
				foreach (var part in new[] { new KeyValuePair<Transform, Vector3>(railLoop.CamPivotRightTransform, new Vector3(0, 2, -1)),
					new KeyValuePair<Transform, Vector3>(railLoop.CameraStartRightTrans, new Vector3(0, 2, -1)),
					new KeyValuePair<Transform, Vector3>(railLoop.JeepWindScreenObj.transform, new Vector3(0, 2, 2)),
					new KeyValuePair<Transform, Vector3>(railLoop.JeepDriverRigidBody.transform, new Vector3(-1, 2, 1)) })
				{
					part.Key.SetParent(railLoop.JeepTransform);
					part.Key.localPosition = part.Value;
				}
				// The windscreen's body is the windscreen's, gone once it breaks.
				railLoop.JeepWindScreenRigidBody.transform.SetParent(railLoop.JeepWindScreenObj.transform);
				railLoop.JeepWindScreenRigidBody.transform.localPosition = Vector3.zero;
				railLoop.JeepWindScreenRigidBody.isKinematic = railLoop.JeepDriverRigidBody.isKinematic = true;
			});
		}
		// The roster: every shop slot belongs to every edition; each animal script has its slot,
		// whose quest is the slot's number plus one.
		for (int i = 0; i < 63; i++) loop.IsDinosaur[i] = loop.IsSafari[i] = loop.IsIceAge[i] = loop.IsTrophyHunt[i] = true;
		loop.MapAreaMax = 31;
		loop.FarClipPlaneMax = 100;
		// Inspector values the code cannot run without: spawn tables' sizes and array lengths.
		var scene = Add("SceneController", typeof(SceneController)).GetComponent<SceneController>();
		scene.SafariSpawnMax = scene.DinoSpawnMax = scene.IceAgeSpawnMax = scene.FlamingoSpawnMax = 70;
		scene.CanyonSpawnMax = scene.CanyonSvannahMax = 20;
		scene.SafeAreaMax = 10;
		var player = Add("PlayerControl", typeof(AIHumanCharacterControllerJS), typeof(WeaponStateController), typeof(RagdollInstantiator)).GetComponent<AIHumanCharacterControllerJS>();
		player.HumanSpawnTransform = new Transform[176];
		// The player respawns at one of the portal mirror's 170 points.
		player.HumanSpawnMax = 170;
		// The daily bottle's rewards, its messages and the app's name.
		for (int day = 0; day < 10; day++) { player.DayRewardMin[day] = 5 * (day + 1); player.DayRewardMax[day] = 10 * (day + 1); }
		for (int i = 0; i < 15; i++) player.TweetMessagesString[i] = "Message " + i;
		player.TweetAppNameString = "Safari";
		// How many pickups of each kind lie about, for each number of buildings built.
		for (int built = 0; built < 20; built++)
		{
			player.HowManyPickUpsGasCans[built] = player.HowManyPickUpsGunClips[built] = player.HowManyPickUpsScrolls[built] = 3;
			player.HowManyPickUpsMediKits[built] = 2;
		}
		// The jeep and the bike: each script's body is its own object, which its driving script
		// (CarControl, JBike) moves.
		GameObject jeep = Add("Jeep", typeof(CarMain), typeof(CarControl));
		var carMain = jeep.GetComponent<CarMain>();
		carMain.Cars = new[] { jeep.GetComponent<CarControl>() };
		carMain.m_Car = carMain.Cars[0];
		Body(carMain, "JeepTransform", "JeepRigidBody", "JeepNavMeshAgent");
		jeep.transform.position = new Vector3(20, 0, -20);
		carMain.JeepStartTransform = Add("JeepStartTransform").transform;
		carMain.JeepStartTransform.position = jeep.transform.position;
		var bikeMain = Add("Bike", typeof(BikeMain), typeof(JBike)).GetComponent<BikeMain>();
		Body(bikeMain, "BikeTransform", "BikeRigidBody");
		bikeMain.BikeEngineRevSound = new AudioSource[3];
		bikeMain.transform.position = new Vector3(-20, 0, -20);
		bikeMain.BikeStartTransform = Add("BikeStartTransform").transform;
		bikeMain.BikeStartTransform.position = bikeMain.transform.position;
		// The ground, solid just below 0 from -50 to 570 in x and -50 to 560 in z: the spawn tables'
		// grid, where every spot has spawn points 100 to 200 units away.
		Add("Ground").AddComponent<Collider>().size = new Vector3(620, 1.98f, 610);
		Engine.Objects.Last().transform.position = new Vector3(260, -1, 255);
		Add("Ice Age Scene", typeof(IceAgeIslandMainLoop));
		loop.TutorialSceneObj = Add("Tutorial Parts");
		var portal = Add("PortalMirror", typeof(AIPortalMirror)).GetComponent<AIPortalMirror>();
		portal.HumanSpawnMax = 170;
		portal.MapAreaMax = 31;
		// The ranger carries a gun of its own.
		Add("Ranger", typeof(AIRangerCharacterControllerJS), typeof(WeaponStateController));
		var zipLine = Add("ZipLine", typeof(AIZipLineControllerJS)).GetComponent<AIZipLineControllerJS>();
		// The horse, among the animals, where the main loop's UpdateOn reaches it.
		GameObject horse = Add("AHorseCharacterController", typeof(AHorseCharacterController));
		var gulls = Add("Gulls", typeof(Core)).GetComponent<Core>();
		gulls.waypointGroup = new GameObject[2];
		Add("StaticScenery", typeof(CombineStatic));
		// The canyon's mouth, where the run starts, and its far end, where it ends.
		var canyonRun = Trigger(Add("CanyonRun", typeof(CanyonRun))).GetComponent<CanyonRun>();
		canyonRun.transform.position = new Vector3(-30, 0, 150);
		var canyonRunOff = Trigger(Add("CanyonRunOff", typeof(CanyonRunOff))).GetComponent<CanyonRunOff>();
		canyonRunOff.transform.position = new Vector3(-30, 0, 300);
		var animals = new List<GameObject>();
		// The pause map marks each of the 35 quest animals.
		var map = Add("NGUIMessages", typeof(NGUIMessages)).GetComponent<NGUIMessages>();
		map.MapGCObj = new GameObject[36];
		var quest = Add("Quest", typeof(Quest)).GetComponent<Quest>();
		for (int k = 1; k < 6; k++) { quest.AnimalQuestAwardMin[k] = 5 * k; quest.AnimalQuestAwardMAx[k] = 10 * k; }
		// Fifty build sites, each a minute's work for 10 XP.
		quest.BuildItemsOn = true;
		quest.BuildMax = 50;
		for (int i = 0; i < quest.BuildMax; i++)
		{
			quest.Quest_Build_Available[i] = true;
			quest.Quest_Build_Name_Str[i] = "Site " + i;
			quest.Quest_Build_Time_Int[i] = 60;
			quest.Quest_Build_Time_Str[i] = "1m";
			quest.Quest_Build_Cost_Int[i] = 10;
		}
		// The insects fly as a group of four; beside the older ground animal runs a raptor pack of
		// five of its kind; a group's members stand side by side.
		var scripts = new List<Component>();
		for (int k = 0; k < Animals.Length; k++)
			for (int member = 0; member < (Animals[k] == typeof(AIInsectCharacterController) ? 4 : Animals[k] == typeof(AICharacterControllerBackUp) ? 6 : 1); member++)
			{
				Type t = Animals[k];
				GameObject animal = Add(t.Name, t);
				animal.transform.position = new Vector3(40 * k + 60, 0, -20 + 6 * member);
				animals.Add(animal);
				Component script = animal.GetComponent(t);
				scripts.Add(script);
				if (t.GetField(kind) != null) Set(script, kind, true);
				int slot = AnimalSlots[k];
				loop.AnimalsQuestUnlocked[slot] = slot + 1;
				quest.Animal_Quest_Name_Str[slot + 1] = t.Name;
				foreach (string field in new[] { "AnimalShopNo", "AnimalNo" })
					if (t.GetField(field) != null) Set(script, field, slot);
				// A kill's XP, and each animal's own number (the insects', the lake fish's and the
				// raptors' are the ones the code looks for).
				Set(script, "XpAddValue", 5f);
				if (t.GetField("AnimalQuestNo") != null) Set(script, "AnimalQuestNo", slot + 1);
				if (t.GetField("AnimalUniqueNo") != null)
					Set(script, "AnimalUniqueNo", t == typeof(AIInsectCharacterController) ? 30 + member : t == typeof(ADunkleFishCharacterController) ? 321 : t == typeof(AICharacterControllerBackUp) && member > 0 ? 49 + member : slot + 1);
				if (t == typeof(AICharacterControllerBackUp) && member > 0) Set(script, "Raptor", true);
				// The animal's body moves with its object: its moving transform, its agent, and the older
				// animal's controller, motor and wandering AI are the object's own.
				Body(script, "AnimalTransform", "Pterdactyl", "OctopusTrans", "AnimalNavMeshAgent", "OurCharacterController", "OurNormalCharacterMotor", "OurWanderingAICharacterController");
			}
		// The script of that type on its (group's first) animal's object.
		T Animal<T>() where T : Component { return (T)scripts.First(s => s is T); }
		GameObject pterodactyl = Animal<AIPteradactylCharacterController>().gameObject;
		pterodactyl.GetComponent<AIPteradactylCharacterController>().SpawnTransform = new Transform[130];
		// The pterodactyl drops a ragdoll of its own, which it finds by name.
		var ragdoll = pterodactyl.AddComponent<RagdollInstantiator>();
		ragdoll.Body = pterodactyl.transform;
		ragdoll.RagdollPrefab = new GameObject("PterRagBody");
		ragdoll.RagdollPrefab.transform.SetParent(pterodactyl.transform);
		ragdoll.RagdollPrefab.SetActive(false);
		// The octopus comes out for a player within 30 units, and its arms reach 2.
		var octopus = Animal<AOctopusCharacterController>();
		octopus.OctopusAttackDistance = 30;
		for (int i = 0; i < 8; i++) octopus.OctopusCollideDistance[i] = 2;
		// The lake fish swims between 30 points (the older safari games' 30 lie 40 slots on),
		// lunges at 8 units and bites at 3.
		var fish = Animal<ADunkleFishCharacterController>();
		fish.SpawnMax = 30;
		fish.AnimalSpawnTransfom = new Transform[70];
		fish.AnimalSwimSlowSpeed = 2;
		fish.AnimalSwimFastSpeed = 4;
		fish.AnimalAttackDistance = 8;
		fish.AnimalKillDistance = 3;
		fish.AnimalAttackDamage = 10;
		fish.AnimalTooFarDistance = 150;
		foreach (AIInsectCharacterController insect in scripts.OfType<AIInsectCharacterController>())
		{
			insect.SpawnTransform = new Transform[176];
			// An insect's sting costs 5 health.
			insect.AnimalAttackDamage = 5;
		}
		Engine.WhenFilled(delegate
		{
			foreach (GameObject a in animals.Append(horse)) a.transform.SetParent(loop.AnimalsObj.transform);
			// The inspector references that the scene's scripts share: the animals, and the player,
			// the human that walks (named "Player", its model HumanObj under it), which the
			// player's scripts on "PlayerControl" move.
			Transform human = player.HumanTransform;
			human.name = "Player";
			player.HumanObj.transform.SetParent(human);
			player.WaterCheckTransform.SetParent(human);
			player.OurCharacterController.transform.SetParent(human);
			player.GasCanisterHandTransform.SetParent(human);
			Share("AnimalsObj", loop.AnimalsObj);
			// The gulls' six spawn points stand apart over the ground.
			Transform[] gullPoints = { gulls.Spawn1, gulls.Spawn2, gulls.Spawn3, gulls.Spawn4, gulls.Spawn5, gulls.Spawn6 };
			for (int i = 0; i < gullPoints.Length; i++) gullPoints[i].position = new Vector3(80 * i, 30, 200);
			// The canyon's triggers run and stop the canyon herd, its own group among the animals.
			canyonRun.AnimalsObj = canyonRunOff.AnimalsObj = new GameObject("CanyonHerd");
			canyonRun.AnimalsObj.transform.SetParent(loop.AnimalsObj.transform);
			Animal<AICanyonCharacterController>().transform.SetParent(canyonRun.AnimalsObj.transform);
			ShareHud(Engine.Objects.Skip(sceneStart).ToList(), loop);
			// The player's own ragdoll, dropped where the walking human falls.
			var playerRagdoll = player.GetComponent<RagdollInstantiator>();
			playerRagdoll.Body = human;
			playerRagdoll.RagdollPrefab.SetActive(false);
			// The continue button shows once the blood has faded.
			loop.ContinueObj.SetActive(false);
			// The archery target, tagged as the arrows look for it, at the tutorial's shooting place.
			GameObject target = new GameObject("ArcheryTarget") { tag = "ArcheryTarget" };
			target.AddComponent<Collider>();
			target.transform.SetParent(loop.OurStarBurstController.AllArcheryObj.transform);
			target.transform.position = loop.OurStarBurstController.TargetsShootTransform.position;
			// The supply crate is the drop's own object, its box's start under it; its closed box (the
			// layer that bursts) is solid; each reward and box part is one object.
			loop.ParachuteTransform = loop.ParachuteObj.transform;
			loop.ParachuteLayer1Obj.AddComponent<Collider>();
			foreach (Transform t in new[] { loop.ParachuteLayer1Obj.transform, loop.ParachuteBoxStartTrans })
			{
				t.SetParent(loop.ParachuteTransform);
				t.localPosition = Vector3.zero;
			}
			OneBody(loop.ParachuteRewardsRigidbody, loop.ParachuteRewardsObj, loop.ParachuteRewardsTransform);
			OneBody(loop.ParachuteBoxPartsRigidbody, null, loop.ParachuteBoxPartsTransform);
			// Each bone is one object: the one whose rigidbody the explosion pushes.
			OneBody(player.BoneRigidbody, player.BoneObj, player.BoneTransform);
			// The art's bodies are solid: the tutorial's bottles, and every object with a
			// rigidbody, so that a shot hits them; and the layer masks see every layer.
			foreach (GameObject bottle in loop.OurStarBurstController.BottleObj) bottle.AddComponent<Collider>();
			foreach (GameObject g in Engine.Objects.ToList())
				if (g.GetComponentsInChildren(typeof(Rigidbody)).Any(r => r.gameObject == g) && !g.GetComponentsInChildren(typeof(Collider)).Any(r => r.gameObject == g))
					g.AddComponent<Collider>();
			// The octopus's model, saved hidden, holds its arms, its shadow's mesh and its attack
			// clip, which plays when the model comes out and holds its last pose.
			octopus.OctopusObj.SetActive(false);
			foreach (Transform arm in octopus.OctopusCollideTransfom) { arm.SetParent(octopus.OctopusObj.transform); arm.localPosition = Vector3.zero; }
			new GameObject("OctopusShadowMesh").transform.SetParent(octopus.OctopusShadowTrans);
			octopus.OctopusAnimation.transform.SetParent(octopus.OctopusObj.transform);
			octopus.OctopusAnimation.clip = new AnimationClip { name = "OctopusAttack" };
			octopus.OctopusAnimation.wrapMode = WrapMode.ClampForever;
			// The lake: water along the ground's far edge (z 530), where the fish's points lie 8
			// apart, its surface just above the ground; the fish's area is the lake's. The player's
			// splash shows a wading player.
			for (int i = 0; i < fish.AnimalSpawnTransfom.Length; i++) fish.AnimalSpawnTransfom[i].position = new Vector3(8 * i, 0, 530);
			GameObject lake = Add("Lake");
			lake.tag = "Water";
			fish.DinoAreaTransform.position = lake.transform.position = new Vector3(276, -0.25f, 530);
			lake.AddComponent<Collider>().size = new Vector3(572, 0.49f, 4);
			Share("RangerWaterSplash", player.WaterSplash);
			Share("HumanWaterSplash", player.WaterSplash);
			// An animal's tail is behind its body.
			foreach (Component script in scripts)
				foreach (string tail in new[] { "AnimalTailRigidbody", "AnimalTailColTrans" })
				{
					FieldInfo f = script.GetType().GetField(tail);
					if (f != null) ((Component)f.GetValue(script)).transform.localPosition = new Vector3(0, 0, -2);
				}
			// An animal's points are the scene's, not its own: its spawn and destination points stand
			// where they are (the python's destination some way off), and it lunges at a point 6 units ahead.
			foreach (Component script in scripts)
				foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(Transform) || f.FieldType == typeof(Transform[])))
				{
					object v = f.GetValue(script);
					if (f.Name == "AnimalAttackTransform") { ((Transform)v).localPosition = new Vector3(0, 0, 6); }
					else if (new[] { "Spawn", "Dest", "Area" }.Any(f.Name.Contains))
						foreach (Transform point in v as Transform[] ?? new[] { (Transform)v })
							if (point.IsChildOf(script.transform)) point.SetParent(null);
				}
			Animal<AIPythonCharacterController>().SnakeDestination.position += new Vector3(0, 0, 30);
			// The bodies that ride on a mover do not fall: the animals', the jeep's glass and driver.
			foreach (Component script in scripts)
				foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(Rigidbody)))
					((Rigidbody)f.GetValue(script)).isKinematic = true;
			carMain.DriverColRigidBody.isKinematic = carMain.JeepGlassFrontRigidBody.isKinematic = carMain.JeepGlassInsideRigidBody.isKinematic = true;
			// The jeep's scope looks ahead through the windscreen, whose glass is its own (gone once it
			// breaks); the driver sits in the front seat.
			carMain.CameraTransform.localPosition = new Vector3(0, 2, -1);
			carMain.JeepWindScreenObj.transform.localPosition = new Vector3(0, 2, 2);
			foreach (Rigidbody glass in new[] { carMain.JeepGlassInsideRigidBody, carMain.JeepGlassFrontRigidBody })
			{
				glass.transform.SetParent(carMain.JeepWindScreenObj.transform);
				glass.transform.localPosition = glass == carMain.JeepGlassInsideRigidBody ? new Vector3(0, 0, -0.5f) : Vector3.zero;
			}
			carMain.DriverColObj.transform.localPosition = new Vector3(-1, 2, 1);
			// The jeep and the bike know the portal mirror that the player throws (one object, the
			// body that the throw pushes); it is thrown from a little ahead of the player toward a
			// point further ahead; the zip line's rider hangs from its carrier.
			portal.PortalMirrorTransform = portal.PortalRigidBody.transform;
			portal.PortalMirrorObj = portal.PortalRigidBody.gameObject;
			Share("PortalMirrorTransform", portal.PortalMirrorTransform);
			Share("PortalMirrorObj", portal.PortalMirrorObj);
			portal.PortalThrowStartTransform.SetParent(human);
			portal.PortalThrowStartTransform.localPosition = new Vector3(0, 1, 1);
			portal.aimTarget.SetParent(human);
			portal.aimTarget.localPosition = new Vector3(0, 1, 10);
			zipLine.HumanZipLineFollowTransform.SetParent(zipLine.ZipLineMoveTrans);
			zipLine.HumanZipLineFollowTransform.localPosition = Vector3.zero;
			// The jeep's driver, whom the canyon's triggers know by tag, rides in it.
			carMain.DriverColRigidBody.transform.SetParent(carMain.DriverColObj.transform);
			carMain.DriverColRigidBody.transform.localPosition = Vector3.zero;
			carMain.DriverColRigidBody.gameObject.tag = "JeepDriver";
			// The re-entry countdowns are saved hidden.
			carMain.JeepEnterCounterObj.SetActive(false);
			bikeMain.EnterCounterObj.SetActive(false);
			// The art's clips that the code waits on past their first second.
			bikeMain.HumanSubAnimation["AssassinSomersualtLand"].length = 1.5f;
			zipLine.HumanSubAnimation["ZipLineTakeOff"].length = 1.5f;
			// A script's colliders belong to its body (its first rigidbody).
			foreach (GameObject g in Engine.Objects.ToList())
				foreach (Component c in g.GetComponentsInChildren(typeof(MonoBehaviour)).Where(c => c.gameObject == g))
				{
					FieldInfo body = c.GetType().GetFields().FirstOrDefault(f => f.FieldType == typeof(Rigidbody));
					if (body == null) continue;
					foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(Collider)))
						((Collider)f.GetValue(c)).transform.SetParent(((Rigidbody)body.GetValue(c)).transform);
				}
			foreach (GameObject g in Engine.Objects)
				foreach (Component c in g.GetComponentsInChildren(typeof(MonoBehaviour)).Where(c => c.gameObject == g))
					foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(LayerMask)))
						if (((LayerMask)f.GetValue(c)).value == 0) f.SetValue(c, (LayerMask)(-1));
			Share("HumanObj", player.HumanObj);
			Share("OurHumanCharacterController", player.OurCharacterController);
			// The player's thrown gas canister and mines are the ones the animals keep away from.
			Share("GasCanister", player.GasCanisterTransform);
			Share("ProxMineTrams", player.ProxMineTransform);
			Share("ProxMineObj", player.ProxMineObj);
			Share("OurAIHumanCharacterObj", player.gameObject);
			foreach (string field in new[] { "Ranger", "RangerTransform", "HumanTransform" })
				Share(field, human);
			// The pause map's markers follow the player, the jeep and the bike (the ice age's skidoo).
			map.MapRangerTransform = map.MapAssassinTransform = human;
			map.MapJeepTransform = jeep.transform;
			map.MapBikeTransform = map.MapSkidooTransform = bikeMain.transform;
		});
	}

	/// <summary>Points the script's fields of these names (those it has) at its own object's
	/// transform, rigidbody or another component: the body that the script moves.</summary>
	static void Body(Component script, params string[] fields)
	{
		foreach (string field in fields)
		{
			FieldInfo f = script.GetType().GetField(field);
			if (f != null) f.SetValue(script, f.FieldType == typeof(Transform) ? script.transform : f.FieldType == typeof(Rigidbody) ? script.rigidbody : script.gameObject.AddComponent(f.FieldType));
		}
	}

	/// <summary>Each slot's object and transform (where the code holds them apart) are those of the
	/// body in the same slot: the one object that a push moves.</summary>
	static void OneBody(Rigidbody[] bodies, GameObject[] objects, Transform[] transforms)
	{
		for (int i = 0; i < bodies.Length; i++)
		{
			if (objects != null) objects[i] = bodies[i].gameObject;
			transforms[i] = bodies[i].transform;
		}
	}

	/// <summary>Points the field of that name, on every script that has one, at the value; a blank
	/// collider that it held is no longer solid.</summary>
	static void Share(string field, object value)
	{
		foreach (GameObject g in Engine.Objects)
			foreach (Component c in g.GetComponentsInChildren(typeof(MonoBehaviour)).Where(c => c.gameObject == g))
			{
				FieldInfo f = c.GetType().GetField(field);
				if (f == null || !f.FieldType.IsInstanceOfType(value)) continue;
				if (f.GetValue(c) is Collider blank && blank != value) blank.enabled = false;
				f.SetValue(c, value);
			}
	}

	static readonly Type[] Widgets = { typeof(UILabel), typeof(UISprite), typeof(UITweener), typeof(TweenColor), typeof(UIJoystick), typeof(UISlider), typeof(UICheckbox), typeof(UIAnchor), typeof(UIStretch), typeof(TypewriterEffect) };

	/// <summary>The HUD is one: the scene's fields of one name that hold an NGUI widget or a GUI
	/// object (…GUIObj, …ButtonObj) all hold the main loop's (else the first script's).</summary>
	static void ShareHud(List<GameObject> scene, Component loop)
	{
		List<Component> scripts = scene.SelectMany(g => g.GetComponentsInChildren(typeof(MonoBehaviour)).Where(c => c.gameObject == g)).ToList();
		scripts.Insert(0, loop);
		var hud = new Dictionary<string, object>();
		foreach (Component c in scripts)
			foreach (FieldInfo f in c.GetType().GetFields().Where(f => Widgets.Contains(f.FieldType) || f.FieldType == typeof(GameObject) && (f.Name.EndsWith("GUIObj") || f.Name.EndsWith("ButtonObj"))))
			{
				if (!hud.ContainsKey(f.Name)) hud[f.Name] = f.GetValue(c);
				else if (f.FieldType.IsInstanceOfType(hud[f.Name])) f.SetValue(c, hud[f.Name]);
			}
	}

	/// <summary>A trigger volume as tall and wide as a jeep with its driver.</summary>
	static GameObject Trigger(GameObject go)
	{
		Collider volume = go.AddComponent<Collider>();
		volume.isTrigger = true;
		volume.size = new Vector3(6, 6, 6);
		return go;
	}

	/// <summary>A root object with these scripts.</summary>
	public static GameObject Add(string name, params Type[] scripts)
	{
		var go = new GameObject(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	/// <summary>Sets a script's public field by name, as an inspector value.</summary>
	public static void Set(object script, string field, object value)
	{
		FieldInfo f = script.GetType().GetField(field);
		if (f == null) throw new ArgumentException("no field " + field + " on " + script.GetType().Name);
		f.SetValue(script, value);
	}
}
