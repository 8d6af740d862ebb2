// The scenes of the game, built in code for the engine stand-in: each holds the objects that the scripts look
// up, with the components, inspector values (arrays, clips, textures) and collider boxes they need. The tests
// build the very same scenes. Art is blank: textures, sprites and clips carry only a name (and a length).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Register hands the host one builder per scene name. Each builder creates its objects with
	/// new GameObject, and the game builders also refill the shared button registry that
	/// Player.Press reads.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// The scene that Program loads before reading any command.
		/// </summary>
		public const string First = "disclaimer";
		/// <summary>
		/// Depth of the stage1 object in the game scenes.
		/// </summary>
		public const float StageZ = -300;

		// The buttons of the scene, by the public method they are wired to.
		public static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

		/// <summary>
		/// stage1 and stageS2 are full game scenes for sections 1 and 2. stage2 to stage8 only add
		/// stage pieces.
		/// </summary>
		public static void Register()
		{
			Host.RegisterScene("disclaimer", Disclaimer);
			Host.RegisterScene("stage1", () => Game(1));
			Host.RegisterScene("stageS2", () => Game(2));
			for (int n = 2; n <= 8; n++)
			{
				// A for loop shares one variable across iterations. Without this copy, every
				// lambda would see n after the loop, 9, and build stage 9 pieces.
				int stage = n;
				Host.RegisterScene("stage" + n, () => StagePieces(stage));
			}
		}

		/// <summary>
		/// The position is set before the parent, and the tag only when one is given.
		/// </summary>
		static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = null)
		{
			var go = new GameObject(name);
			if (tag != null) go.tag = tag;
			go.transform.position = new Vector3(x, y, z);
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// Returns the same object, so Box can wrap Obj and the result can be chained.
		/// </summary>
		static GameObject Box(GameObject go, float sx, float sy, float sz)
		{
			BoxCollider c = go.AddComponent<BoxCollider>();
			c.size = new Vector3(sx, sy, sz);
			return go;
		}

		static Animation Anim(GameObject go) => go.AddComponent<Animation>();

		static Material Mat(string name) => new Material(name);

		/// <summary>
		/// Names get an index suffix: Mats("dot", 3) gives dot0, dot1 and dot2. Textures and Clips
		/// name their items the same way.
		/// </summary>
		static Material[] Mats(string name, int n)
		{
			var m = new Material[n];
			for (int i = 0; i < n; i++) m[i] = Mat(name + i);
			return m;
		}

		static Texture[] Textures(string name, int n)
		{
			var t = new Texture[n];
			for (int i = 0; i < n; i++) t[i] = new Texture(name + i);
			return t;
		}

		/// <summary>
		/// Every clip of one call has the same length in seconds.
		/// </summary>
		static AudioClip[] Clips(string name, int n, float length)
		{
			var c = new AudioClip[n];
			for (int i = 0; i < n; i++) c[i] = new AudioClip(name + i, length);
			return c;
		}

		/// <summary>
		/// The components are passed to the constructor, and the parent is always set, even when it
		/// is null.
		/// </summary>
		static GameObject UI(string name, Transform parent, params Type[] types)
		{
			var go = new GameObject(name, types);
			go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// A label is a separate RectTransform object with a Text whose text is set at once.
		/// </summary>
		static Text Label(string name, Transform parent, string text)
		{
			Text t = UI(name, parent, typeof(RectTransform)).AddComponent<Text>();
			t.text = text;
			return t;
		}

		/// <summary>
		/// The button is stored under its method name, so a later button wired to the same method
		/// replaces the earlier entry. Its label child is named "Text", which
		/// GetComponentInChildren finds further down.
		/// </summary>
		static GameObject Button(string name, Transform parent, string label, string method, UnityEngine.Events.UnityAction action)
		{
			GameObject go = UI(name, parent, typeof(RectTransform), typeof(Image));
			Button b = go.AddComponent<Button>();
			b.onClick.AddListener(action);
			buttons[method] = b;
			Label("Text", go.transform, label);
			return go;
		}

		// The loading screen: logo and texts that fade, the sleeping hero, and the kept [sections].
		static void Disclaimer()
		{
			// The loading screen has no buttons, so emptying the registry makes Press report that
			// there is no button.
			buttons.Clear();
			// The sections object is made only when none exists, so it is never duplicated. Game
			// makes the same check.
			if (GameObject.Find(GameConstants.OBJ_SECTIONS) == null)
			{
				Obj(GameConstants.OBJ_SECTIONS, null).AddComponent<TSections>();
			}
			// The loading screen's camera sits at (0, 2, -10) and carries the MainCamera tag.
			GameObject camera = Obj("Main Camera", null, 0, 2, -10, "MainCamera");
			camera.AddComponent<Camera>();
			GameObject canvas = UI("Canvas", null, typeof(RectTransform));
			UI(GameConstants.IMG_BACKGROUND_DISCLAIMER, canvas.transform, typeof(RectTransform), typeof(Image), typeof(CanvasRenderer));
			UI(GameConstants.IMG_LOGO, canvas.transform, typeof(RectTransform), typeof(Image), typeof(CanvasRenderer));
			Label(GameConstants.TXT_DISCLAIMER, canvas.transform, "This game is a work of fiction.");
			Label(GameConstants.TXT_DISCLAIMER2, canvas.transform, "A game by its developers");
			Label(GameConstants.TXT_LOADING, canvas.transform, "Loading...");
			// The sleeping hero here is a separate dotLoader object, with five materials and three
			// eye textures.
			GameObject dot = Obj("dotLoader", null, 0, 0, 0);
			Anim(dot);
			dotLoader sleeping = dot.AddComponent<dotLoader>();
			sleeping.materials = Mats("dotLoader", 5);
			sleeping.textures = Textures("dotEye", 3);
			Obj("loader", null).AddComponent<Loader>();
		}

		// The stage pieces that a stage scene brings, under kept roots that the engine removes when done.
		static void StagePieces(int n)
		{
			// From stage 5 on, the next set of pieces comes too: stage5 brings [GAMEL5] and
			// [GAMEL6], and stage8 brings [GAMEL8] and [GAMEL9].
			Pieces(n);
			if (n >= 5) Pieces(n + 1);
		}

		static void Pieces(int n)
		{
			// A root that already exists stops the build, so pieces already made, such as
			// stageS2's 5 and 6, are not made twice.
			if (GameObject.Find("[GAMEL" + n + "]") != null) return;
			// The root and all its pieces sit 1000 below the origin and carry the game tag.
			GameObject root = Obj("[GAMEL" + n + "]", null, 0, -1000, 0, GameConstants.GAME_TAG);
			root.AddComponent<TGame>();
			// Each set has two left walls, two right walls and two floors, named after the stage,
			// as in wallLeft1_stage5. Their box sizes match stage1's walls and floors.
			foreach (string wall in new[] { "wallLeft", "wallLeft1" }) Box(Obj(wall + "_stage" + n, root.transform, 0, -1000, 0, GameConstants.WALL_LEFT_TAG), 1, 10, 200);
			foreach (string wall in new[] { "wallRight", "wallRight1" }) Box(Obj(wall + "_stage" + n, root.transform, 0, -1000, 0, GameConstants.WALL_RIGHT_TAG), 1, 10, 200);
			foreach (string floor in new[] { "floor", "floor1" })
			{
				GameObject f = Box(Obj(floor + "_stage" + n, root.transform, 0, -1000, 0, GameConstants.FLOOR_TAG), 12, 1, 200);
				f.AddComponent<floorController>();
			}
		}

		// A game scene: section 1 (stage1) or section 2 (stageS2), everything under the kept root [GAME].
		static void Game(int section)
		{
			// The registry is emptied here and refilled by Interface at the end of this builder.
			buttons.Clear();
			// Unlike the sections and ads objects, [GAME] is created without a check for an
			// existing one.
			GameObject root = Obj("[GAME]", null, 0, 0, 0, GameConstants.GAME_TAG);
			Transform r = root.transform;
			if (GameObject.Find(GameConstants.OBJ_SECTIONS) == null)
			{
				Obj(GameConstants.OBJ_SECTIONS, null).AddComponent<TSections>();
			}
			// The ads object is created once, with the banner and reward scripts. Interface later
			// looks it up by name to wire the banner buttons.
			if (GameObject.Find(GameConstants.OBJ_GOOGLE_REWARD_ADS) == null)
			{
				GameObject ads = Obj(GameConstants.OBJ_GOOGLE_REWARD_ADS, null, 0, 0, 0, GameConstants.TAG_ADS_REWARDS);
				ads.AddComponent<GBannerAds>();
				ads.AddComponent<GVideoRewardBased>();
			}
			// Section 2 brings pieces 5 and 6 itself, in the same way that loading stage5 does.
			if (section == 2)
			{
				Pieces(5);
				Pieces(6);
			}

			// Music and sound.
			GameObject tracker = Obj(GameConstants.OBJ_MUSIC_TRACK, r);
			tracker.AddComponent<AudioSource>();
			// The tracker gets five music clips of 120 each, and an AudioSource on the same
			// object.
			tracker.AddComponent<MusicTracker>().audioClip = Clips("music", 5, 120);
			GameObject soundEngine = Obj(GameConstants.OBJ_SOUNDENGINE, r);
			soundEngine.AddComponent<AudioSource>();
			SoundEffectEngine sounds = soundEngine.AddComponent<SoundEffectEngine>();
			// The sound engine gets 17 sounds of 0.5 and 29 voices of 2.
			sounds.sounds = Clips("sound", 17, 0.5f);
			sounds.voices = Clips("voice", 29, 2);

			// The hero and what it carries.
			GameObject dot = Box(Obj(GameConstants.OBJ_DOT, r, 0, 2, 0, GameConstants.DOT_TAG), 1, 4, 1);
			// The hero carries an Animation, the DotController and a 1×4×1 box, and sits 2 above
			// the floor line.
			Anim(dot);
			DotController dotController = dot.AddComponent<DotController>();
			dotController.materials = Mats("dot", 5);
			dotController.textures = Textures("dotEye", 3);
			// The camera target is a near-zero-scale child 2 above the hero. The camera looks it
			// up by name later, so it must be made first and be the only object with that name.
			Obj("dotCameraPoint", dot.transform, 0, 2, 0).transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			foreach (string name in new[] { GameConstants.OBJ_DISC_LEFT, GameConstants.OBJ_DISC_RIGHT })
			{
				// The left disc is placed at x = 1 and the right one at x = -1, the same sign as
				// the walls. Both start at zero scale and get the same set of components.
				GameObject disc = Box(Obj(name, r, name == GameConstants.OBJ_DISC_LEFT ? 1 : -1, 3, 0, GameConstants.DISC_TAG), 0.05f, 0.05f, 0.05f);
				disc.transform.localScale = Vector3.zero;
				Anim(disc);
				disc.AddComponent<TrailRenderer>();
				disc.AddComponent<Halo>();
				disc.AddComponent<DiscLeftController>();
			}
			// The sword and shield are children of the hero and start at zero scale.
			GameObject sword = Obj(GameConstants.OBJ_SWORD, dot.transform, 0.5f, 0, -0.5f);
			sword.transform.localScale = Vector3.zero;
			sword.AddComponent<TrailRenderer>();
			GameObject shield = Obj(GameConstants.OBJ_SHIELD, dot.transform);
			shield.transform.localScale = Vector3.zero;
			GameObject ear = Obj("dotCoverEar", dot.transform, 0, 1, 0);
			ear.AddComponent<Renderer>();
			ear.AddComponent<DotCoverEar>();
			Obj("effectDotTap", r, 0, 0, 0).AddComponent<EffectDotTap>();
			Obj("effectBit", r, 0, 0, 0).AddComponent<effectBit>();
			// A bare marker far below the stage, with no components.
			Obj("effectPivotCreateMoto", r, 0, -1000000, 0);
			Obj(GameConstants.OBJ_EFFECT_GET_MOTO, r, 0, 1, 1).AddComponent<EffectCreateMoto>();
			// The moto is a child of the hero, 1 below it, at zero scale with a tiny box. Its two
			// cannons are its children, also at zero scale.
			GameObject moto = Box(Obj(GameConstants.OBJ_DOT_MOTO, dot.transform, 0, -1, 0, GameConstants.DOT_MOTO_TAG), 0.02f, 0.03f, 0.03f);
			moto.transform.localScale = Vector3.zero;
			Anim(moto);
			moto.AddComponent<Renderer>();
			moto.AddComponent<DotMoto>().material = Mat("moto");
			Obj(GameConstants.OBJ_DOTO_MOTO_CANNON_LEFT, moto.transform, 0.6f, 1, -0.5f).transform.localScale = Vector3.zero;
			Obj(GameConstants.OBJ_DOTO_MOTO_CANNON_RIGHT, moto.transform, -0.6f, 1, -0.5f).transform.localScale = Vector3.zero;
			Obj(GameConstants.OBJ_DOT_MOTO_RIFFLE, dot.transform, 0, 1, 0);
			// Both rifle modes start at zero scale as children of the hero.
			GameObject riffleMode = Obj(GameConstants.OBJ_DOT_MOTO_RIFFLEMODE, dot.transform, 0, -1, 0);
			riffleMode.transform.localScale = Vector3.zero;
			riffleMode.AddComponent<DotMotoFirstPerson>();
			GameObject riffle = Obj(GameConstants.OBJ_DOT_MOTO_RIFFLE_FISTPERSON, dot.transform, 0, 1.5f, -0.5f);
			riffle.transform.localScale = Vector3.zero;
			riffle.AddComponent<RiffleFirstPersonCannon>();
			// The first-person camera's place, at the rifle on the hero (not turning with the rifle's aim).
			Obj("riffleCalce", dot.transform, 0, 1.5f, -0.5f);
			// A marker 25 behind the hero along z, as a child of the hero.
			Obj(GameConstants.OBJ_MARKER_BYTEN_ENEMY, dot.transform, 0, 2, -25);

			// The camera, the stage and the track.
			GameObject camera = Obj("Main Camera", r, 0, 4, 7, "MainCamera");
			// The game camera is a child of [GAME], at (0, 4, 7).
			camera.AddComponent<Camera>();
			CameraController cameraController = camera.AddComponent<CameraController>();
			// The camera's target is the point found by name, created with the hero above.
			cameraController.target = GameObject.Find("dotCameraPoint").transform;
			cameraController.distance = -700;
			// The camera circles the sleeping dot at the title; IntroController switches the follow on at the start.
			cameraController.activateCameraFollow = false;
			// The stage object sits at StageZ, and only it goes into the engine's stages below.
			GameObject stageObj = Obj("stage1", r, 0, 0, StageZ);
			Stage1 stage = stageObj.AddComponent<Stage1>();
			stage.floor = new GameObject[2];
			stage.wallLeft = new GameObject[2];
			stage.wallRight = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				// There are two segments, at z = 0 and z = -200, each 200 long. The 12-wide floors
				// span x from -6 to 6, so the 1-wide walls at x = ±5.5 cover 5 to 6 on each side.
				// Left is positive x.
				float z = -200 * i;
				stage.floor[i] = Box(Obj("floor" + i, r, 0, -0.5f, z, GameConstants.FLOOR_TAG), 12, 1, 200);
				stage.floor[i].AddComponent<floorController>();
				stage.wallLeft[i] = Box(Obj("wallLeft" + i, r, 5.5f, 3, z, GameConstants.WALL_LEFT_TAG), 1, 10, 200);
				stage.wallRight[i] = Box(Obj("wallRight" + i, r, -5.5f, 3, z, GameConstants.WALL_RIGHT_TAG), 1, 10, 200);
			}
			// A wide 20×20×1 box tagged MARKER, at z = 99.5.
			Box(Obj("marker", r, 0, -0.5f, 99.5f, "MARKER"), 20, 20, 1);
			Obj(GameConstants.OBJ_STAGE_TOP, r, 0, 12, -100);
			Obj(GameConstants.OBJ_CUBESTART, r, 0, 2, -5);
			// The barrier stands at z = -3, between the start cube at -5 and the hero at 0.
			GameObject barrier = Obj(GameConstants.OBJ_BARRIER, r, 0, 2, -3);
			barrierController barrierScript = barrier.AddComponent<barrierController>();
			barrierScript.material = Mat("barrier");
			barrierScript.texture = new Texture("grid");

			// The engine, after the intro and the tap controller, whose Start it relies on in section 2.
			Obj(GameConstants.OBJ_INTRO, r).AddComponent<IntroController>();
			// Interface looks up tapUI by name to wire its buttons, so it must be created before
			// Interface is called.
			Obj("tapUI", r).AddComponent<TapController>();
			// FrameRateController and EngineController share the object that Player.Status looks
			// up to decide whether a game is loaded.
			GameObject engineObj = Obj(GameConstants.OBJ_ENGINE, r);
			engineObj.AddComponent<FrameRateController>();
			EngineController engine = engineObj.AddComponent<EngineController>();
			engine.stages = new[] { stageObj };
			engine.gameSection = section;
			// Only section 1 turns the tutorial on; section 2 starts the engine at level 11.
			engine.activateTutorial = section == 1;
			if (section == 2) engine.level = 11;

			// Templates, bosses and the interface come after the engine. TGame goes on the root
			// last of all.
			Templates(r);
			Bosses(r, section);
			Interface(r);
			root.AddComponent<TGame>();
		}

		// The objects that the stage and the enemies clone; they stay out of the way, each at its own place.
		static void Templates(Transform r)
		{
			// Each template moves x on by 100, so none overlap: obstacle1 is at x = 100 and
			// obstacle8 at 800. The whole run ends with the Q-Borg wall at 2900. All of them sit
			// at y and z of -5000.
			float x = 0;
			GameObject Template(string name, string tag, float sx, float sy, float sz)
			{
				x += 100;
				return Box(Obj(name, r, x, -5000, -5000, tag), sx, sy, sz);
			}
			// Sizes per obstacle, in order: obstacle1 is 2×4, obstacle3 is 6.5×4, and obstacle4 to
			// obstacle8 are 8×2.
			float[] widths = { 2, 3.5f, 6.5f, 8, 8, 8, 8, 8 };
			float[] heights = { 4, 4, 4, 2, 2, 2, 2, 2 };
			for (int i = 0; i < 8; i++)
			{
				Template("obstacle" + (i + 1), GameConstants.OBSTACLE_TAG, widths[i], heights[i], 1).AddComponent<ObstacleController>();
			}
			Template(GameConstants.OBJ_ORB, GameConstants.ORB_TAG, 1, 1, 1).AddComponent<OrbController>();
			Template(GameConstants.OBJ_SHIELD_POWER_UP, GameConstants.SHIELD_TAG, 1, 1, 1).AddComponent<ShieldPowerUpController>();
			Template(GameConstants.OBJ_SPINNER_POWER_UP, GameConstants.TAG_SPINNER_DISC, 1, 1, 1).AddComponent<DiscSpinnerPowerUP>();
			Template(GameConstants.OBJ_CANNON_MOTO_POWER_UP, GameConstants.CANNON_MOTO_POWERUP_TAG, 1, 1, 1).AddComponent<CannonMotoPowerUp>();
			Template(GameConstants.OBJ_SABER_POWER_UP, GameConstants.SABER_TAG, 1, 1, 1).AddComponent<swordPowerUp>();
			GameObject sector = Template(GameConstants.OBJ_SECTOR, GameConstants.SECTOR_TAG, 1.5f, 1.5f, 1.5f);
			Anim(sector);
			sector.AddComponent<SectorController>().material = Mat("sector");
			GameObject byter = Template(GameConstants.OBJ_BYTEN, GameConstants.BYTER_TAG, 1.5f, 1.5f, 1.5f);
			Anim(byter);
			byter.AddComponent<ByterController>().material = Mat("byter");
			GameObject rwbot = Template(GameConstants.OBJ_RWBOT, GameConstants.RWBOT_TAG, 1.5f, 3, 2);
			Anim(rwbot);
			rwbot.AddComponent<RWbot>();
			// The body gets the rwbot's x and the same -5000 y and z. It has no box.
			Obj("rwbotBody", rwbot.transform, rwbot.transform.position.x, -5000, -5000).AddComponent<RWBotCollision>();
			GameObject falchion = Template(GameConstants.OBJ_FALCHION, GameConstants.FALCHION_TAG, 3, 1, 3);
			falchion.AddComponent<FalchionController>().material = Mats("falchion", 3);
			Template(GameConstants.OBJ_LASER_DRONE, GameConstants.OBJ_LASER_DRONE_TAG, 0.2f, 0.2f, 1).AddComponent<LaserEnemy>();
			// Some laser tags are written as plain strings, not constants.
			Template(GameConstants.OBJ_LASER_BYTER, "LASER_BYTER", 0.2f, 0.2f, 1).AddComponent<LaserByter>();
			Template(GameConstants.OBJ_FALCHION_LASER, "LASER_FALCHION", 0.2f, 0.2f, 1).AddComponent<LaserFalchion>();
			Template(GameConstants.OBJ_LASER_RWBIKE, GameConstants.LASER_RWBIKE_TAG, 0.2f, 0.2f, 1).AddComponent<LaserRWBIKE>();
			Template(GameConstants.OBJ_KBORG_LASER, "LASER_KBORG", 0.5f, 0.5f, 0.5f).AddComponent<LaserKborg>();
			Template(GameConstants.OBJ_BULLET_CANNON_MOTO, GameConstants.BULLET_CANNON_TAG, 0.5f, 0.5f, 2).AddComponent<LaserDotMotoCannon>();
			// Explosions share the x counter but get no box. Only the type-1 explosion gets a
			// script.
			foreach (string name in new[] { GameConstants.OBJ_EXPLOSION_TYPE1, GameConstants.OBJ_OBSTACLE_EXPLOSION, GameConstants.OBJ_EXPLOSION_LASER_DRONE, GameConstants.OBJ_EXPLOSION_BARRIER_FALCHION })
			{
				x += 100;
				GameObject explosion = Obj(name, r, x, -5000, -5000);
				if (name == GameConstants.OBJ_EXPLOSION_TYPE1) explosion.AddComponent<Explosion1>();
			}
			x += 100;
			// The score template has a TextMesh and no box, and takes its own step of x.
			GameObject score = Obj(GameConstants.OBJ_DOT_SCORE, r, x, -5000, -5000, GameConstants.DOT_SCORE_TAG);
			score.AddComponent<TextMesh>();
			score.AddComponent<ScorePoint>();
			GameObject wall = Template(GameConstants.OBJ_QBORG_WALL_ATTACK, GameConstants.QBORG_WALL_TAG, 3, 2, 1);
			Anim(wall);
			wall.AddComponent<QBorgWallAttack>();
		}

		// The bosses and the scenery of the late levels.
		static void Bosses(Transform r, int section)
		{
			// Section 2 begins inside the pyramid where section 1 ended.
			GameObject pyramid = Obj(GameConstants.OBJ_BOSS_PYRAMID, r, 0, 0, section == 2 ? 210 : -3000);
			// In section 1 the pyramid is far back at z = -3000; in section 2 it is at z = 210.
			pyramid.AddComponent<PyramidController>();
			// Q-Borg stands at z = -600, the same depth as the tunnel, with a 4×6×3 box. Its boss
			// wall is a child of it.
			GameObject qborg = Box(Obj(GameConstants.OBJ_QBORG, r, 0, 0, -600, GameConstants.TAG_QBORG), 4, 6, 3);
			Anim(qborg);
			QBorgController q = qborg.AddComponent<QBorgController>();
			q.material = Mat("qborg");
			q.textures = Textures("qborgFace", 3);
			GameObject bossWall = Obj("bossWall", qborg.transform, 0, 3, -602);
			bossWall.AddComponent<Renderer>();
			bossWall.AddComponent<BossWallColor>();

			// K-Borg starts at z = 2000. Its cannons, head marker, legs and wheel are given the
			// same z.
			GameObject kborg = Box(Obj(GameConstants.OBJ_KBORG, r, 0, 0, 2000), 4, 6, 4);
			Anim(kborg);
			KBorgController k = kborg.AddComponent<KBorgController>();
			k.materials = Mats("kborg", 1);
			// The shooting target is a separate object at (0, 2, 0) under the root, not a child of
			// the hero.
			k.targetToShoot = Obj("kborgTarget", r, 0, 2, 0).transform;
			Obj(GameConstants.OBJ_CANNON_KBORG_DX, kborg.transform, -1.5f, 3, 2000);
			Obj(GameConstants.OBJ_CANNON_KBORG_SX, kborg.transform, 1.5f, 3, 2000);
			Obj(GameConstants.OBJ_CANNON_MOUNTH, kborg.transform, 0, 4, 2000);
			Obj("markerKBorgHead", kborg.transform, 0, 5, 2000);
			Box(Obj("kborgLegDx", kborg.transform, -1.5f, -1, 2000), 1, 2, 1).AddComponent<KBorgLegDx>().materials = Mats("kborgLegDx", 2);
			Box(Obj("kborgLegSx", kborg.transform, 1.5f, -1, 2000), 1, 2, 1).AddComponent<KBorgLegSx>().materials = Mats("kborgLegSx", 2);
			Box(Obj("kborgWheel", kborg.transform, 0, -1, 2000), 3, 2, 1).AddComponent<KBorgWheel>().materials = Mats("kborgWheel", 1);
			// KBorg jumps onto its first landing only while it is more than 100 behind the hero, in its lane.
			Obj(GameConstants.OBJ_KBORG_LANDING1, r, 0, 2, 150);
			// Its second jump goes up 100 and flies at 0.5 a frame: its landing is up there, ahead of the hero,
			// within reach.
			Obj(GameConstants.OBJ_KBORG_LANDING2, r, 0, 100, -55);

			// The K-Borg tunnel is far away at z = -20000, with a 12×12×200 box.
			Obj(GameConstants.OBJ_TUNNEL, r, 0, 0, -600, GameConstants.TUNNEL_TAG).AddComponent<Tunnel>();
			Box(Obj(GameConstants.OBJ_TUNNEL_KBORG, r, 0, 0, -20000, GameConstants.TUNNEL_KBORG_TAG), 12, 12, 200).AddComponent<TunnelKBorg>();
			// The moto store spans the three lanes: after a crash it comes back behind the dot in any lane.
			Box(Obj(GameConstants.OBJ_MOTOSTORE, r, 0, section == 2 ? 2 : -1000, -200, GameConstants.DOT_MOTOSTORE_TAG), 8, 4, 4).AddComponent<MotoStoreController>();
			Obj(GameConstants.OBJ_TOWER_SFONDO, r, 0, -50, -2000).AddComponent<TowerBackground>();
			Obj(GameConstants.OBJ_RCITY, r, 0, 0, -2500).AddComponent<RCity>();
			// The scenario sits off to the side, at x = 30.
			Obj("scenarioL6", r, 30, 0, -400, GameConstants.SCENARIO_L6).AddComponent<Scenario>();
			if (section == 2)
			{
				// Three falchion barriers are placed at z = -1500, -3000 and -4500. They share one
				// name, so a lookup by that name returns just one of them.
				for (int i = 1; i <= 3; i++)
				{
					Box(Obj(GameConstants.OBJ_BARRIER_FALCHION, r, 0, 2, -1500 * i, GameConstants.TAG_BARRIER_FALCHION), 8, 4, 1).AddComponent<BarrierFalchion>();
				}
			}
			// The help arrow starts at zero scale. Its left panel is at x = 2.5 and its right
			// panel at -2.5, matching the walls' sides.
			GameObject help = Obj(GameConstants.OBJ_HELP_MOVE_ARROW, r, 0, 0, -10);
			help.transform.localScale = Vector3.zero;
			Obj(GameConstants.OBJ_PANEL_HELP_LEFT, help.transform, 2.5f, 0, -10);
			Obj(GameConstants.OBJ_PANEL_HELP_CENTER, help.transform, 0, 0, -10);
			Obj(GameConstants.OBJ_PANEL_HELP_RIGHT, help.transform, -2.5f, 0, -10);
			// The tutorial text sits high above the stage, at y = 1000.
			GameObject tutorial = Obj("txtTutorial", r, 0, 1000, 0);
			tutorial.AddComponent<TextMesh>();
			tutorial.AddComponent<TutorialObject>();
		}

		// The screen: texts, bars, counters, panels and buttons wired to the tap controller and the ads.
		static void Interface(Transform r)
		{
			// The tap controller must exist by now, because Game creates tapUI before calling
			// Interface.
			TapController tap = GameObject.Find("tapUI").GetComponent<TapController>();
			Transform c = UI("Canvas", r, typeof(RectTransform)).transform;
			Label(GameConstants.TXT_TITLE, c, "RUNNER");
			Label(GameConstants.TXT_RECORD, c, "Record: 0");
			Label(GameConstants.TXT_VERSION, c, "");
			Label(GameConstants.TXT_ENERGY_LABEL, c, "Energy");
			// Player.Status prints this label's text after the level.
			Label(GameConstants.OBJ_FULL_SCORE, c, "Score 0").gameObject.AddComponent<TFullScore>();
			// "Game Over", retry and title show only at a game over (and the title button at the end of the credits).
			Label(GameConstants.OBJ_TXTGAMEOVER, c, "Game Over").gameObject.AddComponent<TGameOver>().isFade = true;
			// The level label starts empty, and Status prints it in quotes.
			Label(GameConstants.TXT_LEVEL, c, "").gameObject.AddComponent<TLevel>();
			// Status reads this image's fillAmount as the energy value.
			UI(GameConstants.IMG_ENERGY, c, typeof(RectTransform), typeof(Image), typeof(TEnergyBar));
			UI(GameConstants.OBJ_IMG_SHIELD_COUNTER, c, typeof(RectTransform), typeof(Image), typeof(EnergyDisc));
			UI(GameConstants.OBJ_ENERGY_SWORD, c, typeof(RectTransform), typeof(Image), typeof(EnergySword));
			UI(GameConstants.OBJ_SHIELD_ENERGY_COUNTER, c, typeof(RectTransform), typeof(Image), typeof(EnergyShield));
			UI(GameConstants.OBJ_CANNON_ENERGY, c, typeof(RectTransform), typeof(Image), typeof(EnergyRWCannon));
			UI(GameConstants.OBJ_COUNTER_HELP, c, typeof(RectTransform), typeof(Image), typeof(HelpCounterArrowController));
			UI(GameConstants.OBJ_IMG_FLASH, c, typeof(RectTransform), typeof(Image), typeof(TMegaFlash));
			UI("imgLoader", c, typeof(RectTransform), typeof(Image), typeof(CanvasRenderer), typeof(LoaderScreen));

			// The ending image gets eight blank sprites, ending0 to ending7, and a child label
			// that Status's Shown reads.
			GameObject ending = UI(GameConstants.OBJ_IMG_ENDING, c, typeof(RectTransform), typeof(Image));
			Label("txtEnding", ending.transform, "");
			TEnding endingScript = ending.AddComponent<TEnding>();
			endingScript.sprites = new Sprite[8];
			for (int i = 0; i < 8; i++) endingScript.sprites[i] = new Sprite("ending" + i);

			// The tutorial panel and the popup each hold a child label, which Status reports when
			// it is visible.
			GameObject tutorialPanel = UI(GameConstants.OBJ_TUTORIAL_PANEL, c, typeof(RectTransform), typeof(Image));
			Label("txtTutorialPanel", tutorialPanel.transform, "");
			tutorialPanel.AddComponent<Ttutorial>();
			GameObject popup = UI(GameConstants.OBJ_ARCHIVIEMENT_POPUP, c, typeof(RectTransform), typeof(Image));
			Label("txtPopUp", popup.transform, "");
			popup.AddComponent<PopUpArchiviement>();
			GameObject panel = UI(GameConstants.OBJ_PANEL_ARCHIVIEMENT, c, typeof(RectTransform), typeof(Image));
			ArchiviementControl trophies = panel.AddComponent<ArchiviementControl>();
			// The trophy images are sized from numArchiviement, read on the component just added,
			// so there is one image for each trophy that component counts.
			trophies.imgTrophies = new Image[trophies.numArchiviement];
			for (int i = 0; i < trophies.numArchiviement; i++)
			{
				trophies.imgTrophies[i] = UI("imgTrophy" + i, panel.transform, typeof(RectTransform)).AddComponent<Image>();
			}
			// The trophies panel starts at zero scale, so Press reports its buttons hidden.
			panel.transform.localScale = Vector3.zero;
			GameObject pause = UI(GameConstants.OBJ_PAUSE_SCREEN, c, typeof(RectTransform), typeof(Image));
			pause.AddComponent<TPause>();
			// Resume is a child of the pause screen, so whether it is pressable follows the pause
			// screen's scale.
			Button("btnResume", pause.transform, "Resume", "resumeGame", tap.resumeGame);

			Button(GameConstants.BTN_TAP_START_HERE, c, "Tap to start", "startGame", tap.startGame);
			Button(GameConstants.BTN_SKIP_TUTORIAL, c, "Skip tutorial", "skipTutorial", tap.skipTutorial);
			GameObject retry = Button(GameConstants.OBJ_BTNRETRY, c, "Retry", "retryGame", tap.retryGame);
			// The retry label, the child named "Text", gets its own fading script. The title
			// button's label gets one too.
			retry.GetComponentInChildren<Text>().gameObject.AddComponent<TRetry>().isFade = true;
			GameObject title = Button(GameConstants.OBJ_BTN_GO_TO_TITLE, c, "Title", "goToTitle", tap.goToTitle);
			title.GetComponentInChildren<Text>().gameObject.AddComponent<TgoTitle>().isFade = true;
			// The video-reward button starts at zero scale, so Press reports it hidden.
			Button(GameConstants.BTN_VIDEOREWARD, c, "Watch a video for new lives", "showVideoReward", tap.showVideoReward).transform.localScale = Vector3.zero;
			Button("btnPause", c, "Pause", "showPause", tap.showPause);
			Button("btnQualityLow", c, "Low", "setQualityLow", tap.setQualityLow);
			Button("btnQualityMedium", c, "Medium", "setQualityMedium", tap.setQualityMedium);
			Button("btnQualityHight", c, "High", "setQualityHight", tap.setQualityHight);
			Button("btnExit", c, "Exit", "exitGame", tap.exitGame);
			Button("btnArchiviement", c, "Trophies", "showArchiviementPanel", tap.showArchiviementPanel);
			Button(GameConstants.OBJ_BTN_LOAD_PREVIOUS_LEVELS, c, "Levels", "loadPreviousLevels", tap.loadPreviousLevels);
			// The section buttons are children of this panel and follow its scale. The panel is
			// not scaled here.
			GameObject levels = UI(GameConstants.OBJ_PANEL_PREVIOUS_LEVELS, c, typeof(RectTransform), typeof(Image));
			Button(GameConstants.OBJ_BTN_START_SECTION_2, levels.transform, "Section 2", "startSection2", tap.startSection2);
			Button("btnReplaySession1", levels.transform, "Section 1", "replaySession1", tap.replaySession1);
			// The debug starts ship hidden below the screen.
			Button(GameConstants.OBJ_BTN_START_FROM_BOSS, c, "Boss", "startGameFromBoss", tap.startGameFromBoss);
			// The Boss 2 and Level 17 buttons are only moved to y = -1000, not scaled. Press
			// checks scale alone, so it still presses them.
			Button(GameConstants.OBJ_BTN_START_FROM_LEVEL7, c, "Level 7", "startGameFromLvl7", tap.startGameFromLvl7);
			Button("btnStartBoss2", c, "Boss 2", "startGameFromBoss2", tap.startGameFromBoss2).transform.position = new Vector3(0, -1000, 0);
			Button("btnStartLevel17", c, "Level 17", "startGameFromLevel17", tap.startGameFromLevel17).transform.position = new Vector3(0, -1000, 0);
			// The banner buttons call the ads object created earlier in Game, not the tap
			// controller.
			GBannerAds banner = GameObject.Find(GameConstants.OBJ_GOOGLE_REWARD_ADS).GetComponent<GBannerAds>();
			Button("btnShowBanner", c, "Show ads", "showAdsBanner", banner.showAdsBanner);
			Button("btnHideBanner", c, "Hide ads", "hideAdsBanner", banner.hideAdsBanner);
		}
	}
}
