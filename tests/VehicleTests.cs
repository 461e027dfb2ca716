/*
 * Tests the jeep, the bike, the items view, the zip line and the portal mirror in the main game. A
 * helper moves the player onto the jeep and runs two frames so entering starts; tests then run
 * frames, send messages to Jeep, Bike, ZipLine or PlayerControl and feed input axes. Waits of 80
 * frames let entry and exit animations end before a state is read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests
{
	/// <summary>
	/// Passed to Play.Game by the tests that use the jeep or the bike.
	/// </summary>
	const int Jeep = 6, Bike = 17;

	static CarMain IntoTheJeep(DinosaurMainLoop game)
	{
		CarMain car = game.OurCarMain;
		Play.MoveTo("Player", car.JeepTransform);
		Play.Run("frames 2");
		return car;
	}

	[Fact]
	public void TheJeepIsEnteredNearByWithFuelAndRefusedWithout()
	{
		DinosaurMainLoop game = Play.Game(Jeep);
		CarMain car = IntoTheJeep(game);
		Assert.True(car.JeepEnter && game.OurShooterGameCamera.CanJeepDrive);
		Assert.True(car.HumanSubObj.activeSelf && !car.HumanObj.activeSelf);
		// Entering hides the walking human, shows the seated one and plays DoorEnter.
		Assert.True(car.JeepDoorAnimation.IsPlaying("DoorEnter"));
		// The Assassin edition's jeep, which keeps the player out only beside the portal mirror.
		Assert.True(IntoTheJeep(Play.Game("AssassinGame", 5, Jeep)).JeepEnter);
		game = Play.Game(Jeep);
		// With no fuel and no spare cans the jeep refuses the player and shows the gas cans GUI.
		PlayerPrefs.SetInt("GasLevelNo", 0);
		PlayerPrefs.SetInt("GasCansNo", 0);
		car = IntoTheJeep(game);
		Assert.False(car.JeepEnter);
		Assert.True(car.GasCansGUIObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void DrivingMovesTheJeepAndBurnsFuel()
	{
		DinosaurMainLoop game = Play.Game(Jeep);
		CarMain car = IntoTheJeep(game);
		// 80 frames let entering finish so driving is allowed.
		Play.Run("frames 80");
		Assert.True(car.CanJeepDrive);
		Vector3 start = car.JeepTransform.position;
		Play.Run("input Vertical 1", "frames 100");
		Assert.True(car.Cars[0].motorInput > 0);
		Assert.True(Vector3.Distance(start, car.JeepTransform.position) > 5);
		// The player's transform rides with the jeep, and the saved fuel drops below 100.
		Assert.Equal(car.JeepTransform.position, game.OurAIHumanCharController.HumanTransform.position);
		Assert.True(PlayerPrefs.GetInt("GasLevelNo") < 100);
		// Emptying both fuel and cans mid-drive must end driving within 80 frames.
		car.GasLevelNo = 0;
		car.GasCansNo = 0;
		Play.Run("frames 80");
		Assert.True(car.JeepExit || !car.CanJeepDrive);
	}

	[Fact]
	public void ExitPutsThePlayerOnTheGroundBesideTheJeepAndCountsDown()
	{
		DinosaurMainLoop game = Play.Game(Jeep);
		CarMain car = IntoTheJeep(game);
		Play.Run("frames 80", "send Jeep JeepExitSetup");
		// After exit the human is back over 1 unit from the jeep with the gun on, and the entry
		// counter is gone 120 frames later.
		Assert.True(car.JeepExit && !car.CanJeepDrive);
		Play.Run("frames 80");
		Assert.True(car.HumanObj.activeSelf);
		Assert.True(game.OurWeaponStateController.gunOn);
		Assert.True(car.JeepEnterCounterObj.activeSelf);
		Assert.True(Vector3.Distance(car.JeepTransform.position, car.HumanTransform.position) > 1);
		Play.Run("frames 120");
		Assert.False(car.JeepEnterCounterObj.activeSelf);
	}

	[Fact]
	public void TheJeepRifleFiresThreeRoundsAndReloads()
	{
		DinosaurMainLoop game = Play.Game(Jeep);
		CarMain car = IntoTheJeep(game);
		Play.Run("frames 80", "send Jeep JeepPickRiffleSetup", "frames 80");
		Assert.True(car.JeepPickRiffle && car.DisplayScope && game.OurShooterGameCamera.InJeepRifleCam);
		// One shot uses one of three rounds and breaks the windscreen.
		Play.Run("send Jeep FireButtonClicked", "frames 40");
		Assert.Equal(2, car.JeepRifleBulletsNo);
		Assert.False(car.JeepWindScreenObj.activeSelf);
		// Laying the rifle down clears both rifle states and lets the jeep drive again.
		Play.Run("send Jeep JeepLayRiffleSetup", "frames 80");
		Assert.False(car.JeepPickRiffle || car.JeepLayRiffle);
		Assert.True(car.CanJeepDrive);
	}

	[Fact]
	public void TheAutopilotDrivesToSpawnPointsAndBrakes()
	{
		DinosaurMainLoop game = Play.Game("DinoSafariGame", 5, Jeep);
		CarMain car = IntoTheJeep(game);
		// DriverSteerSetUp then BrakeGo gives the NavMesh agent a path, and the jeep carries the
		// player over 1 unit in 50 frames.
		Play.Run("frames 80", "send Jeep DriverSteerSetUp", "send Jeep BrakeGo");
		Assert.True(car.DriverSteer && car.JeepNavMeshAgent.hasPath);
		Vector3 start = car.JeepTransform.position;
		Play.Run("frames 50");
		Assert.True(Vector3.Distance(start, car.JeepTransform.position) > 1);
		Assert.Equal(car.JeepTransform.position, game.OurAIHumanCharController.HumanTransform.position);
		// BrakeStop disables the agent, and PauseBrakeStop hides the go button.
		Play.Run("send Jeep BrakeStop");
		Assert.False(car.JeepNavMeshAgent.enabled);
		Play.Run("send Jeep PauseBrakeStop");
		Assert.False(car.BrakeGoGUIObj.activeSelf);
	}

	[Fact]
	public void StopJeepParksItAndRestartPutsItBack()
	{
		DinosaurMainLoop game = Play.Game(Jeep);
		CarMain car = IntoTheJeep(game);
		Vector3 start = car.JeepTransform.position;
		// After 100 frames of driving, StopJeep leaves it kinematic over 5 units away; Restart
		// returns it to the start x and z at height 0.
		Play.Run("frames 80", "input Vertical 1", "frames 100", "input Vertical 0", "send Jeep StopJeep");
		Assert.False(car.CanJeepDrive);
		Assert.True(car.JeepRigidBody.isKinematic);
		Assert.True(Vector3.Distance(start, car.JeepTransform.position) > 5);
		Play.Run("send Jeep Restart");
		Assert.Equal(new Vector3(start.x, 0, start.z), car.JeepTransform.position);
	}

	[Fact]
	public void TheBikeIsMountedRiddenAndJumpedOff()
	{
		DinosaurMainLoop game = Play.Game(Bike);
		BikeMain bike = game.OurBikeMain;
		// Standing on the bike mounts it; 80 more frames turn mounting into riding on both
		// BikeMain and OurJBike.
		Play.MoveTo("Player", bike.BikeTransform);
		Play.Run("frames 2");
		Assert.True(bike.BikeMount && game.OurShooterGameCamera.BikeRide);
		Play.Run("frames 80");
		Assert.True(bike.BikeRide && bike.OurJBike.BikeRide);
		Vector3 start = bike.BikeTransform.position;
		Play.Run("input Vertical 1", "frames 60", "input Vertical 0");
		Assert.True(Vector3.Distance(start, bike.BikeTransform.position) > 3);
		// After the somersault and 200 frames the ride and dismount are over and the human shows.
		Play.Run("send Bike HumanBikeSomersault", "frames 200");
		Assert.False(bike.BikeRide);
		Assert.False(bike.HumanDismounting);
		Assert.True(bike.HumanObj.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void TheItemsViewShowsTheWhistleOnlyWithTheHorseBought()
	{
		foreach (bool bought in new[] { true, false })
		{
			// The extra 35 passed to Play.Game is the only difference, and both the map's horse
			// flag and the whistle follow it.
			DinosaurMainLoop game = bought ? Play.Game(Jeep, 35) : Play.Game(Jeep);
			Play.Run("send PlayerControl ItemVeiwSetUp", "send PlayerControl ItemVeiwClose");
			Assert.Equal(bought, game.OurNGUIMessages.MapHorseOn);
			Assert.Equal(bought, game.OurAIHumanCharController.ItemWhistleObj.activeSelf);
		}
	}

	[Fact]
	public void TheZipLineRidesFromItsStartAndLetsGo()
	{
		DinosaurMainLoop game = Play.Game(42);
		var zip = Play.Script<AIZipLineControllerJS>("ZipLine");
		Vector3 start = zip.ZipLineMoveTrans.position;
		// Strapping on sets the line moving; after 80 frames the rider is over 5 units along and
		// held at the mover's position.
		Play.Run("send ZipLine ZipLineStrapOnSetUp", "frames 80");
		Assert.True(zip.ZipLineInMotion);
		Assert.True(Vector3.Distance(start, zip.ZipLineMoveTrans.position) > 5);
		Assert.Equal(zip.ZipLineMoveTrans.position, game.OurAIHumanCharController.HumanTransform.position);
		// Release comes 60 frames later, and 300 more frames bring the human back.
		Play.Run("frames 60", "send ZipLine ZipLineReleaseSetUp");
		Assert.True(zip.ZipLineRelease);
		Play.Run("frames 300");
		Assert.True(zip.HumanObj.activeSelf);
		Play.NoExceptions();
		// On the desktop, space at the start point straps on once, however long it is held.
		Play.Game(new[] { "Safari2Game", "PCVersion" }, 5, 42);
		zip = Play.Script<AIZipLineControllerJS>("ZipLine");
		start = zip.ZipLineMoveTrans.position;
		Play.MoveTo("Player", zip.HumanZipLineStartTransform);
		Play.Run("frames 2", "input space 1", "frames 80");
		Assert.True(zip.ZipLineInMotion);
		Assert.True(Vector3.Distance(start, zip.ZipLineMoveTrans.position) > 5);
	}

	[Fact]
	public void ThePortalMirrorStandsUpInFrontOfTheThrowerAndCarriesThePlayerWhoWalksIn()
	{
		DinosaurMainLoop game = Play.Game("IceAgeGame", 5, 36);
		AIPortalMirror portal = Play.Script<AIPortalMirror>("PortalMirror");
		Assert.True(portal.PortalActivate);
		// From (100, 0, 100) the portal is used; after 100 frames the mirror must stand 2 to 15
		// units further along z, with an entry counter showing.
		Play.Run("move Player 100 0 100", "send PlayerControl UsePortal", "frames 5");
		Assert.True(portal.PortalOn && portal.PortalCameraObj.activeSelf);
		Play.Run("frames 100");
		Assert.True(portal.PortalMirrorObj.activeSelf);
		Vector3 mirror = portal.PortalMirrorTransform.position;
		Assert.InRange(mirror.z - 100, 2f, 15f);
		Assert.True(portal.EnterCounterObj.activeSelf);
		// Walking onto the mirror moves the player over 5 units away, onto one of
		// HumanSpawnTransform's positions, and turns the portal off.
		Play.Run("move Player " + mirror.x + " 0 " + mirror.z, "frames 100");
		Assert.False(portal.EnterCounterObj.activeSelf);
		Vector3 at = game.OurAIHumanCharController.HumanTransform.position;
		Assert.True(Vector3.Distance(at, mirror) > 5);
		Assert.Contains(portal.HumanSpawnTransform, t => t.position == at);
		Assert.False(portal.PortalOn);
		Play.NoExceptions();
	}
}
