// The rules the game rests on, part by part: obstacles, counters, energy, shots, lives, enemy waves, the
// pyramid and the saved status.
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts its own game through Play, which runs the tests one at a time, gives each run a
/// new save folder and seeds Unity's random generator with 1, so spawn and wave timing repeat from
/// run to run.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Each row is template, jumpable, slide-under, forced dot state and expected hit: obstacle4
	/// set as jumpable is passed in state 7 but hits in state 4, and obstacle1, set as neither
	/// kind, hits in state 8.
	/// </summary>
	[Theory]
	[InlineData("obstacle4", true, false, 7, false)]
	[InlineData("obstacle7", false, true, 8, false)]
	[InlineData("obstacle4", true, false, 4, true)]
	[InlineData("obstacle1", false, false, 8, true)]
	public void AnObstacleIsJumpedOrSlidUnderOnlyAsItsKindAllows(string template, bool jump, bool tackle, int dotState, bool hit)
	{
		Play.Run();
		// The clone is made from the scene object itself, so the last assertion checks that the
		// run moved only the clone and left the template where it was.
		Vector3 still = GameObject.Find(template).transform.position;
		// Only two units ahead, so the 0.2 seconds of play that follow are the whole window in
		// which the hit can happen.
		GameObject obstacle = Play.Spawn(template, 2);
		ObstacleController o = obstacle.GetComponent<ObstacleController>();
		o.setID(1);
		o.isObstacleJump = jump;
		o.isObstacleTakle = tackle;
		// The dot's state is written directly rather than reached by input, so the row alone
		// decides the pose met at the obstacle.
		Play.Dot.animationState = dotState;
		Host.Run(0.2f);
		Assert.Equal(hit, Play.Engine.isHIT);
		Assert.Equal(still, GameObject.Find(template).transform.position);
	}

	[Fact]
	public void TappingAJumpObstacleJumpsButADodgeObstacleDoesNot()
	{
		Play.Run();
		GameObject dodge = Play.Spawn("obstacle1", 20);
		dodge.GetComponent<ObstacleController>().setID(1);
		// The dodge obstacle is clicked by a direct message, while the jump obstacle is touched by
		// its clone name, Unity's "(Clone)" suffix as Play.Clones also uses.
		Host.Send(dodge, "OnMouseDown");
		Assert.NotEqual(GameConstants.DOT_STATE_JUMP_MIDDLE, Play.Dot.animationState);
		GameObject jump = Play.Spawn("obstacle4", 20);
		jump.GetComponent<ObstacleController>().setID(1);
		jump.GetComponent<ObstacleController>().isObstacleJump = true;
		Player.Touch("obstacle4(Clone)");
		Assert.Equal(GameConstants.DOT_STATE_JUMP_MIDDLE, Play.Dot.animationState);
	}

	[Fact]
	public void CountersTakeTheirPowerUpAwayAtZero()
	{
		Play.Run();
		DotController dot = Play.Dot;
		Play.Spawn(GameConstants.OBJ_SHIELD_POWER_UP, 5).GetComponent<ShieldPowerUpController>().ID = 1;
		// The sideways offsets of 0.5 and -0.5 keep the three power-ups apart so all three are
		// picked up in the same second.
		Play.Spawn(GameConstants.OBJ_SPINNER_POWER_UP, 5, 0.5f).GetComponent<DiscSpinnerPowerUP>().ID = 1;
		Play.Spawn(GameConstants.OBJ_SABER_POWER_UP, 5, -0.5f).GetComponent<swordPowerUp>().ID = 1;
		Host.Run(1);
		Assert.True(dot.isShieldActive && dot.isSpinnerActive && dot.isSwordActive);
		// Three decrements leave the shield up and the fourth takes it down, so this counter holds
		// four steps.
		for (int i = 0; i < 3; i++) Play.Get<EnergyShield>(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).setDecrementEnergyShield();
		Assert.True(dot.isShieldActive);
		Play.Get<EnergyShield>(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).setDecrementEnergyShield();
		Assert.False(dot.isShieldActive);
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_SHIELD).transform.localScale.x);
		for (int i = 0; i < 8; i++) Play.Get<EnergyDisc>(GameConstants.OBJ_IMG_SHIELD_COUNTER).setDecrementEnergy();
		// Capped at 100 calls so the test ends even if the sword never switches off.
		for (int i = 0; i < 100 && dot.isSwordActive; i++) Play.Get<EnergySword>(GameConstants.OBJ_ENERGY_SWORD).setDecrementEnergySword();
		Assert.False(dot.isSwordActive);
		// The spinner goes once its counter is empty and no disc is out.
		Host.Step();
		Assert.False(dot.isSpinnerActive);
		Host.Step();
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale.x);
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_SWORD).transform.localScale.x);
		Assert.Equal(0f, Play.Get<Image>(GameConstants.OBJ_IMG_SHIELD_COUNTER).fillAmount);
	}

	[Fact]
	public void TheCannonCounterDrainsWhileFiringAndTurnsTheCannonsOffAtZero()
	{
		// The motorbike section is loaded directly, and the run can take up to 40 seconds before
		// the dot is on the bike.
		Play.Load("stageS2");
		Host.Step();
		Player.Press("startGame");
		Assert.True(Play.Until(() => Play.Dot.dotWithMoto, 40));
		DotMoto moto = Play.Get<DotMoto>(GameConstants.OBJ_DOT_MOTO);
		EnergyRWCannon counter = Play.Get<EnergyRWCannon>(GameConstants.OBJ_CANNON_ENERGY);
		moto.activateCannon = true;
		// The counter is started uncharged, yet after one frame it reads full and stays full for
		// two seconds with no firing.
		counter.maxCharge = false;
		counter.startenergycannon = true;
		Host.Step();
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_CANNON_ENERGY).fillAmount);
		Host.Run(2);
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_CANNON_ENERGY).fillAmount);
		// Holding the finger down fires; it is released before the final check so no further
		// firing follows.
		Input.fingerDown = true;
		Assert.True(Play.Until(() => !moto.activateCannon, 15));
		Input.fingerDown = false;
		Assert.Equal(0f, Play.Get<Image>(GameConstants.OBJ_CANNON_ENERGY).fillAmount);
	}

	[Fact]
	public void TheEnergyBarStaysWithinItsBoundsAndEndsTheRunWhenEmpty()
	{
		Play.Run();
		TEnergyBar bar = Play.Get<TEnergyBar>(GameConstants.IMG_ENERGY);
		bar.energyStatus(GameConstants.INCR_ENERGY_ORB);
		Assert.Equal(1f, Play.Energy);
		// Asking for -2 still leaves the fill at 0, not below it, and the full orb increment above
		// stopped at 1.
		bar.energyStatus(-2);
		Assert.Equal(0f, Play.Energy);
		Assert.True(bar.isEnergyFinish());
		// One frame lets the engine see the empty bar and end the run with the low-energy fall.
		Host.Step();
		Assert.True(Play.Engine.isHIT);
		Assert.Equal(GameConstants.DOT_STATE_DOWN_LOW_ENERGY, Play.Dot.animationState);
		Assert.True(Play.Until(() => Play.Engine.showGameOver, 5));
		Player.Press("retryGame");
		// Retry refills the bar to 1 once the hit state clears.
		Assert.True(Play.Until(() => !Play.Engine.isHIT, 10));
		Assert.Equal(1f, Play.Energy);
	}

	[Fact]
	public void AShotCostsEnergyUnlessTheShieldTakesItAndExplodesOnTheFloor()
	{
		Play.Run();
		float energy = Play.Energy;
		GameObject shot = Play.Spawn(GameConstants.OBJ_LASER_DRONE, 5);
		// Raised two units to the dot's height before it is fired.
		shot.transform.position += new Vector3(0, 2, 0);
		shot.GetComponent<LaserEnemy>().isShoot = true;
		Host.Run(0.5f);
		Assert.True(Play.Energy < energy + GameConstants.DECR_ENERGY_FROM_LASER_ENEMY / 2);
		// Unity's overloaded equality makes a destroyed object compare equal to null, so this
		// checks that the shot was removed.
		Assert.True(shot == null);
		// The shield is switched on by hand and its counter started, then one frame passes before
		// the energy is read again.
		Play.Dot.isShieldActive = true;
		Play.Get<EnergyShield>(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).startenergyShield = true;
		Host.Step();
		energy = Play.Energy;
		shot = Play.Spawn(GameConstants.OBJ_LASER_BYTER, 5);
		shot.transform.position += new Vector3(0, 2, 0);
		shot.GetComponent<LaserByter>().isShoot = true;
		Host.Run(0.5f);
		Assert.True(Play.Energy > energy + GameConstants.DECR_ENERGY_FROM_LASER_ENEMY_BEAM);
		// One beam takes a quarter of the shield counter, matching the four decrements that empty
		// it in the counter test.
		Assert.Equal(0.75f, Play.Get<Image>(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).fillAmount);
		shot = Play.Spawn(GameConstants.OBJ_LASER_DRONE, 5, 3);
		// Turned 90 degrees about x and moved three units to the side, so the shot misses the dot
		// and the test waits for its explosion clone.
		shot.transform.rotation = Quaternion.Euler(90, 0, 0);
		shot.transform.position += new Vector3(0, 2, 0);
		shot.GetComponent<LaserEnemy>().isShoot = true;
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_EXPLOSION_LASER_DRONE).Length > 0, 1));
	}

	[Fact]
	public void EachGameOverUsesALife()
	{
		Play.Run();
		ArchiviementControl trophies = Play.Get<ArchiviementControl>(GameConstants.OBJ_PANEL_ARCHIVIEMENT);
		Play.Crash();
		// A second of play after the first crash, before the life count is read.
		Host.Run(1);
		Assert.Equal(3, trophies.numberLives);
		Player.Press("retryGame");
		Assert.True(Play.Until(() => !Play.Engine.isHIT, 10));
		Play.Crash();
		Assert.Equal(2, trophies.numberLives);
		// The retry button is still shown at full scale after the second crash.
		Assert.Equal(1f, GameObject.Find(GameConstants.OBJ_BTNRETRY).transform.localScale.x);
	}

	[Fact]
	public void AWaveDestroyedLeavesAShieldAndAnOrbWhereItsLastEnemyWas()
	{
		// The obstacle limit of 1000 keeps the run at level 2 long enough for the enemy wave.
		Play.RunAtLevel(2);
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_SECTOR).Length == 2, 40));
		// The spinner is turned on by hand so that a tap on a sector launches a disc.
		Play.Dot.isSpinnerActive = true;
		foreach (GameObject sector in Play.Clones(GameConstants.OBJ_SECTOR))
		{
			// Sectors already destroyed, or parked more than 500 below the track, are skipped.
			if (sector == null || sector.transform.position.y < -500) continue;
			// Each sector is tapped only once it is within 35 units and no disc is still in
			// flight.
			Assert.True(Play.Until(() => Vector3.Distance(sector.transform.position, Play.Dot.transform.position) < 35, 20));
			Assert.True(Play.Until(() => !Play.Get<DiscLeftController>(GameConstants.OBJ_DISC_LEFT).isLaunch, 10));
			Host.Send(sector, "OnMouseDown");
			Assert.True(Play.Until(() => sector == null, 10));
		}
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_SHIELD_POWER_UP).Length > 0, 5));
		// The first shield clone must be marked as dropped by an enemy.
		Assert.True(Play.Clones(GameConstants.OBJ_SHIELD_POWER_UP)[0].GetComponent<ShieldPowerUpController>().isFromEnemy);
		Assert.NotEmpty(Play.Clones(GameConstants.OBJ_ORB));
	}

	[Fact]
	public void ThePyramidComesDownTheTrackToTheDotAndLetsItOutOnExit()
	{
		Play.Run();
		PyramidController pyramid = Play.Get<PyramidController>(GameConstants.OBJ_BOSS_PYRAMID);
		pyramid.activatePyramidScene = true;
		Host.Step();
		// Spawn puts things ahead at a lower z, so the pyramid starts more than 500 units ahead of
		// the dot.
		Assert.True(pyramid.transform.position.z < Play.Dot.transform.position.z - 500);
		// The player keeps clear of the obstacles on the way.
		Assert.True(Play.Until(() => { Play.Engine.destroyAllObstacles(); return pyramid.insidePyramid; }, 60));
		// The exit is started by hand, with obstacles still cleared on every frame.
		pyramid.activatePyramidExit = true;
		Assert.True(Play.Until(() => { Play.Engine.destroyAllObstacles(); return pyramid.isExitPyramid; }, 20));
	}

	[Fact]
	public void TheSaveKeepsTheCallersValuesWithoutAFileAndReadsBackWhatWasSaved()
	{
		Play.Load("disclaimer");
		var status = new SaveAndLoadStatusController { trofeiStatus = new bool[3], session = 1, lastRecord = 5, lastScore = 6 };
		// The save folder is new, so reading finds nothing and the values set by the caller stay.
		status.readDataInfo();
		Assert.Equal(1, status.session);
		Assert.Equal(5f, status.lastRecord);
		status = new SaveAndLoadStatusController { trofeiStatus = new[] { false, true, false }, session = 2, lastRecord = 900, lastScore = 800 };
		status.saveDataInfo();
		// A two-slot trophy array reads back only the first two saved flags, giving false, true
		// out of false, true, false.
		var read = new SaveAndLoadStatusController { trofeiStatus = new bool[2] };
		read.readDataInfo();
		Assert.Equal(new[] { false, true }, read.trofeiStatus);
		Assert.Equal(2, read.session);
		Assert.Equal(900f, read.lastRecord);
		Assert.Equal(800f, read.lastScore);
	}

	[Fact]
	public void SectionTwoStartsFromTheSavedScore()
	{
		Play.Load("disclaimer");
		// Session 2 with a last score of 4321 is saved before the disclaimer moves on, and the
		// second section must open with that score.
		new SaveAndLoadStatusController { trofeiStatus = new bool[6], session = 2, lastScore = 4321 }.saveDataInfo();
		Assert.True(Play.Until(() => Host.sceneName == "stageS2", 40));
		Host.Step();
		Assert.Equal(4321, Play.Score);
	}
}
