// One test for each thing the game does, driven as the host example drives the game.
using System.Linq;
using Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Returns the dot product of a and b. The aiming loop of the first-person test uses it to
	/// project the aim error onto the camera's right and up axes.
	/// </summary>
	static float Along(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

	[Fact]
	public void LoadingScreenFadesInAndLoadsTheFirstStage()
	{
		Play.Load("disclaimer");
		// The loader's yaw is taken before any frames run, so the later comparison shows it turned
		// during those frames.
		float turn = GameObject.Find("dotLoader").transform.eulerAngles.y;
		Host.Run(3);
		Assert.True(Play.Get<CanvasRenderer>(GameConstants.IMG_LOGO).GetAlpha() > 0.5f);
		Assert.NotEqual(turn, GameObject.Find("dotLoader").transform.eulerAngles.y);
		Assert.True(GameObject.Find("dotLoader").GetComponent<Animation>().IsPlaying(GameConstants.DOT_SLEEP));
		// Play.Until's result is asserted, so the test fails if the scene has not become stage1
		// within the given limit.
		Assert.True(Play.Until(() => Host.sceneName == "stage1", 40));
		Assert.NotNull(GameObject.Find(GameConstants.OBJ_SECTIONS));
		// After the scene change the loader object no longer exists, while the sections object
		// from stage1 does.
		Assert.Null(GameObject.Find("dotLoader"));
		// Host.errors collects failures raised while the frames ran, so an empty list means the
		// whole load went through without one.
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TitleScreenShowsRecordVersionMusicAndBanner()
	{
		// The save is written after Play.Load, not before. The trophy test passes keepSave: true
		// to Play.Load when an earlier save has to survive the load.
		var save = new SaveAndLoadStatusController { trofeiStatus = new bool[6], lastRecord = 1234 };
		Play.Load("disclaimer");
		save.saveDataInfo();
		// This wait's result is not asserted. The asserts that follow on stage1 objects fail
		// anyway if the scene never arrives.
		Play.Until(() => Host.sceneName == "stage1", 40);
		// The camera circles the sleeping dot: it turns around it at the same distance.
		Vector3 dot = Play.Dot.transform.position, camera = Camera.main.transform.position - dot;
		Host.Run(4);
		Vector3 now = Camera.main.transform.position - dot;
		// Atan2(x, z) is the camera's heading around the dot in the ground plane. Multiplying the
		// difference by 180/π gives degrees, so the camera must have swung more than 4 degrees.
		Assert.True(System.Math.Abs(System.Math.Atan2(now.x, now.z) - System.Math.Atan2(camera.x, camera.z)) * 180 / System.Math.PI > 4);
		// Precision 1 compares the two distances to one decimal place, so the orbit keeps its
		// radius.
		Assert.Equal(camera.magnitude, now.magnitude, 1);
		Assert.Equal("Record: 1234", Play.Text(GameConstants.TXT_RECORD));
		Assert.Equal("build v.1.0", Play.Text(GameConstants.TXT_VERSION));
		AudioSource music = Play.Get<AudioSource>(GameConstants.OBJ_MUSIC_TRACK);
		Assert.True(music.isPlaying);
		Assert.Equal(Play.Get<MusicTracker>(GameConstants.OBJ_MUSIC_TRACK).audioClip[GameConstants.MUSIC_INTRO], music.clip);
		// bannerView is a private instance field of GBannerAds, so the test reads it through
		// reflection with the NonPublic and Instance flags.
		var banner = (BannerView)typeof(GBannerAds).GetField("bannerView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(Play.Get<GBannerAds>(GameConstants.OBJ_GOOGLE_REWARD_ADS));
		Assert.True(banner.IsLoaded && banner.IsShown);
		Assert.Equal(GameConstants.DOT_STATE_SLEEP, Play.Dot.animationState);
	}

	[Fact]
	public void StartingARunWakesTheDotAndFillsTheEnergy()
	{
		Play.Load("stage1");
		// One frame runs before the press, so the title scene's objects have had their first
		// update before the button acts.
		Host.Step();
		Player.Press("startGame");
		Host.Run(8);
		Assert.True(Play.Dot.isOpenEye);
		Assert.True(Play.Engine.startGame);
		// Energy must be exactly 1 here, the fill that the image's fillAmount clamp allows at
		// most.
		Assert.Equal(1f, Play.Energy);
		Assert.True(GameObject.Find(GameConstants.BTN_SKIP_TUTORIAL).GetComponentInChildren<Text>().color.a > 0);
		Assert.True(Play.Until(() => Play.Engine.inRun, 20));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TutorialShowsItsTextBesideTheObstacleInSlowMotionAndCanBeSkipped()
	{
		Play.Run(tutorial: true);
		TextMesh tutorial = GameObject.Find("txtTutorial").GetComponent<TextMesh>();
		Assert.True(Play.Until(() => tutorial.text != "", 30));
		Assert.Contains(tutorial.text, new[] { GameConstants.TXT_TUTORIAL_SLIDE_FINGER, GameConstants.TXT_TUTORIAL_ORB });
		// A speedRun of -0.1, checked to two decimal places, is the slow motion kept while the
		// tutorial text shows.
		Assert.Equal(-0.1f, Play.Engine.speedRun, 2);
		Assert.Equal(0, Play.Engine.level);
		Player.Press("skipTutorial");
		Assert.False(Play.Engine.activateTutorial);
		// Skipping does more than turn the tutorial off: all three tutorial-shown flags are set,
		// so none of those hints comes back.
		Assert.True(Play.Engine.isShowTutorialSlide && Play.Engine.isShowTutorialJumpMiddle && Play.Engine.isShowTutorialTackle);
	}

	[Fact]
	public void SwipesMoveTheDotALaneAndTackleAndPassedObstaclesScore()
	{
		Play.Run();
		Player.Swipe("left");
		Host.Run(1);
		// The left swipe puts the dot at x 2.6, and the right swipe below brings it back to 0.
		// Both are checked to one decimal place after a Host.Run(1) that lets the move finish.
		Assert.Equal(2.6f, Play.Dot.transform.position.x, 1);
		Player.Swipe("right");
		Host.Run(1);
		Assert.Equal(0f, Play.Dot.transform.position.x, 1);
		Player.Swipe("down");
		Assert.Equal(GameConstants.DOT_STATE_TAKLE, Play.Dot.animationState);
		GameObject obstacle = Play.Spawn("obstacle1", 60, 2.5f);
		// The obstacle is given ID 1 before the wait, in the same way the other tests do for each
		// object they spawn.
		obstacle.GetComponent<ObstacleController>().setID(1);
		long score = Play.Score;
		Assert.True(Play.Until(() => obstacle.GetComponent<ObstacleController>().isPassed, 10));
		Assert.False(Play.Engine.isHIT);
		// At least POINT_FOR_OBSTACLE is added, and a dot-score clone is left in the scene by the
		// scoring.
		Assert.True(Play.Score >= score + GameConstants.POINT_FOR_OBSTACLE);
		Assert.NotEmpty(Play.Clones(GameConstants.OBJ_DOT_SCORE));
	}

	[Fact]
	public void AnObstacleHitEndsInGameOverAndRetryStandsTheDotUp()
	{
		Play.Run();
		// Before the crash the game-over text is fully transparent and the retry button is
		// unfilled, so the values checked after the crash show the change.
		Assert.Equal(0f, Play.Get<Text>(GameConstants.OBJ_TXTGAMEOVER).color.a);
		Assert.Equal(0f, Play.Get<Image>(GameConstants.OBJ_BTNRETRY).fillAmount);
		GameObject obstacle = Play.Crash();
		Assert.True(Play.Engine.showGameOver);
		Assert.Equal(GameConstants.DOT_STATE_IMPACT_FRONT, Play.Dot.animationState);
		Assert.Equal(1f, Play.Get<Text>(GameConstants.OBJ_TXTGAMEOVER).color.a, 1);
		Host.Run(1);
		// The buttons fill over the following frames, unlike the text, which is already opaque
		// right after the crash.
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_BTNRETRY).fillAmount, 1);
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_BTN_GO_TO_TITLE).fillAmount, 1);
		Player.Press("retryGame");
		Assert.True(Play.Until(() => !Play.Engine.isHIT, 10));
		Assert.False(Play.Engine.showGameOver);
		Host.Step();
		// A negative speedRun shows the run moving again after the retry.
		Assert.True(Play.Engine.speedRun < 0);
		// The run goes on past the obstacle that knocked the dot down.
		Assert.True(Play.Until(() => obstacle == null || obstacle.transform.position.z > Play.Dot.transform.position.z + 2, 5));
		Assert.False(Play.Engine.isHIT);
	}

	[Fact]
	public void EnergyDrainsAtFullSpeedAndAnOrbRestoresIt()
	{
		Play.Run();
		// Energy only starts to drain after speedRun reaches MAX_SPEED_RUN, so the test waits for
		// that and then lets 3 more run before checking.
		Assert.True(Play.Until(() => Play.Engine.speedRun == GameConstants.MAX_SPEED_RUN, 20));
		Host.Run(3);
		Assert.True(Play.Energy < 1);
		// Setting the energy image's fillAmount to 0.5 leaves room below the clamp at 1, so the
		// orb's gain can show in full.
		Play.Get<Image>(GameConstants.IMG_ENERGY).fillAmount = 0.5f;
		float drained = Play.Energy;
		GameObject.Find("stage1").GetComponent<Stage1>().generateOrbFromEnemy(0, 2, Play.Dot.transform.position.z - 10);
		Assert.True(Play.Until(() => Play.Energy > drained, 2));
		// Checked to two decimal places: with drained at 0.5, the energy must read 0.5 +
		// INCR_ENERGY_ORB.
		Assert.Equal(drained + GameConstants.INCR_ENERGY_ORB, Play.Energy, 2);
	}

	[Fact]
	public void ObstaclesPassedLeadToTheNextLevelItsStageAndItsWalls()
	{
		Play.Load("stage1");
		// Level 1 is set before the start, so the first level-up shows "Level 2".
		Play.Engine.level = 1;
		Host.Step();
		Player.Press("startGame");
		Player.Press("skipTutorial");
		Assert.True(Play.Until(() => Play.Text(GameConstants.TXT_LEVEL) == "Level 2", 30));
		Assert.True(CameraController.instance.activateCameraAround);
		Assert.True(Play.Until(() => Play.Get<TLevel>(GameConstants.TXT_LEVEL).isFade, 10));
		// The passed-obstacle counter is set directly to 8 instead of waiting for eight obstacles
		// to pass. Setting it to 16 later gives level 3 after a single frame.
		Play.Engine.iobstaclePassed = 8;
		Assert.True(Play.Until(() => Host.sceneName == "stage2", 2));
		Assert.Equal(2, Play.Engine.level);
		Assert.NotNull(GameObject.Find("[GAME]"));
		Host.Run(5);
		Assert.Equal("Level 3", Play.Text(GameConstants.TXT_LEVEL));
		Play.Engine.iobstaclePassed = 16;
		Host.Step();
		Assert.Equal(3, Play.Engine.level);
		// Assert.Same checks that Stage1's first left wall is the stage2 wall object itself, not a
		// copy.
		Assert.Same(GameObject.Find("wallLeft_stage2"), GameObject.Find("stage1").GetComponent<Stage1>().wallLeft[0]);
	}

	[Fact]
	public void SpinnerDiscsDestroyAnEnemyAndComeBack()
	{
		Play.Run();
		Play.Spawn(GameConstants.OBJ_SPINNER_POWER_UP, 5).GetComponent<DiscSpinnerPowerUP>().ID = 1;
		Assert.True(Play.Until(() => Play.Dot.isSpinnerActive, 5));
		Host.Step();
		// The disc grows to DISC_SCALE one frame after the pickup, and its counter starts full at
		// 1.
		Assert.Equal(GameConstants.DISC_SCALE, GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale.x);
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_IMG_SHIELD_COUNTER).fillAmount);
		GameObject.Find("stage1").GetComponent<Stage1>().generateEnemy(1, 2);
		GameObject sector = Play.Clones(GameConstants.OBJ_SECTOR)[0];
		Assert.True(Play.Until(() => Vector3.Distance(sector.transform.position, Play.Dot.transform.position) < 30, 20));
		long score = Play.Score;
		// The power-up's last launch: the counter empties, and the disc still flies to its enemy.
		Play.Get<Image>(GameConstants.OBJ_IMG_SHIELD_COUNTER).fillAmount = 0.125f;
		Player.Touch("sector(Clone)");
		DiscLeftController disc = Play.Get<DiscLeftController>(GameConstants.OBJ_DISC_LEFT);
		Assert.True(disc.isLaunch);
		Assert.Equal(0f, Play.Get<Image>(GameConstants.OBJ_IMG_SHIELD_COUNTER).fillAmount);
		// With the counter empty, a touch on the other enemy launches the resting disc no more.
		GameObject other = Play.Clones(GameConstants.OBJ_SECTOR).First(o => o != disc.target.gameObject);
		// Host.Send delivers OnMouseDown straight to the other enemy, acting as a touch aimed at
		// that clone.
		Host.Send(other, "OnMouseDown");
		Assert.False(Play.Get<DiscLeftController>(GameConstants.OBJ_DISC_RIGHT).isLaunch);
		sector = disc.target.gameObject;
		// The destroyed-enemy count in the trophy panel is how the test sees that the launched
		// disc hit its target.
		Assert.True(Play.Until(() => Play.Get<ArchiviementControl>(GameConstants.OBJ_PANEL_ARCHIVIEMENT).enemyDestroyed == 1, 10));
		Assert.True(Play.Dot.isSpinnerActive);
		Assert.True(Play.Score >= score + GameConstants.POINT_FOR_ENEMY_TYPE1);
		// The target clone compares equal to null once it has been removed from the scene.
		Assert.True(Play.Until(() => sector == null, 2));
		// Back beside the dot, the discs go.
		Assert.True(Play.Until(() => !Play.Dot.isSpinnerActive, 10));
		Assert.False(disc.isLaunch);
		Host.Step();
		// A frame after the spinner ends, the left disc's scale is 0 on x.
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_DISC_LEFT).transform.localScale.x);
	}

	[Fact]
	public void ShieldTakesAnObstacleUntilItsCounterIsUsedUp()
	{
		Play.Run();
		Play.Spawn(GameConstants.OBJ_SHIELD_POWER_UP, 5).GetComponent<ShieldPowerUpController>().ID = 1;
		Assert.True(Play.Until(() => Play.Dot.isShieldActive, 5));
		Host.Step();
		Assert.Equal(1f, GameObject.Find(GameConstants.OBJ_SHIELD).transform.localScale.x);
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).fillAmount);
		Play.Spawn("obstacle1", 10).GetComponent<ObstacleController>().setID(1);
		// An explosion clone appears in place of a hit, and isHIT stays false.
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_OBSTACLE_EXPLOSION).Length > 0, 5));
		Assert.False(Play.Engine.isHIT);
		Assert.True(Play.Get<Image>(GameConstants.OBJ_SHIELD_ENERGY_COUNTER).fillAmount < 1);
	}

	[Fact]
	public void SwordShowsWithItsTrailAndTurnsAShotAway()
	{
		Play.Run();
		Play.Spawn(GameConstants.OBJ_SABER_POWER_UP, 5).GetComponent<swordPowerUp>().ID = 1;
		Assert.True(Play.Until(() => Play.Dot.isSwordActive, 5));
		Host.Step();
		GameObject sword = GameObject.Find(GameConstants.OBJ_SWORD);
		Assert.Equal(GameConstants.OBJ_SWORD_SCALE, sword.transform.localScale.x);
		Assert.True(sword.GetComponent<TrailRenderer>().enabled);
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_ENERGY_SWORD).fillAmount);
		float energy = Play.Energy;
		GameObject shot = Play.Spawn(GameConstants.OBJ_LASER_DRONE, 5);
		// The drone is raised 2 units on y, and isShoot is set so that it fires at once.
		shot.transform.position += new Vector3(0, 2, 0);
		shot.GetComponent<LaserEnemy>().isShoot = true;
		Host.Run(0.5f);
		// The shot must not cost energy. Energy has to reach at least its earlier value plus 20
		// times DECR_ENERGY, and the shot must end more than 5 units behind the dot on z.
		Assert.True(Play.Energy >= energy + GameConstants.DECR_ENERGY * 20);
		Assert.True(shot.transform.position.z < Play.Dot.transform.position.z - 5);
	}

	[Fact]
	public void DronesArriveHoverShootAndLeave()
	{
		Play.RunAtLevel(2);
		// At level 2 the test waits for two sector clones at the same time.
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_SECTOR).Length == 2, 40));
		GameObject sector = Play.Clones(GameConstants.OBJ_SECTOR)[0];
		Assert.True(Play.Until(() => Vector3.Distance(sector.transform.position, Play.Dot.transform.position) < 30, 20));
		float energy = Play.Energy;
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_LASER_DRONE).Length > 0, 5));
		// The energy must fall below half of a laser hit's worth added to its earlier value.
		Assert.True(Play.Until(() => Play.Energy < energy + GameConstants.DECR_ENERGY_FROM_LASER_ENEMY / 2, 10));
		// The sector sets goaway before it is removed, and the next wait sees the removal.
		Assert.True(Play.Until(() => sector.GetComponent<SectorController>().goaway, 40));
		Assert.True(Play.Until(() => sector == null, 10));
	}

	[Fact]
	public void QBorgStompsTauntsIsWornDownBySwordAndBlowsUpEndingSectionOne()
	{
		Play.Load("stage1");
		Host.Step();
		Player.Press("startGameFromBoss");
		Player.Press("skipTutorial");
		QBorgController qborg = Play.Get<QBorgController>(GameConstants.OBJ_QBORG);
		Assert.True(Play.Until(() => qborg.activateBoss, 15));
		// startGameFromBoss puts the run at level 10, where QBorg activates.
		Assert.Equal(10, Play.Engine.level);
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_QBORG_WALL_ATTACK).Length > 0, 30));
		// The player keeps out of the waves' way until the boss taunts, then takes a sword.
		Assert.True(Play.Until(() =>
		{
			// Every wall-attack clone is destroyed at each check, so no wave reaches the dot while
			// the test waits for the taunt.
			foreach (GameObject wall in Play.Clones(GameConstants.OBJ_QBORG_WALL_ATTACK)) Object.Destroy(wall);
			return qborg.animationState == GameConstants.QBORG_STATE_TOUNT;
		}, 40));
		// The sword power-up is spawned only after the taunt, and from then on QBorg's hit state
		// counts as the sword's work.
		Play.Spawn(GameConstants.OBJ_SABER_POWER_UP, 3).GetComponent<swordPowerUp>().ID = 1;
		long score = Play.Score;
		Assert.True(Play.Until(() => qborg.animationState == GameConstants.QBORG_STATE_HIT, 10));
		Assert.True(Play.Score >= score + GameConstants.POINT_FOR_ENEMY_QBORG);
		Assert.True(Play.Get<Image>(GameConstants.OBJ_ENERGY_SWORD).fillAmount < 1);
		// Worn down to nothing in its second energy state, it sets off the mega flash.
		qborg.stateEnergyBoss = 1;
		// qborgEnergyStepAttack is a private instance field, set to 0f through reflection.
		// Together with stateEnergyBoss 1, this gives the worn-out second state.
		typeof(QBorgController).GetField("qborgEnergyStepAttack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(qborg, 0f);
		// The wait ends on the full flash, and one more frame then lets the explosion sound start.
		Assert.True(Play.Until(() => Play.Get<TMegaFlash>(GameConstants.OBJ_IMG_FLASH).isFullFlash, 15));
		Host.Step();
		Assert.True(Play.Sounding(Play.Get<SoundEffectEngine>(GameConstants.OBJ_SOUNDENGINE).sounds[GameConstants.SOUND_BOSS_EXP]));
		Assert.True(Play.Until(() => Play.Engine.isEndSection, 15));
		Assert.True(Play.Get<ArchiviementControl>(GameConstants.OBJ_PANEL_ARCHIVIEMENT).session1Complete);
		Assert.True(Play.Until(() => Play.Text(GameConstants.OBJ_IMG_ENDING) == "Section Complete", 20));
	}

	[Fact]
	public void EndingShowsTheCreditsWithTheEndMusicAndTheTitleButtonLast()
	{
		Play.Run();
		// The end flag and the dot's final state are set directly, so the ending starts without
		// playing through a boss.
		Play.Engine.isEndSection = true;
		Play.Dot.animationState = GameConstants.DOT_STATE_STOPMOTO_TOBECONTINUE;
		Assert.True(Play.Until(() => Play.Text(GameConstants.OBJ_IMG_ENDING) == "To be Continued...", 5));
		MusicTracker tracker = Play.Get<MusicTracker>(GameConstants.OBJ_MUSIC_TRACK);
		Assert.Equal(tracker.audioClip[GameConstants.MUSIC_END], Play.Get<AudioSource>(GameConstants.OBJ_MUSIC_TRACK).clip);
		Assert.True(Play.Until(() => Play.Text(GameConstants.OBJ_IMG_ENDING) == "Code: Jordan Vale", 25));
		// The credits reach a line only after the ending image has changed its sprite to ending2.
		Assert.Equal("ending2", Play.Get<Image>(GameConstants.OBJ_IMG_ENDING).sprite.name);
		// The title button appears last, so the wait for its full fill is the longest one.
		Assert.True(Play.Until(() => Play.Get<Image>(GameConstants.OBJ_BTN_GO_TO_TITLE).fillAmount == 1, 70));
		Player.Press("goToTitle");
		// goToTitle loads the disclaimer scene, which goes on to stage1 just as in the first test.
		Assert.Equal("disclaimer", Host.sceneName);
		Assert.True(Play.Until(() => Host.sceneName == "stage1", 40));
	}

	[Fact]
	public void SectionTwoIsSavedStartsByItselfAndSectionOneCanBeReplayed()
	{
		Play.Load("stage1");
		Host.Step();
		// A score that the save writes in exponent form.
		Play.Get<TFullScore>(GameConstants.OBJ_FULL_SCORE).fullPoint = 123456789;
		Player.Press("loadPreviousLevels");
		Player.Press("startSection2");
		Assert.True(Play.Until(() => Host.sceneName == "stageS2", 5));
		var save = new SaveAndLoadStatusController { trofeiStatus = new bool[6] };
		// A fresh controller, given a six-slot trophy array, reads the file the game wrote and so
		// reports the saved section.
		save.readDataInfo();
		Assert.Equal(2, save.session);
		Assert.Equal(2, Play.Engine.gameSection);
		Assert.True(Play.Until(() => Play.Engine.startGame, 10));
		// (long)123456789f is 123456792, the float closest to the set score, so the bound sits 3
		// above the value that was set.
		Assert.True(Play.Score >= (long)123456789f);
		// Section 2 starts by itself and goes on to level 12 with no further press.
		Assert.True(Play.Until(() => Play.Engine.level == 12, 20));
		Player.Press("loadPreviousLevels");
		Player.Press("replaySession1");
		Assert.True(Play.Until(() => Host.sceneName == "stage1", 5));
		Assert.Equal(1, Play.Engine.gameSection);
	}

	[Fact]
	public void MotoCannonsFireAtARWBotAndDestroyIt()
	{
		Play.Load("stageS2");
		Host.Step();
		Player.Press("startGame");
		// On stageS2 the dot gets its moto on its own, and the level text has faded by level 12.
		Assert.True(Play.Until(() => Play.Dot.dotWithMoto, 40));
		Assert.True(Play.Until(() => Play.Engine.level == 12 && Play.Get<TLevel>(GameConstants.TXT_LEVEL).isFade, 20));
		GameObject moto = GameObject.Find(GameConstants.OBJ_DOT_MOTO);
		// The moto has grown to at least DOT_MOTO_SCALE_X, and its motor sound is playing.
		Assert.True(moto.transform.localScale.x >= GameConstants.DOT_MOTO_SCALE_X);
		Assert.True(Play.Sounding(Play.Get<SoundEffectEngine>(GameConstants.OBJ_SOUNDENGINE).sounds[GameConstants.SOUND_MOTO_MOTOR]));
		Play.Spawn(GameConstants.OBJ_CANNON_MOTO_POWER_UP, 5).GetComponent<CannonMotoPowerUp>().ID = 1;
		Assert.True(Play.Until(() => moto.GetComponent<DotMoto>().activateCannon, 5));
		Host.Run(1);
		// Checked to one decimal place after a Host.Run(1) that lets the left cannon grow to its
		// full scale.
		Assert.Equal(GameConstants.DOT_CANNON_SCALE_X_Y_Z, GameObject.Find(GameConstants.OBJ_DOTO_MOTO_CANNON_LEFT).transform.localScale.x, 1);
		Assert.Equal(1f, Play.Get<Image>(GameConstants.OBJ_CANNON_ENERGY).fillAmount);
		GameObject rwbot = Play.Spawn(GameConstants.OBJ_RWBOT, 40);
		rwbot.GetComponent<RWbot>().ID = 1;
		long score = Play.Score;
		// The player keeps the bot in the line of fire, a finger held down between lane changes.
		Assert.True(Play.Until(() =>
		{
			// The lane offset counts as 0 once the bot is gone, so the loop stops steering after
			// the kill.
			float dx = rwbot != null ? rwbot.transform.position.x - Play.Dot.transform.position.x : 0;
			// A swipe is made only when the bot is more than 1.5 off on x and no move in that
			// direction is already under way, so a lane change is never sent twice.
			if (dx > 1.5f && !Play.Dot.isMovementLeft) Player.Swipe("left");
			if (dx < -1.5f && !Play.Dot.isMovementRight) Player.Swipe("right");
			// The finger is set down again at every check because the swipes change it.
			// Input.BeginFrame reports Down only on an up-to-down change, and the test asserts
			// bullets afterwards.
			Input.fingerDown = true;
			return Play.Get<ArchiviementControl>(GameConstants.OBJ_PANEL_ARCHIVIEMENT).enemyRWBotDestroyed == 1;
		}, 20));
		Assert.NotEmpty(Play.Clones(GameConstants.OBJ_BULLET_CANNON_MOTO));
		Input.fingerDown = false;
		Assert.True(Play.Score >= score + GameConstants.POINT_FOR_ENEMY_TYPE2);
		Assert.True(Play.Get<Image>(GameConstants.OBJ_CANNON_ENERGY).fillAmount < 1);
		// A crash in a side lane loses the moto; after the retry the store comes back and gives it again.
		if (System.Math.Abs(Play.Dot.transform.position.x) < 1) Player.Swipe("left");
		Host.Run(1);
		Assert.NotEqual(0f, Play.Dot.transform.position.x, 1);
		Play.Crash();
		// A crash in a side lane takes the moto away, and after retryGame the wait sees it given
		// again.
		Assert.False(Play.Dot.dotWithMoto);
		Player.Press("retryGame");
		Assert.True(Play.Until(() => Play.Dot.dotWithMoto, 20));
	}

	[Fact]
	public void FirstPersonStageAimsTheRifleWhereTheFingerIsAndFalchionsDropOrbs()
	{
		Play.Load("stageS2");
		Host.Step();
		Player.Press("startGame");
		Assert.True(Play.Until(() => Play.Dot.dotWithMoto && Play.Engine.level == 12 && Play.Get<TLevel>(GameConstants.TXT_LEVEL).isFade, 60));
		// The shooter level, as level 15 leaves the run: straight obstacles and the track cleared.
		Play.Engine.level = 15;
		// Obstacle type 0 and an empty track are set before the wait, so the shooter stage can
		// start without an obstacle in the way.
		Play.Engine.loadObstacleType = 0;
		Play.Engine.destroyAllObstacles();
		Assert.True(Play.Until(() => Play.Engine.isStageShooter, 10));
		// The camera follows the object named riffleCalce, and a distance of 0 puts it in first
		// person.
		Assert.Equal("riffleCalce", CameraController.instance.target.name);
		GameObject riffle = GameObject.Find(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON);
		Assert.True(Play.Until(() => riffle.GetComponent<RiffleFirstPersonCannon>().inShoot && CameraController.instance.distance == 0, 20));
		Host.Run(3);
		// On the default 1280 by 720 screen, x 400 and x 880 lie 240 points either side of centre
		// at mid height. The two aims therefore turn the rifle to opposite sides.
		Player.Execute("aim 400 360");
		Player.Execute("hold 0.3");
		Vector3 left = riffle.transform.forward;
		Assert.NotEmpty(Play.Clones(GameConstants.OBJ_BULLET_CANNON_MOTO));
		Player.Execute("aim 880 360");
		Player.Execute("hold 0.3");
		// The rifle's forward vector must move by more than 0.3 between the two aims.
		Assert.True(Vector3.Distance(left, riffle.transform.forward) > 0.3f);
		// On the shooter stage a falchion flies in at 0.2 a frame.
		Assert.True(Play.Until(() => Play.Clones(GameConstants.OBJ_FALCHION).Length > 0, 10));
		GameObject falchion = Play.Clones(GameConstants.OBJ_FALCHION)[0];
		float from = falchion.transform.position.x;
		Host.Run(1);
		// The expected 6 equals 0.2 a frame times 30 frames. Thirty is the frame rate Time uses
		// when none is set. The check allows 0.5 either way.
		Assert.Equal(6f, from - falchion.transform.position.x, 0.5f);
		// Once it has flown past, turned and fires, the player moves the finger until the rifle's shots go at
		// it, and holds it there.
		Assert.True(Play.Until(() =>
		{
			// The finger is down only while a falchion laser exists, so the rifle fires after the
			// falchion has turned and opened fire.
			Input.fingerDown = Play.Clones(GameConstants.OBJ_FALCHION_LASER).Length > 0;
			Vector3 r = riffle.transform.eulerAngles;
			// The shot direction is the rifle's forward taken from its Euler angles, with 90
			// degrees less yaw.
			Vector3 shot = Quaternion.Euler(r.x, r.y - 90, r.z) * Vector3.forward;
			// miss is the unit vector to the falchion minus the shot direction. It is zero when
			// the shots go straight at the falchion.
			Vector3 miss = (falchion.transform.position - riffle.transform.position) / Vector3.Distance(falchion.transform.position, riffle.transform.position) - shot;
			Transform view = Camera.main.transform;
			// Projecting miss onto the camera's right and up axes and scaling by 300 gives a
			// pointer nudge in screen points. The pointer moves until miss shrinks.
			float x = Input.mousePosition.x + 300 * Along(miss, view.rotation * new Vector3(1, 0, 0));
			float y = Input.mousePosition.y + 300 * Along(miss, view.rotation * Vector3.up);
			// The pointer is kept within x 330 to 950 and y 10 to 710, inside the 1280 by 720
			// screen.
			Input.mousePosition = new Vector3(System.Math.Clamp(x, 330, 950), System.Math.Clamp(y, 10, 710), 0);
			return Play.Clones(GameConstants.OBJ_ORB).Length > 0;
		}, 60));
		Input.fingerDown = false;
		Assert.True(Play.Clones(GameConstants.OBJ_ORB)[0].GetComponent<OrbController>().isShooterMode);
		// Shot down, it falls without firing until it is gone (the other falchions and their shots taken away).
		foreach (GameObject o in Play.Clones(GameConstants.OBJ_FALCHION).Concat(Play.Clones(GameConstants.OBJ_FALCHION_LASER)))
			if (o != falchion) Object.Destroy(o);
		Host.Step();
		// This wait's result is not asserted. It ends when the falchion is gone or a laser
		// appears, and the assert below then demands the latter never happened.
		Play.Until(() => falchion == null || Play.Clones(GameConstants.OBJ_FALCHION_LASER).Length > 0, 6);
		Assert.Empty(Play.Clones(GameConstants.OBJ_FALCHION_LASER));
	}

	[Fact]
	public void KBorgIsDodgedItsWheelShotAndItsDefeatEndsSectionTwo()
	{
		Play.Load("stageS2");
		Host.Step();
		Player.Press("startGameFromBoss2");
		Player.Press("skipTutorial");
		KBorgController kborg = Play.Get<KBorgController>(GameConstants.OBJ_KBORG);
		Transform dot = Play.Dot.transform;
		Vector3 landing = GameObject.Find(GameConstants.OBJ_KBORG_LANDING1).transform.position, landed = Vector3.zero;
		Vector3 landing2 = GameObject.Find(GameConstants.OBJ_KBORG_LANDING2).transform.position, jumped = Vector3.zero;
		float highest = 0;
		// The player, on the moto: a lane aside while the boss with its wheel whole comes down the lane from
		// behind, then its lane, firing, while the cannons are on and it is in front; the rifle fires in the
		// shooter phase. The RW bots of its waves are taken as shot down.
		Assert.True(Play.Until(() =>
		{
			// dz is KBorg's z minus the dot's z, and the lane choice below depends on its sign and
			// size.
			float dz = kborg.transform.position.z - dot.position.z;
			float lane = float.NaN;
			bool cannon = GameObject.Find(GameConstants.OBJ_DOT_MOTO).GetComponent<DotMoto>().activateCannon;
			// While KBorg is at step 0 with its wheel whole and dz between -5 and 60, the target
			// is a side lane: 2.6 from the middle, or else the lane the dot is in. NaN means no
			// lane to reach.
			if (kborg.bossStep == 0 && dz > -5 && dz < 60 && kborg.energyKborgWheel > 0)
				lane = System.Math.Abs(dot.position.x) < 1 ? 2.6f : dot.position.x;
			else if (cannon && dz < -10)
				lane = kborg.transform.position.x;
			bool moving = Play.Dot.isMovementLeft || Play.Dot.isMovementRight;
			// A swipe is made only when the dot is more than 1.3 from the target lane, not already
			// moving, not on the shooter stage and not hit.
			if (!float.IsNaN(lane) && System.Math.Abs(lane - dot.position.x) > 1.3f && !moving && !Play.Engine.isStageShooter && !Play.Engine.isHIT)
			{
				// The finger is lifted and one frame is run before the swipe. Input.BeginFrame
				// gives Down only when the finger goes from up to down, so the swipe starts as a
				// fresh press.
				Input.fingerDown = false;
				Host.Step();
				// The swipe direction is flipped according to the sign of the camera's distance.
				// Which swipe moves the dot toward a higher x depends on which side the camera is
				// on.
				Player.Swipe((lane > dot.position.x) == (CameraController.instance.distance < 0) ? "left" : "right");
			}
			// The finger is held to fire the cannons when KBorg is more than 10 below the dot on
			// z, and to fire the rifle on the shooter stage.
			Input.fingerDown = (cannon && dz < -10) || Play.Engine.isStageShooter;
			// Each RW bot's energy is set to 0 at every check, standing for the bots shot down in
			// the waves.
			foreach (GameObject bot in Play.Clones(GameConstants.OBJ_RWBOT)) bot.GetComponent<RWbot>().energy = 0;
			// The loop records KBorg's greatest height during step 1. Vector3.zero marks the step
			// 2 and step 3 positions as not yet taken, so only the first position of each step is
			// kept.
			if (kborg.bossStep == 1) highest = System.Math.Max(highest, kborg.transform.position.y);
			if (kborg.bossStep == 3 && jumped == Vector3.zero) jumped = kborg.transform.position;
			if (kborg.bossStep == 2 && landed == Vector3.zero) landed = kborg.transform.position;
			// The loop stops at step 5 or on a hit. The assert after it rules out the hit.
			return kborg.bossStep == 5 || Play.Engine.isHIT;
		}, 300));
		Input.fingerDown = false;
		Assert.False(Play.Engine.isHIT);
		// Its wheel broken, it transformed and jumped behind the hero onto its landing, jumped again, up and then
		// flying to its second landing, and lost both legs.
		Assert.Equal(0, kborg.stepKborgRetryWheel);
		Assert.True(highest > 10);
		Assert.True(Vector3.Distance(landed, landing) < 10);
		Assert.True(jumped.y > 50 && Vector3.Distance(jumped, landing2) > 20);
		Assert.True(kborg.energyBossRun3 <= 0 && kborg.energyKBorgLegSx <= 0 && kborg.energyKBorgLegDx <= 0);
		Assert.True(Play.Engine.isEndSection);
		Host.Step();
		Assert.True(Play.Get<ArchiviementControl>(GameConstants.OBJ_PANEL_ARCHIVIEMENT).session2Complete);
		Assert.True(Play.Until(() => Play.Text(GameConstants.OBJ_IMG_ENDING) == "To be Continued...", 15));
		Assert.True(Play.Until(() => Play.Get<Image>(GameConstants.OBJ_IMG_ENDING).sprite.name == "ending2", 30));
	}

	[Fact]
	public void PauseStopsTheEngineUntilResumed()
	{
		Play.Run();
		// An obstacle close ahead keeps the last speed the engine gave it, but nothing hits while paused.
		Play.Spawn("obstacle1", 10).GetComponent<ObstacleController>().setID(1);
		Host.Step();
		Player.Press("showPause");
		Assert.True(Play.Engine.isPauseGame);
		Assert.Equal(1f, GameObject.Find(GameConstants.OBJ_PAUSE_SCREEN).transform.localScale.x);
		long score = Play.Score;
		float energy = Play.Energy;
		Host.Run(10);
		Assert.False(Play.Engine.isHIT);
		Assert.Equal(score, Play.Score);
		Assert.Equal(energy, Play.Energy);
		Player.Press("resumeGame");
		Assert.False(Play.Engine.isPauseGame);
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_PAUSE_SCREEN).transform.localScale.x);
		Host.Run(1);
		Assert.True(Play.Score > score);
	}

	[Fact]
	public void QualityButtonsSetTheLevelAndExitQuits()
	{
		Play.Load("stage1");
		Host.Step();
		Player.Press("setQualityLow");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Player.Press("setQualityMedium");
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Player.Press("setQualityHight");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Player.Press("exitGame");
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void ATrophyWonPopsUpOnceIsSavedAndShowsInThePanel()
	{
		Play.Run();
		GameObject panel = GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT);
		Player.Press("showArchiviementPanel");
		Assert.Equal(1f, panel.transform.localScale.x);
		Player.Press("showArchiviementPanel");
		Assert.Equal(0f, panel.transform.localScale.x);
		panel.GetComponent<ArchiviementControl>().enemyDestroyed = 20;
		Host.Run(0.1f);
		Assert.Equal("Trophy: 20 enemies destroyed", Play.Text(GameConstants.OBJ_ARCHIVIEMENT_POPUP));
		Assert.Equal(1f, GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).transform.localScale.x);
		var save = new SaveAndLoadStatusController { trofeiStatus = new bool[6] };
		save.readDataInfo();
		Assert.True(save.trofeiStatus[1]);
		Play.Load("stage1", keepSave: true);
		Host.Run(1);
		panel = GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT);
		panel.GetComponent<ArchiviementControl>().enemyDestroyed = 20;
		Host.Run(0.1f);
		// The panel's third image in child order shows the trophy and is fully opaque on this
		// load.
		Assert.Equal(1f, panel.GetComponentsInChildren<Image>()[2].color.a);
		// The trophy, already saved, does not pop up a second time.
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).transform.localScale.x);
	}

	[Fact]
	public void WithNoRetriesLeftARewardedVideoGivesNewLives()
	{
		Play.Run();
		ArchiviementControl trophies = Play.Get<ArchiviementControl>(GameConstants.OBJ_PANEL_ARCHIVIEMENT);
		trophies.numberLives = 0;
		Play.Crash();
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_BTNRETRY).transform.localScale.x);
		// With 0 lives the retry button is hidden and the video button shown. The next retryGame
		// press leaves the game-over screen in place.
		Assert.Equal(1f, GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale.x);
		Player.Press("retryGame");
		Assert.True(Play.Engine.showGameOver);
		Player.Press("showVideoReward");
		Assert.Equal("New lives!", Play.Text(GameConstants.OBJ_ARCHIVIEMENT_POPUP));
		// The trophy won by the video waits until "New lives!" has had its time.
		Host.Run(3);
		Assert.Equal("New lives!", Play.Text(GameConstants.OBJ_ARCHIVIEMENT_POPUP));
		Assert.True(Play.Until(() => Play.Text(GameConstants.OBJ_ARCHIVIEMENT_POPUP) == "Trophy: Video watched", 2));
		// The video gives 4 lives, so the retry button comes back and the video button hides.
		Assert.Equal(4, trophies.numberLives);
		Assert.Equal(1f, GameObject.Find(GameConstants.OBJ_BTNRETRY).transform.localScale.x);
		Assert.Equal(0f, GameObject.Find(GameConstants.BTN_VIDEOREWARD).transform.localScale.x);
		Player.Press("retryGame");
		Assert.False(Play.Engine.showGameOver);
		// The video is used up: the next one is not ready, says so and loads again.
		Assert.True(Play.Until(() => !Play.Engine.isHIT, 10));
		trophies.numberLives = 0;
		Play.Crash();
		Player.Press("showVideoReward");
		Assert.True(Play.Until(() => Play.Text(GameConstants.OBJ_ARCHIVIEMENT_POPUP) == "LoadFail", 8));
		// After LoadFail the ad reports IsLoaded again, so the next press can show it.
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
		// The next video after the LoadFail: one reward, "New lives!" once.
		Host.Run(4.5f);
		Player.Press("showVideoReward");
		Assert.Equal("New lives!", Play.Text(GameConstants.OBJ_ARCHIVIEMENT_POPUP));
		// After another 4.5 the popup is closed, with "New lives!" shown once.
		Host.Run(4.5f);
		Assert.Equal(0f, GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).transform.localScale.x);
	}

	[Fact]
	public void DebugStartsBeginAtTheirLevelsAndStages()
	{
		// Each tuple pairs a debug start button with the level and scene expected right after the
		// press. The scene is loaded again for every entry.
		foreach (var (method, level, scene) in new[] { ("startGameFromLvl7", 7, "stage4"), ("startGameFromBoss", 9, "stage5"), ("startGameFromBoss2", 17, "stage8"), ("startGameFromLevel17", 16, "stage7") })
		{
			Play.Load("stage1");
			Host.Step();
			Player.Press(method);
			Assert.Equal(level, Play.Engine.level);
			Assert.Equal(scene, Host.sceneName);
		}
		// Only the flag left by the last entry is checked, after the loop.
		Assert.True(Play.Engine.startFromSpecificatedLevel);
	}

	[Fact]
	public void GoingToTheTitleSavesRecordScoreAndSectionAndTheTitleReadsThem()
	{
		Play.Run();
		Host.Run(3);
		Play.Crash();
		long score = Play.Score;
		Player.Press("goToTitle");
		Assert.True(Play.Until(() => Host.sceneName == "stage1", 5));
		var save = new SaveAndLoadStatusController { trofeiStatus = new bool[6] };
		save.readDataInfo();
		// The save values are cast to long, so they are compared with the score as whole numbers.
		Assert.Equal(score, (long)save.lastRecord);
		Assert.Equal(score, (long)save.lastScore);
		// The section is saved as 0 on this path, and the title shown after one frame reads the
		// same record.
		Assert.Equal(0, save.session);
		Host.Step();
		Assert.Equal("Record: " + score, Play.Text(GameConstants.TXT_RECORD));
	}
}
