/*
 * Tests each animal script inside a running game, one game per test. The Animal helper starts a
 * game with the animal's shop slot bought, plus any item slots, and fetches the script by its type
 * name. Each test then drives play through text commands to Play.Run: "move Player x y z", "frames
 * n", and "send Object Message". It checks the script's public flags, positions and counters, and
 * the player's state. Shoot and WalkUpTo are shared moves; the explosion test reads AnimalOn by
 * reflection so that one loop serves seven animal types.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimalTests
{
	/// <summary>The game with the animal's slot bought, and the items' slots.</summary>
	static T Animal<T>(out DinosaurMainLoop game, params int[] items) where T : Component
	{
		// The animal's slot is appended after any item slots. The script is then found by an
		// object name equal to its type name, the same match the explosion test relies on.
		game = Play.Game(items.Append(Slot(typeof(T))).ToArray());
		return Play.Script<T>(typeof(T).Name);
	}

	/// <summary>The animal script's shop slot in the scene table.</summary>
	static int Slot(Type animal) { return Scenes.AnimalSlots[Array.IndexOf(Scenes.Animals, animal)]; }

	/// <summary>Stands the player a few units from the body and shoots it once.</summary>
	static void Shoot(DinosaurMainLoop game, Rigidbody body)
	{
		Vector3 p = body.transform.position;
		// Only the position is set, 0.75 units on the low-z side of the body. The gun keeps
		// whatever rotation it had, which is why the flamingo test resets it to identity before
		// calling here.
		Play.Script<GunAimer>("GunAimer").transform.position = new Vector3(p.x, p.y, p.z - 0.75f);
		// Ammunition is set to 5 before every shot, so repeated calls in one test all start from
		// the same count.
		game.OurWeaponStateController.bullets = 5;
		// Callers assert on hit counts and dying flags right after this, with no frames command in
		// between, so the hit must register within the sent message.
		Play.Run("send PlayerControl DoubleTapFireClicked");
	}

	[Fact]
	public void AnywhereOnTheGroundTheOlderAnimalComesBackWithinReach()
	{
		DinosaurMainLoop game;
		var older = Animal<AICharacterControllerBackUp>(out game);
		// At each of three spots the player waits 70 frames. Wherever the player was dropped, the
		// animal must end within 220 units.
		foreach (string spot in new[] { "300 0 300", "565 0 555", "-45 0 -45" })
		{
			Play.Run("move Player " + spot, "frames 70");
			Assert.InRange(Vector3.Distance(older.transform.position, game.OurAIHumanCharController.HumanTransform.position), 0f, 220f);
		}
	}

	[Fact]
	public void TheOlderAnimalShotFromTwentyUnitsKillsThePlayerWithinTenSeconds()
	{
		DinosaurMainLoop game;
		var older = Animal<AICharacterControllerBackUp>(out game);
		Vector3 p = older.transform.position;
		// The player first stands 80 units off for 30 frames. The animal's position is read again
		// before the 20-unit move, since it may have walked in between.
		Play.Run("move Player " + p.x + " 0 " + (p.z - 80), "frames 30");
		p = older.transform.position;
		Play.Run("move Player " + p.x + " 0 " + (p.z - 20), "frames 2");
		Shoot(game, older.AnimalRigidbody);
		// If Time.deltaTime keeps its 0.02 default, 500 frames are the ten seconds of the test
		// name (500 × 0.02 = 10).
		Play.Run("frames 500");
		Assert.True(game.OurAIHumanCharController.RangerDead);
	}

	[Fact]
	public void TheTrappedAnimalKillsAPlayerWhoComesNear()
	{
		DinosaurMainLoop game;
		var trapped = Animal<AIAnimalTrappedController>(out game);
		Vector3 p = trapped.transform.position;
		// The player lives at 10 units and dies at 2 units, so the kill range lies between these
		// distances.
		Play.Run("move Player " + p.x + " 0 " + (p.z + 10), "frames 10");
		Assert.False(game.OurAIHumanCharController.RangerDead);
		Play.Run("move Player " + p.x + " 0 " + (p.z + 2), "frames 10");
		Assert.True(game.OurAIHumanCharController.RangerDead);
	}

	[Fact]
	public void ThreeShotsKillTheTrappedAnimalAndItsTrapFadesOut()
	{
		DinosaurMainLoop game;
		var trapped = Animal<AIAnimalTrappedController>(out game);
		Vector3 p = trapped.transform.position;
		Play.Run("move Player " + p.x + " 0 " + (p.z - 20), "frames 30");
		// Three shots, one frame apart. The check accepts either flag, dying or dead.
		for (int i = 0; i < 3; i++) { Shoot(game, trapped.AnimalRigidbody); Play.Run("frames 1"); }
		Assert.True(trapped.AnimalDying || trapped.AnimalDead);
		// The dying animal harms no one who walks up to it.
		Play.Run("move Player " + p.x + " 0 " + (p.z - 2), "frames 10");
		Assert.False(game.OurAIHumanCharController.RangerDead);
		// 190 more frames must switch the animal off and set slot 1 of TrapFadingObj.
		Play.Run("frames 190");
		Assert.False(trapped.AnimalOn);
		Assert.True(game.OurAIHumanCharController.TrapFadingObj[1]);
		Play.NoExceptions();
	}

	[Fact]
	public void ThePythonGoesToItsDestination()
	{
		DinosaurMainLoop game;
		var python = Animal<AIPythonCharacterController>(out game);
		Vector3 goal = python.SnakeDestination.position;
		// The agent's destination already matches before the test steps any frame. 100 frames must
		// then bring the snake more than one unit nearer.
		Assert.Equal(goal, python.AnimalNavMeshAgent.destination);
		float far = Vector3.Distance(python.transform.position, goal);
		Play.Run("frames 100");
		Assert.True(Vector3.Distance(python.transform.position, goal) < far - 1);
	}

	[Fact]
	public void AShotMeerkatDiesAndAwardsItsXP()
	{
		DinosaurMainLoop game;
		var meerkat = Animal<AIMeerkatCharacterController>(out game);
		// AwardCalc is zeroed first, so the 5 counted below comes from this one kill.
		game.AwardCalc = 0;
		Shoot(game, meerkat.AnimalRigidbody);
		Assert.Equal(1, meerkat.AnimalHitCount);
		Assert.True(meerkat.AnimalDying || meerkat.AnimalDead);
		Assert.Equal(5f, game.AwardCalc);
		// The tween's finishing message is sent by hand, and XPBarNoAmount is read only after it.
		Play.Run("send MainLoop AwardTweenerFinished");
		Assert.Equal(45, PlayerPrefs.GetInt("XPBarNoAmount"));
		Play.NoExceptions();
	}

	[Fact]
	public void AnExplosionKillsALivingAnimalOnceAndSparesOnesThatAreOff()
	{
		Type[] kinds = { typeof(AIBrontosaurusController), typeof(AIFlamingoCharacterController), typeof(ADunkleFishCharacterController), typeof(AIPteradactylCharacterController),
			typeof(AIMeerkatCharacterController), typeof(AIMonkeyCharacterController), typeof(AIInsectCharacterController) };
		// The first pass has every listed animal's slot bought, the second none. In the second
		// pass only the brontosaurus may count as near and on.
		foreach (bool bought in new[] { true, false })
		{
			DinosaurMainLoop game = Play.Game(bought ? kinds.Select(Slot).ToArray() : new int[0]);
			foreach (Type t in kinds)
			{
				game.AwardCalc = 0;
				// The blast point is the first object named after the type, read before any blast.
				Vector3 at = Engine.Objects.First(g => g.name == t.Name).transform.position;
				// Each one that is on near the blast (the insects' group flies together) counts once;
				// a locked brontosaurus is still on.
				int near = Engine.Objects.Count(g => g.name == t.Name && Vector3.Distance(g.transform.position, at) < 6 && (bool)t.GetField("AnimalOn").GetValue(g.GetComponent(t)));
				// The blast is broadcast twice, yet the award must be 5 per counted animal, not
				// 10. This shows each one dies and pays once; for example, three insects near
				// gives 15.
				for (int i = 0; i < 2; i++) game.AnimalsObj.BroadcastMessage("Explosion", at);
				Assert.Equal(5f * near, game.AwardCalc);
				if (!bought && t != typeof(AIBrontosaurusController)) Assert.Equal(0, near);
			}
		}
	}

	[Fact]
	public void AMeerkatDucksFromANearPlayerAndPopsUpAtAnotherHole()
	{
		DinosaurMainLoop game;
		var meerkat = Animal<AIMeerkatCharacterController>(out game);
		Vector3 hole = meerkat.transform.position;
		// The player first stands 30 units off, then steps to 1 unit from the hole. Two frames
		// must be enough for the meerkat to drop.
		Play.Run("move Player " + hole.x + " 0 " + (hole.z - 30), "frames 30");
		Play.Run("move Player " + hole.x + " 0 " + (hole.z - 1), "frames 2");
		Assert.True(meerkat.AnimalDown);
		Play.Run("frames 60");
		// After 60 frames the meerkat must stand exactly 0.15 above the hole transform picked by
		// MeerkatNo, and not at its starting hole.
		Vector3 now = game.OurSceneController.MeerkatTransform[meerkat.MeerkatNo].position;
		Assert.Equal(new Vector3(now.x, now.y + 0.15f, now.z), meerkat.transform.position);
		Assert.NotEqual(hole, meerkat.transform.position);
	}

	[Fact]
	public void AFlamingoFliesOffAtANearMissDiesOfThreeHitsAndComesBackWhole()
	{
		DinosaurMainLoop game;
		var flamingo = Animal<AIFlamingoCharacterController>(out game);
		Vector3 at = flamingo.transform.position;
		Play.Run("move Player " + at.x + " 0 " + (at.z - 5), "frames 2");
		// A shot into the ground beside it makes it fly off.
		GunAimer gun = Play.Script<GunAimer>("GunAimer");
		Vector3 f = flamingo.transform.position;
		gun.transform.position = new Vector3(f.x + 3, 1, f.z);
		// Euler(90, 0, 0) turns the forward axis straight down. From height 1 and 3 units to the
		// side in x, the shot strikes the ground beside the flamingo, not the bird.
		gun.transform.rotation = Quaternion.Euler(90, 0, 0);
		game.OurWeaponStateController.bullets = 5;
		Play.Run("send PlayerControl DoubleTapFireClicked");
		Assert.False(flamingo.FlamingOnFoot);
		// Back at identity rotation, Shoot, which sets only position, fires along +z into the body
		// again.
		gun.transform.rotation = Quaternion.identity;
		// Two hits leave it alive; the third kills, giving AnimalHitCount 3.
		for (int i = 0; i < 2; i++) { Shoot(game, flamingo.AnimalRigidbody); Play.Run("frames 1"); }
		Assert.False(flamingo.AnimalDying || flamingo.AnimalDead);
		Shoot(game, flamingo.AnimalRigidbody);
		Assert.Equal(3, flamingo.AnimalHitCount);
		Assert.True(flamingo.AnimalDying || flamingo.AnimalDead);
		Play.Run("frames 400");
		Assert.False(flamingo.AnimalDying || flamingo.AnimalDead);
		// Back after its respawn, it takes three hits again.
		Shoot(game, flamingo.AnimalRigidbody);
		// A count of 1 after one new hit shows the counter started over from 3 on respawn.
		Assert.Equal(1, flamingo.AnimalHitCount);
		Assert.False(flamingo.AnimalDying || flamingo.AnimalDead);
	}

	[Fact]
	public void AnArrowKillsThePterodactyl()
	{
		DinosaurMainLoop game;
		var pter = Animal<AIPteradactylCharacterController>(out game);
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		Vector3 body = pter.PterdactylRigidbody.transform.position;
		// The arrow is placed 0.75 units before the body, aimed along +z. The pterodactyl is
		// paused so it holds still while the bow is chosen, drawn and released within one frame.
		player.FPSArrowTransform.position = new Vector3(body.x, body.y, body.z - 0.75f);
		player.FPSArrowTransform.rotation = Quaternion.identity;
		pter.AnimalPause = true;
		Play.Run("send PlayerControl UseCompoundBow", "send PlayerControl CompoundFirePressed", "send PlayerControl FireReleased", "frames 1");
		Assert.True(pter.PterdactylDying || pter.PterdactylDead);
		GameObject rag = GameObject.Find("PterRagBody");
		// The ragdoll, found by its object name, must sit exactly at the rigidbody's position at
		// the kill.
		Assert.Equal(pter.PterdactylRigidbody.transform.position, rag.transform.position);
		pter.AnimalPause = false;
		Play.Run("frames 150");
		Assert.False(pter.PterdactylDying || pter.PterdactylDead);
		// After 150 frames it is back, and its new place must be at least 175 units from the
		// player.
		Assert.True(Vector3.Distance(player.HumanTransform.position, pter.Pterdactyl.position) >= 175);
	}

	[Fact]
	public void ThePterodactylSwoopsOnANearPlayerAndKills()
	{
		DinosaurMainLoop game;
		var pter = Animal<AIPteradactylCharacterController>(out game);
		Vector3 p = pter.Pterdactyl.position;
		// At 40 units, ten frames must start the swoop. After 400 more frames the player is dead
		// and the pterodactyl is above height 1.
		Play.Run("move Player " + p.x + " 0 " + (p.z - 40), "frames 10");
		Assert.True(pter.PterdactylSwoop);
		Play.Run("frames 400");
		Assert.True(game.OurAIHumanCharController.RangerDead);
		Assert.True(pter.Pterdactyl.position.y > 1);
	}

	[Fact]
	public void TheBrontosaurusIsTurnedOnChasesWhenShotKillsAndDiesOfThreeHits()
	{
		DinosaurMainLoop game;
		var bronto = Animal<AIBrontosaurusController>(out game);
		Assert.True(bronto.AnimalOn && bronto.AnimalCodeObj.activeSelf);
		Assert.DoesNotContain(Debug.Errors, e => e.Contains("AIBrontosaurusController"));
		Vector3 p = bronto.transform.position;
		// At 300 units the body object is off. At 15 units, after 30 frames, it is on again.
		Play.Run("move Player " + p.x + " 0 " + (p.z - 300), "frames 5");
		Assert.False(bronto.AnimalObj.activeSelf);
		p = bronto.transform.position;
		Play.Run("move Player " + p.x + " 0 " + (p.z - 15), "frames 30");
		Assert.True(bronto.AnimalObj.activeSelf);
		Vector3 human = game.OurAIHumanCharController.HumanTransform.position;
		float far = Vector3.Distance(bronto.transform.position, human);
		// This is the first of the three hits in the test name; the paused loop below adds the
		// other two.
		Shoot(game, bronto.AnimalRigidbody);
		Assert.True(bronto.AnimalChaseRanger);
		Play.Run("frames 30");
		Assert.True(Vector3.Distance(bronto.transform.position, human) < far - 1);
		Play.Run("frames 270");
		Assert.True(game.OurAIHumanCharController.RangerDead);
		// Pausing holds it in place for the last two shots, each after one frame. AwardCalc is
		// zeroed so the 5 comes from this death alone.
		bronto.AnimalPause = true;
		game.AwardCalc = 0;
		for (int i = 0; i < 2; i++) { Play.Run("frames 1"); Shoot(game, bronto.AnimalRigidbody); }
		Assert.True(bronto.AnimalDying);
		Assert.Equal(5f, game.AwardCalc);
		bronto.AnimalPause = false;
		Play.Run("frames 200");
		Assert.False(bronto.AnimalDying || bronto.AnimalDead);
		// After 200 frames it is alive again and its hit count is back to 0.
		Assert.Equal(0, bronto.AnimalHitCount);
	}

	/// <summary>Walks the player toward the insect until it is in sight (a hidden one comes out
	/// just beyond sight as the player nears), and waits while it fades in.</summary>
	static Vector3 WalkUpTo(AIInsectCharacterController insect, float distance)
	{
		// At most five tries of two frames each. The loop stops once the insect has not moved in
		// two frames, judged by exact equality; otherwise it returns the position after the fifth
		// try.
		for (int i = 0; i < 5; i++)
		{
			Vector3 p = insect.transform.position;
			Play.Run("move Player " + p.x + " 0 " + (p.z - distance), "frames 2");
			if (insect.transform.position == p) break;
		}
		return insect.transform.position;
	}

	[Fact]
	public void AnInsectChasesAndStingsANearPlayer()
	{
		DinosaurMainLoop game;
		var insect = Animal<AIInsectCharacterController>(out game);
		WalkUpTo(insect, 8);
		int health = game.HealthBarNo;
		Play.Run("frames 110");
		Assert.False(insect.AnimalIdle);
		// The danger panel shows within the second in which the main loop checks the insects.
		bool danger = false;
		// The flag is OR-ed over 60 single frames, so a panel that shows only briefly still
		// counts.
		for (int i = 0; i < 60; i++) { Play.Run("frames 1"); danger |= game.HealthAllObj.activeSelf; }
		Assert.True(danger);
		Play.Run("frames 400");
		Assert.True(game.HealthBarNo < health);
	}

	[Fact]
	public void AGroupsLastDeathMovesItsSpawnAndBringsTheGroupBack()
	{
		DinosaurMainLoop game;
		Animal<AIInsectCharacterController>(out game);
		SceneController scene = game.OurSceneController;
		// The as-cast and the null filter keep only objects carrying the insect script, and
		// exactly four are expected.
		AIInsectCharacterController[] group = Engine.Objects.Select(g => g.GetComponent(typeof(AIInsectCharacterController)) as AIInsectCharacterController).Where(i => i != null).ToArray();
		Assert.Equal(4, group.Length);
		Vector3 spawn = scene.InsectorsaurusSpawnTransform.position;
		// Each insect is killed where the player meets it; the fourth death moves the group's spawn.
		for (int k = 0; k < 4; k++)
		{
			WalkUpTo(group[k], 30);
			group[k].SendMessage("Die");
			// (k + 1) % 4 gives 1, 2, 3 and then 0, so the fourth death brings the count back to
			// 0.
			Assert.Equal((k + 1) % 4, scene.InsectorsaurusDeadCount);
			Play.Run("frames 150");
		}
		Assert.NotEqual(spawn, scene.InsectorsaurusSpawnTransform.position);
		// Sixty more frames must bring all four back, none dying or dead.
		Play.Run("frames 60");
		Assert.All(group, i => Assert.False(i.AnimalDying || i.AnimalDead));
	}

	[Fact]
	public void TheOctopusComesOutNearThePlayerKillsOnTouchAndHidesAgain()
	{
		DinosaurMainLoop game;
		var octopus = Animal<AOctopusCharacterController>(out game);
		Vector3 spawn = octopus.OctopusSpawnTransfom[1].position;
		// Spawn point 1 is used, with the player 7 units off in +z. This command steps no frames;
		// the loop below does.
		Play.Run("move Player " + spawn.x + " 0 " + (spawn.z + 7));
		// Its attack thumps and wooshes as it comes out.
		bool thump = false, woosh = false;
		// Both sounds are polled every frame for up to 600 frames, so each is caught even if it
		// plays only for a moment.
		for (int i = 0; i < 600; i++) { Play.Run("frames 1"); thump |= octopus.OctopusThunpSound.isPlaying; woosh |= octopus.OctopusWooshSound.isPlaying; }
		Assert.True(thump && woosh);
		Assert.True(octopus.OctopusObj.activeSelf);
		Assert.Equal(spawn, octopus.OctopusTrans.position);
		Assert.False(game.OurAIHumanCharController.RangerDead);
		// Half a unit from the spawn, two frames must be enough for the touch to kill.
		Play.Run("move Player " + spawn.x + " 0 " + (spawn.z + 0.5f), "frames 2");
		Assert.True(game.OurAIHumanCharController.RangerDead);
		// The player moves 27.5 units in x and 37.5 in z, about 46.5 units away (√(27.5² + 37.5²)
		// ≈ 46.5). After 100 frames the octopus must be hidden.
		Play.Run("move Player " + (spawn.x + 27.5f) + " 0 " + (spawn.z + 37.5f), "frames 100");
		Assert.False(octopus.OctopusObj.activeSelf);
	}

	[Fact]
	public void TheLakeFishLungesAtAWadingPlayerAndDiesOfOneShot()
	{
		DinosaurMainLoop game;
		var fish = Animal<ADunkleFishCharacterController>(out game);
		Vector3 p = fish.transform.position;
		// The player stands 10 units along x from the fish, at the same z.
		Play.Run("move Player " + (p.x + 10) + " 0 " + p.z, "frames 40");
		Assert.True(fish.AnimalAttack || fish.AnimalJump);
		int health = game.HealthBarNo;
		Play.Run("frames 100");
		Assert.True(game.HealthBarNo < health);
		fish.AnimalPause = true;
		Shoot(game, fish.AnimalRigidbody);
		Assert.True(fish.AnimalDying);
		// It comes back in the lake, again and again.
		fish.AnimalPause = false;
		// Three cycles of 300 frames each. Every time, the fish's z must lie in the 520 to 540
		// band.
		for (int i = 0; i < 3; i++)
		{
			Play.Run("frames 300");
			Assert.InRange(fish.transform.position.z, 520f, 540f);
		}
		Play.NoExceptions();
	}

	[Fact]
	public void TheLakeFishMovesOnForAPlayerFarAlongTheLake()
	{
		DinosaurMainLoop game;
		var fish = Animal<ADunkleFishCharacterController>(out game);
		Vector3 p = fish.transform.position;
		// The player stands 250 units along x at z 530, the middle of the 520 to 540 band. After
		// 700 frames the fish must have moved over 4 units yet stayed in the band.
		Play.Run("move Player " + (p.x + 250) + " 0 530", "frames 700");
		Assert.True(Vector3.Distance(fish.transform.position, p) > 4);
		Assert.InRange(fish.transform.position.z, 520f, 540f);
	}

	[Fact]
	public void TheLakeFishDiesOnAMineThePlayerThrew()
	{
		DinosaurMainLoop game;
		var fish = Animal<ADunkleFishCharacterController>(out game, 45);
		Vector3 p = fish.transform.position;
		Play.Run("move Player " + (p.x + 10) + " 0 " + p.z, "send PlayerControl UseProxMine", "frames 40");
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		// Mine 1 must be live on both sides: the player's mine object and the fish's own
		// ProxMineActive flag. The fish's death clears both.
		Assert.True(player.ProxMineObj[1].activeSelf && fish.ProxMineActive[1]);
		Play.Run("frames 60");
		Assert.True(fish.AnimalDying || fish.AnimalDead);
		Assert.False(player.ProxMineObj[1].activeSelf || player.ProxMineActive[1]);
	}

	[Fact]
	public void TheCanyonHerdDiesInTheGasOnItsWay()
	{
		DinosaurMainLoop game;
		var canyon = Animal<AICanyonCharacterController>(out game, 44);
		Play.MoveTo("Jeep", Play.Script<CanyonRun>("CanyonRun").transform);
		Play.Run("frames 30");
		// This point lies 8 units ahead of the animal on the straight line toward its agent's
		// destination.
		Vector3 way = canyon.transform.position + (canyon.AnimalNavMeshAgent.destination - canyon.transform.position).normalized * 8;
		Play.Run("move Player " + way.x + " 0 " + way.z, "send PlayerControl UseGasCanister");
		// The gas harms only an animal in it, for a while.
		for (int i = 0; i < 200 && !canyon.GasCanisterOn; i++) Play.Run("frames 1");
		Play.Run("frames 1");
		Assert.True(Vector3.Distance(canyon.transform.position, game.OurAIHumanCharController.GasCanisterTransform.position) > 5);
		Assert.False(canyon.AnimalDying || canyon.AnimalDead);
		Play.Run("frames 200");
		Assert.True(canyon.AnimalDying || canyon.AnimalDead);
	}

	[Fact]
	public void AShotMonkeyFadesAndComesBackInAnotherTree()
	{
		DinosaurMainLoop game;
		var monkey = Animal<AIMonkeyCharacterController>(out game);
		Vector3 tree = monkey.transform.position;
		// At 10 units from its tree, 30 frames must make the monkey show.
		Play.Run("move Player " + tree.x + " 0 " + (tree.z - 10), "frames 30");
		Assert.True(monkey.AnimalObj.activeSelf);
		Shoot(game, monkey.AnimalRigidbody);
		Assert.True(monkey.AnimalDying);
		Play.Run("frames 200");
		Assert.False(monkey.AnimalDying || monkey.AnimalDead);
		// It must reappear exactly at MonkeyTransform[MonkeyNo], somewhere other than the starting
		// tree.
		Assert.Equal(game.OurSceneController.MonkeyTransform[monkey.MonkeyNo].position, monkey.transform.position);
		Assert.NotEqual(tree, monkey.transform.position);
		Play.NoExceptions();
	}

	[Fact]
	public void TheCanyonHerdStampedesToTheGrasslandAndThreeShotsKill()
	{
		DinosaurMainLoop game;
		var canyon = Animal<AICanyonCharacterController>(out game);
		Play.MoveTo("Jeep", Play.Script<CanyonRun>("CanyonRun").transform);
		Play.Run("frames 2");
		Assert.True(canyon.AnimaCanyonRun && canyon.AnimalObj.activeSelf);
		Vector3 grass = canyon.AnimalNavMeshAgent.destination;
		// The stampede's destination must be the position of one of the savannah transforms.
		Assert.Contains(game.OurSceneController.CanyonSvannahTransform, t => t.position == grass);
		float left = Vector3.Distance(canyon.transform.position, grass);
		Play.Run("frames 10");
		Assert.True(Vector3.Distance(canyon.transform.position, grass) < left);
		// While paused, two shots a frame apart leave it alive; the third, below, kills.
		canyon.AnimalPause = true;
		for (int i = 0; i < 2; i++) { Shoot(game, canyon.AnimalRigidbody); Play.Run("frames 1"); }
		Assert.False(canyon.AnimalDying);
		// A draw that gives bones.
		UnityEngine.Random.InitState(2);
		Shoot(game, canyon.AnimalRigidbody);
		Assert.True(canyon.AnimalDying);
		Assert.Equal(Scenes.AnimalSlots[2] + 1, game.OurQuest.AnimalKilledNo);
		Assert.Equal(5f, game.AwardCalc);
		// The bones start exactly where the animal died.
		Assert.Equal(canyon.transform.position, game.OurAIHumanCharController.BoneStartTransform.position);
		// Its bones fly up, come to rest on the ground, and each pays 1 XP to the player who walks to it.
		AIHumanCharacterControllerJS player = game.OurAIHumanCharController;
		Assert.True(player.BonesAlive);
		Play.Run("frames 100");
		Vector3 bone = player.BoneTransform[1].position;
		// After 100 frames, bone 1 must rest within 0.05 of height 0.
		Assert.InRange(bone.y, -0.05f, 0.05f);
		game.AwardCalc = 0;
		// Standing on the bone for one frame must collect it and add at least 1 to AwardCalc,
		// which was zeroed just before.
		Play.Run("move Player " + bone.x + " 0 " + bone.z, "frames 1");
		Assert.False(player.BoneObj[1].activeSelf);
		Assert.True(game.AwardCalc >= 1);
		Play.NoExceptions();
	}

	/// <summary>The raptor pack that runs beside the older ground animal, the one nearest the
	/// player's side (least z) first, so that a shot from that side meets it before its packmates.</summary>
	static AICharacterControllerBackUp[] Pack()
	{
		// Only objects whose script has Raptor set are kept. Their z changes as they move, so
		// callers fetch the pack again after running frames.
		return Engine.Objects.Select(g => g.GetComponent(typeof(AICharacterControllerBackUp)) as AICharacterControllerBackUp).Where(a => a != null && a.Raptor)
			.OrderBy(a => a.AnimalRigidbody.transform.position.z).ToArray();
	}

	[Fact]
	public void TheOlderAnimalWandersChasesWhenShotAndARaptorsDeathIsCountedInItsPack()
	{
		DinosaurMainLoop game;
		Animal<AICharacterControllerBackUp>(out game);
		SceneController scene = game.OurSceneController;
		Vector3 p = Pack()[0].transform.position;
		Play.Run("move Player " + p.x + " 0 " + (p.z - 60), "frames 30");
		// Pack is fetched again, since 30 frames of wandering may change which raptor has the
		// least z.
		var raptor = Pack()[0];
		Assert.True(raptor.AnimalObj.activeSelf && raptor.AnimalIdle);
		Assert.NotEqual(p, raptor.transform.position);
		Shoot(game, raptor.AnimalRigidbody);
		Assert.True(raptor.AnimalChaseRanger);
		Assert.Equal(game.OurAIHumanCharController.HumanTransform.position, raptor.AnimalNavMeshAgent.destination);
		raptor.AnimalPause = true;
		Vector3 spawn = scene.RaptorSpawnTransform.position;
		// Three hits in all, while paused. One raptor death is enough to make RaptorDeadCount 1
		// and move the raptor spawn.
		for (int i = 0; i < 2; i++) { Play.Run("frames 1"); Shoot(game, raptor.AnimalRigidbody); }
		Assert.True(raptor.AnimalDying);
		Assert.Equal(1, scene.RaptorDeadCount);
		Assert.NotEqual(spawn, scene.RaptorSpawnTransform.position);
		raptor.AnimalPause = false;
		Play.Run("frames 400");
		Assert.False(raptor.AnimalDying || raptor.AnimalDead);
	}

	[Fact]
	public void AShotRaptorSendsItsPackRunning()
	{
		DinosaurMainLoop game;
		Animal<AICharacterControllerBackUp>(out game);
		// Within the camera's sight (its far plane is 55), where a packmate hears the alarm.
		Vector3 p = Pack()[0].transform.position;
		Play.Run("move Player " + p.x + " 0 " + (p.z - 45), "frames 30");
		// Pack()[4] is the fifth raptor by z, so the pack must hold at least five.
		AICharacterControllerBackUp raptor = Pack()[0], packmate = Pack()[4];
		Assert.True(packmate.AnimalIdle);
		Shoot(game, raptor.AnimalRigidbody);
		Assert.False(packmate.AnimalIdle);
	}

	[Fact]
	public void AVelociraptorOutOfRangeRaisesItsTooFarFlag()
	{
		DinosaurMainLoop game;
		Animal<AICharacterControllerBackUp>(out game);
		// First throws if no raptor has AnimalUniqueNo 50. The test sets the Velociraptor flag
		// itself.
		var velociraptor = Pack().First(r => r.AnimalUniqueNo == 50);
		velociraptor.Velociraptor = true;
		Vector3 p = velociraptor.transform.position;
		// At 150 units flag 0 of VelIsTooFar must be raised and the body hidden; at 60 units the
		// flag must be down.
		Play.Run("move Player " + p.x + " 0 " + (p.z - 150), "frames 2");
		Assert.True(game.VelIsTooFar[0]);
		Assert.False(velociraptor.AnimalObj.activeSelf);
		Play.Run("move Player " + p.x + " 0 " + (p.z - 60), "frames 2");
		Assert.False(game.VelIsTooFar[0]);
		// Shot, it chases the player, and bites without killing outright.
		p = velociraptor.transform.position;
		Play.Run("move Player " + p.x + " 0 " + (p.z - 20), "frames 2");
		Shoot(game, velociraptor.AnimalRigidbody);
		// After 500 frames it must be chasing or attacking, yet the player must still be alive.
		Play.Run("frames 500");
		Assert.True(velociraptor.AnimalChaseRanger || velociraptor.AnimalAttack);
		Assert.False(game.OurAIHumanCharController.RangerDead);
	}

	[Fact]
	public void ThePauseMapFreezesTheHerdAndResumeLetsItRunOn()
	{
		DinosaurMainLoop game;
		var canyon = Animal<AICanyonCharacterController>(out game);
		Play.MoveTo("Jeep", Play.Script<CanyonRun>("CanyonRun").transform);
		// Pause is sent after 30 frames of the run, and 50 frames later the herd must not have
		// moved at all.
		Play.Run("frames 30", "send NGUIMessages PauseClicked");
		Assert.True(canyon.AnimalPause);
		Vector3 at = canyon.transform.position;
		Play.Run("frames 50");
		Assert.Equal(at, canyon.transform.position);
		// Pause is sent again, then resume, and 100 frames must move the herd.
		Play.Run("send NGUIMessages PauseClicked", "send NGUIMessages PauseResumeClicked", "frames 100");
		Assert.False(canyon.AnimalPause);
		Assert.NotEqual(at, canyon.transform.position);
	}
}
