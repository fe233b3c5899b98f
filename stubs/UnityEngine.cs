// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members that the
// game's scripts call, doing their work in plain C#. It draws nothing and plays no sound; physics is
// boxes that overlap. Engine.cs holds the host's side: the scenes, the objects and the frame loop.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// Copies only this object's own components, as one shallow copy each, and no child
			// objects, unlike Unity, which copies the whole hierarchy.
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) behaviour.started = false;
				copy.components.Add(clone);
			}
			return copy as T;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			// Takes only a GameObject, so passing a component fails the cast and throws, where
			// Unity would remove just that component.
			if (t > 0f) Engine.Later(t, null, () => Engine.doomed.Add((GameObject)obj));
			else Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag; no OnEnable or OnDisable is called, as Unity would call them.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Adds the parent's position only, ignoring its rotation and scale, both of which
			// Unity applies.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Engine.Later(time, this, () => Engine.Call(this, methodName));

		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		public static void print(object message) => Engine.Print(message.ToString());
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0);
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		internal static float time;
	}

	public static class Input
	{
		// Set by the host: whether the screen is held, and where (screen pixels, from the bottom left).
		public static bool held;
		public static Vector3 mousePosition;

		public static bool GetMouseButton(int button) => button == 0 && held;
	}

	public static class Random
	{
		static System.Random generator = new();

		public static void InitState(int seed) => generator = new System.Random(seed);
		public static int Range(int min, int max) => generator.Next(min, max);
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
		public static float value => (float)generator.NextDouble();
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		// The file that keeps the values between runs; the host or a test may point it elsewhere.
		public static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EndlessRunner", "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new();

		public static int GetInt(string key) => Values.GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			if (Values.TryGetValue(key, out var old) && old == value) return;
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// Rewrites the whole file on every changed value, where Unity writes prefs to disk on
			// Save or on quit.
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			values = new();
			if (File.Exists(file)) File.Delete(file);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>
		/// A fixed pixel size, where Unity reports the size of the screen.
		/// </summary>
		public int pixelWidth = 960, pixelHeight = 540;

		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		float PixelsPerUnit => pixelHeight / (2 * orthographicSize);

		/// <summary>
		/// Treats every camera as orthographic, looking along +z, whatever its projection; a Unity
		/// camera set to perspective would give rays that spread out.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3((pos.x - pixelWidth / 2f) / PixelsPerUnit, (pos.y - pixelHeight / 2f) / PixelsPerUnit, 0), new Vector3(0, 0, 1));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			return new Vector3(d.x * PixelsPerUnit + pixelWidth / 2f, d.y * PixelsPerUnit + pixelHeight / 2f, d.z);
		}
	}

	// A 3D box of the given size at its object's position, hit by rays along +z.
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			foreach (var c in Engine.Live<Collider>())
			{
				var d = c.transform.position - ray.origin;
				var distance = Math.Max(0, d.z - c.size.z / 2);
				if (Math.Abs(d.x) <= c.size.x / 2 && Math.Abs(d.y) <= c.size.y / 2 && d.z + c.size.z / 2 >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		public static bool IsTouchingLayers(Collider2D collider, int layerMask = -1) =>
			Engine.Live<Collider2D>().Any(o => o != collider && (layerMask & 1 << o.gameObject.layer) != 0 && o.Overlaps(collider));
	}

	// An axis-aligned box of the given size (times the object's scale) at its object's position.
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position, s = transform.localScale, t = other.transform.localScale;
			return Math.Abs(a.x - b.x) * 2 < size.x * s.x + other.size.x * t.x && Math.Abs(a.y - b.y) * 2 < size.y * s.y + other.size.y * t.y;
		}
	}

	public class BoxCollider2D : Collider2D { }

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	// Moves its object by its velocity each frame: no gravity, no collision response.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public RigidbodyType2D bodyType;
	}

	// Keeps its parameters; plays no clips.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, object> parameters = new();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Engine.Write("sound: " + clip.name);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
	}
}
