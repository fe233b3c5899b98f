// Stand-in for the Unity engine's player loop, the host's side of UnityEngine.cs: the scenes a host
// registered, the objects of the loaded scene, and one call a frame that runs the scripts on them.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new();
		public static readonly List<GameObject> objects = new();
		public static float step = 1f / 60f;
		internal static string pendingScene;
		internal static readonly List<GameObject> doomed = new();
		static readonly List<(float due, MonoBehaviour owner, Action run)> timers = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();
		static string lastLine;

		// Drops the scene's objects and builds the scene registered under that name.
		public static void Load(string sceneName)
		{
			objects.Clear();
			doomed.Clear();
			timers.Clear();
			touching.Clear();
			pendingScene = null;
			lastLine = null;
			scenes[sceneName]();
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = Live<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours) Call(b, "Update");
			// A coroutine that yields anything but WaitForSeconds is queued with no delay, so it
			// is already due here and resumes in the same frame, unlike Unity, which resumes it on
			// the next.
			var due = timers.FindAll(t => t.due <= Time.time);
			timers.RemoveAll(due.Contains);
			foreach (var t in due)
				if (t.owner == null || objects.Contains(t.owner.gameObject)) t.run();
			foreach (var b in behaviours) Call(b, "LateUpdate");
			foreach (var body in Live<Rigidbody2D>())
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
			var colliders = Live<Collider2D>().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
			// Each newly overlapping pair of Collider2Ds gets OnTriggerEnter2D once, on both
			// sides. No trigger flag or Rigidbody2D is needed, unlike Unity, and no Stay or Exit
			// call follows.
			foreach (var (a, b) in now.Except(touching))
			{
				Trigger(a, b);
				Trigger(b, a);
			}
			touching = now;
			foreach (var o in doomed) objects.Remove(o);
			doomed.Clear();
			if (pendingScene != null) Load(pendingScene);
		}

		// Writes a line on the console, as the device's log would.
		public static void Write(string line)
		{
			Console.WriteLine(line);
			lastLine = line;
		}

		internal static void Print(string line)
		{
			if (line != lastLine) Write(line);
		}

		internal static IEnumerable<T> Live<T>() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => c is not Behaviour b || b.enabled);

		internal static void Later(float delay, MonoBehaviour owner, Action run) => timers.Add((Time.time + delay, owner, run));

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) Later((routine.Current as WaitForSeconds)?.seconds ?? 0f, owner, () => Step(owner, routine));
		}

		internal static void Call(MonoBehaviour behaviour, string method, params object[] args)
		{
			var key = (behaviour.GetType(), method);
			if (!methods.TryGetValue(key, out var info))
				methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Trigger(Collider2D self, Collider2D other)
		{
			foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter2D", other);
		}
	}
}
