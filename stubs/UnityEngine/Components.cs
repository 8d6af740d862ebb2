// Stand-in for the Unity engine (not the engine itself): the components the game's scripts use. Nothing is
// drawn or heard; colliders are boxes, clips and sounds only keep time.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class BoxCollider : Collider
	{
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly HashSet<string> keywords = new HashSet<string>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;

		public Material(string name) { this.name = name; }

		public void SetColor(string property, Color color) => colors[property] = color;
		public Color GetColor(string property) => colors.TryGetValue(property, out Color c) ? c : Color.white;
		public void EnableKeyword(string keyword) => keywords.Add(keyword);
		public void DisableKeyword(string keyword) => keywords.Remove(keyword);
		public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material("default");
	}

	public class TrailRenderer : Renderer
	{
	}

	// The glow Unity adds to an object; scripts reach it as GetComponent("Halo").
	public class Halo : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1;
		public void SetAlpha(float a) => alpha = a;
		public float GetAlpha() => alpha;
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		internal float played = -1;

		public bool isPlaying => played >= 0;

		public void Play() => played = 0;

		public void Stop() => played = -1;

		// Called by the frame loop: a clip ends once its length has passed at the source's pitch.
		internal void Advance(float dt)
		{
			if (played < 0) return;
			played += dt * System.Math.Abs(pitch);
			if (clip == null || played >= clip.length) played = -1;
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float length = 1;
		public float time;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.TryGetValue(clip, out AnimationState s))
				{
					s = new AnimationState { name = clip };
					states[clip] = s;
				}
				return s;
			}
		}

		// As Unity's default play mode: the other clips stop; a clip already playing goes on where it is.
		public bool Play(string clip)
		{
			AnimationState s = this[clip];
			foreach (AnimationState other in states.Values)
			{
				if (other != s) other.playing = false;
			}
			if (!s.playing)
			{
				s.playing = true;
				s.time = 0;
			}
			return true;
		}

		public bool IsPlaying(string clip) => states.TryGetValue(clip, out AnimationState s) && s.playing;

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += dt * System.Math.Abs(s.speed);
				if (s.time >= s.length) s.playing = false;
			}
		}

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (var kv in states) copy.states[kv.Key] = new AnimationState { name = kv.Value.name, speed = kv.Value.speed, length = kv.Value.length };
			return copy;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float farClipPlane = 1000;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		// A perspective camera: the screen point at depth z in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfHeight = p.z * System.MathF.Tan(fieldOfView * System.MathF.PI / 360f);
			float aspect = (float)Screen.width / Screen.height;
			float dx = (p.x / Screen.width - 0.5f) * 2 * halfHeight * aspect;
			float dy = (p.y / Screen.height - 0.5f) * 2 * halfHeight;
			Quaternion r = transform.rotation;
			return transform.position + r * new Vector3(dx, dy, p.z);
		}
	}
}
