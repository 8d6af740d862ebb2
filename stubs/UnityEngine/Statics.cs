// Stand-in for the Unity engine (not the engine itself): time, random numbers, the application, input,
// screen and quality settings, and the log. The host example sets what a device would (touches, screen).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// Fixed per frame: one frame of the target frame rate (30 when none is set, as on phones), scaled by
		// timeScale (0 while the game is paused: game time stands still, the frames go on).
		internal static float unscaledDeltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
		public static float deltaTime => unscaledDeltaTime * timeScale;
		public static float timeScale = 1;
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);

		// Both ends included for floats; the maximum is excluded for ints, as in Unity.
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);

		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string version => "1.0";
		public static bool isQuitting { get; private set; }

		// The save folder: the setting GAME_DATA_PATH, else a folder in the user's local data.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner-game");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) => Host.RequestLoad(name);

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.RequestLoad(name);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			isQuitting = true;
		}

		internal static void Reset() => isQuitting = false;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// The host keeps a finger down or lifts it; the frame loop turns changes into Down and Up.
		public static bool fingerDown;
		static bool wasDown, down, up;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		internal static void BeginFrame()
		{
			down = fingerDown && !wasDown;
			up = !fingerDown && wasDown;
			wasDown = fingerDown;
		}

		internal static void Reset()
		{
			fingerDown = wasDown = down = up = false;
			mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
		static int level = 2;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			Debug.Log("Quality level " + index);
		}

		public static int GetQualityLevel() => level;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
