// The player's side of the host example: touches, swipes, button presses and the passing of time, given as
// the commands of README, and the status line printed after each of them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Player
	{
		/// <summary>
		/// Pointer travel of a swipe, from the centre of the screen. On a 800×600 screen, "swipe
		/// left" moves the pointer from (400, 300) to (300, 300).
		/// </summary>
		const float SwipeLength = 100;

		// Runs one command line; false when the player asked to quit.
		public static bool Execute(string line)
		{
			// Only spaces separate words, and empty entries are dropped, so "  wait   2 " gives
			// ["wait", "2"].
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped; they return true so the input
			// loop keeps reading.
			if (w.Length == 0 || w[0].StartsWith("#")) return true;
			switch (w[0])
			{
				// Each command reads its arguments by position, so every argument the command
				// needs must be given.
				case "wait": Host.Run(Number(w[1])); break;
				case "press": Press(w[1]); break;
				case "touch": Touch(w[1]); break;
				case "swipe": Swipe(w[1]); break;
				case "hold": Hold(Number(w[1])); break;
				// The pointer moves without a press; one step lets the scripts read the new
				// position.
				case "aim": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); Host.Step(); break;
				// Nothing to do here: the caller prints the status after every command that does
				// not quit.
				case "status": break;
				case "quit": return false;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
			return true;
		}

		/// <summary>
		/// The invariant culture makes "0.5" parse the same on every machine locale.
		/// </summary>
		static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		// Presses the button wired to the method, if it is on screen (not scaled to nothing).
		public static void Press(string method)
		{
			// The registry is filled by Scenes.Button while a scene is built and is cleared when
			// the next game or loading scene is built. An entry that holds null counts the same as
			// a missing one.
			if (!Scenes.buttons.TryGetValue(method, out Button button) || button == null)
			{
				Console.WriteLine("no button for " + method + " in this scene");
				return;
			}
			// Walks from the button up through every parent. A zero x scale on the button or on
			// any parent, such as a panel, makes it count as hidden. A button that is only moved
			// off screen still gets pressed.
			for (Transform t = button.transform; t != null; t = t.parent)
			{
				if (t.localScale.x == 0)
				{
					Console.WriteLine("the " + method + " button is hidden");
					return;
				}
			}
			// The listeners run at once; one step then lets the scripts' updates see what they
			// changed.
			button.onClick.Invoke();
			Host.Step();
		}

		// Touches the live object of that name nearest to the hero.
		public static void Touch(string name)
		{
			// Distances are measured from the hero. When no hero is present, as on the loading
			// screen, they are measured from the origin.
			GameObject dot = GameObject.Find(GameConstants.OBJ_DOT);
			Vector3 from = dot != null ? dot.transform.position : Vector3.zero;
			// Only exact name matches count. Among equal distances, the first one in Host.Objects
			// wins.
			GameObject target = Host.Objects.Where(o => o.name == name)
				.OrderBy(o => Vector3.Distance(o.transform.position, from)).FirstOrDefault();
			if (target == null)
			{
				Console.WriteLine("nothing named " + name + " to touch");
				return;
			}
			// Down and up are a frame apart, so scripts that check across frames see the touch
			// held for one step.
			Host.Send(target, "OnMouseDown");
			Host.Step();
			Host.Send(target, "OnMouseUp");
		}

		public static void Swipe(string direction)
		{
			// Every swipe starts at the screen centre, whatever the previous pointer position was.
			Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			// An unknown direction gives no movement, so the finger goes down and up at the centre
			// like a tap.
			Vector3 move = direction switch
			{
				"left" => new Vector3(-SwipeLength, 0, 0),
				"right" => new Vector3(SwipeLength, 0, 0),
				"up" => new Vector3(0, SwipeLength, 0),
				"down" => new Vector3(0, -SwipeLength, 0),
				_ => Vector3.zero
			};
			// There are three frames: the finger down at the start, then at the moved position,
			// then lifted there. The scripts can compare the pointer between frames to find the
			// swipe.
			Input.mousePosition = start;
			Input.fingerDown = true;
			Host.Step();
			Input.mousePosition = start + move;
			Host.Step();
			Input.fingerDown = false;
			Host.Step();
			// The pointer goes back to the centre without a step, so the next command starts from
			// there.
			Input.mousePosition = start;
		}

		public static void Hold(float seconds)
		{
			// The finger stays down through every frame of the run; one more step with it lifted
			// lets the release be seen.
			Input.fingerDown = true;
			Host.Run(seconds);
			Input.fingerDown = false;
			Host.Step();
		}

		public static string Status()
		{
			// The header is the scene name and the game time to one decimal.
			string s = $"[{Host.sceneName} t={Time.time.ToString("F1", CultureInfo.InvariantCulture)}]";
			GameObject engineObj = GameObject.Find(GameConstants.OBJ_ENGINE);
			// Without the engine object, as on the loading screen, the status shows only the fade
			// of the loading text, or nothing more when that text is absent.
			if (engineObj == null)
			{
				Text loading = GameObject.Find(GameConstants.TXT_LOADING)?.GetComponent<Text>();
				return s + (loading != null ? $" loading {loading.color.a.ToString("F2", CultureInfo.InvariantCulture)}" : "");
			}
			EngineController engine = engineObj.GetComponent<EngineController>();
			// This expects the hero, the energy image and the engine to exist together, as in the
			// scenes Scenes.Game builds. Only the looked-up texts tolerate a missing object.
			DotController dot = GameObject.Find(GameConstants.OBJ_DOT).GetComponent<DotController>();
			s += $" level {engine.level} \"{TextOf(GameConstants.TXT_LEVEL)}\" | {TextOf(GameConstants.OBJ_FULL_SCORE)}";
			s += $" | energy {GameObject.Find(GameConstants.IMG_ENERGY).GetComponent<Image>().fillAmount.ToString("F2", CultureInfo.InvariantCulture)}";
			s += $" | dot state {dot.animationState} x={dot.transform.position.x.ToString("F1", CultureInfo.InvariantCulture)}";
			s += $" | hit {(engine.isHIT ? "yes" : "no")} | game over {(engine.showGameOver ? "yes" : "no")}";
			s += Shown("popup", GameConstants.OBJ_ARCHIVIEMENT_POPUP);
			s += Shown("tutorial", GameConstants.OBJ_TUTORIAL_PANEL);
			s += Shown("ending", GameConstants.OBJ_IMG_ENDING);
			return s;
		}

		/// <summary>
		/// A missing object or a missing Text gives an empty string instead of failing.
		/// </summary>
		static string TextOf(string name) => GameObject.Find(name)?.GetComponent<Text>()?.text ?? "";

		/// <summary>
		/// Reports a panel only when it exists, its own x scale is not zero, and its first child
		/// text is non-empty and not fully transparent. Line breaks are flattened so the status
		/// stays on one line.
		/// </summary>
		static string Shown(string label, string name)
		{
			GameObject go = GameObject.Find(name);
			Text text = go?.GetComponentInChildren<Text>();
			if (go == null || go.transform.localScale.x == 0 || text == null || text.text == "" || text.color.a == 0) return "";
			return $" | {label} \"{text.text.Replace("\n", " ")}\"";
		}
	}
}
