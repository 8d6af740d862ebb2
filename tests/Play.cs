// Starts the game as the host example does, on the same scene builders, in a fresh save folder.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string SaveFolder;

	// A fresh save folder unless the last one is kept, as for a game started again on the same phone.
	public static void Load(string scene, bool keepSave = false)
	{
		if (!keepSave)
		{
			SaveFolder = Path.Combine(Path.GetTempPath(), "runner-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", SaveFolder);
		}
		Host.Reset();
		// A new start of the app: the ads plug-in's one video object keeps no ad or handler of an earlier start.
		foreach (string field in new[] { "OnAdRewarded", "OnAdFailedToLoad", "loadedUnit" })
			typeof(RewardBasedVideoAd).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RewardBasedVideoAd.Instance, null);
		GameConstants.MAX_SPEED_RUN = -1.2f;
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Host.LoadScene(scene);
	}

	// The title screen, the start button pressed (the tutorial skipped unless asked for), and the run under
	// way past the first level's title.
	public static void Run(bool tutorial = false)
	{
		Load("stage1");
		Host.Step();
		Player.Press("startGame");
		if (!tutorial) Player.Press("skipTutorial");
		Until(() => Engine.inRun && Get<TLevel>(GameConstants.TXT_LEVEL).isFade, 30);
	}

	// A run started at a level, as the debug starts do, staying there however many obstacles pass.
	public static void RunAtLevel(int level)
	{
		Load("stage1");
		Engine.level = level;
		Engine.maxNumberObstacle = 1000;
		Engine.activateTutorial = false;
		Host.Step();
		Player.Press("startGame");
		Player.Press("skipTutorial");
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static EngineController Engine => Get<EngineController>(GameConstants.OBJ_ENGINE);
	public static DotController Dot => Get<DotController>(GameConstants.OBJ_DOT);
	public static float Energy => Get<Image>(GameConstants.IMG_ENERGY).fillAmount;
	public static string Text(string name) => GameObject.Find(name).GetComponentInChildren<Text>().text;
	public static long Score => Get<TFullScore>(GameConstants.OBJ_FULL_SCORE).fullPoint;

	// Whether a sound effect clone is playing that clip.
	public static bool Sounding(AudioClip clip) =>
		Clones(GameConstants.OBJ_SOUNDENGINE).Any(o => o.GetComponent<AudioSource>().isPlaying && o.GetComponent<AudioSource>().clip == clip);

	// Runs until the dot is hit by an obstacle and the game over shows; gives the obstacle.
	public static GameObject Crash()
	{
		GameObject obstacle = Spawn("obstacle1", 10);
		obstacle.GetComponent<ObstacleController>().setID(1);
		Until(() => Engine.showGameOver, 10);
		Host.Step();
		return obstacle;
	}

	public static GameObject[] Clones(string name) => Host.Objects.Where(o => o.name == name + "(Clone)").ToArray();

	// Runs frames until the condition holds, at most the given game time; true if it held.
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 30; i++)
		{
			if (condition()) return true;
			Host.Step();
		}
		return condition();
	}

	// A clone of a scene template, made as the stage makes its clones (ID 1), at a distance in front of the hero.
	public static GameObject Spawn(string template, float ahead, float x = 0)
	{
		Vector3 dot = GameObject.Find(GameConstants.OBJ_DOT).transform.position;
		GameObject clone = UnityEngine.Object.Instantiate(GameObject.Find(template), new Vector3(dot.x + x, 0, dot.z - ahead), Quaternion.Euler(0, 0, 0));
		return clone;
	}
}
