// Stand-in for the Unity player loop: one frame runs Start for new behaviours, Update, one
// FixedUpdate step of 0.02 s, coroutines and invokes, then destroys what was destroyed. Frames run
// 50 a second in real time unless a caller asks for them at once. The start and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; }
		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>Game time in seconds: 0.02 a frame.</summary>
		public static float time;
		public static bool quit;
		/// <summary>Exceptions the game's scripts threw; Unity logs them and plays on, and so does this loop.</summary>
		public static List<Exception> errors = new List<Exception>();

		/// <summary>Marks an object as a prefab: out of the scene, its instances active.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			go.active = false;
			return go;
		}

		/// <summary>The key counts as pressed during the next frame.</summary>
		public static void Press(KeyCode key) { keys.Add(key); }

		public static void Run(int frames, bool realtime = false)
		{
			for (int i = 0; i < frames && !quit; i++)
			{
				long start = Environment.TickCount64;
				Frame();
				if (realtime) Thread.Sleep((int)Math.Max(0, 20 - (Environment.TickCount64 - start)));
			}
		}

		public static void Frame()
		{
			foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in Live()) if (b.started) Call(b, "Update");
			foreach (var b in Live()) if (b.started) Call(b, "FixedUpdate");
			time += 0.02f;
			foreach (var r in routines.ToList())
				if (r.owner.destroyed || !Step(r)) routines.Remove(r);
			foreach (var i in invokes.Where(i => i.due <= time).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method);
			}
			keys.Clear();
			foreach (var o in destroyQueue.ToList()) Kill(o);
			destroyQueue.Clear();
		}

		/// <summary>Destroys the whole scene at once and starts a new one.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList()) Kill(o);
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); keys.Clear(); errors.Clear();
			time = 0; quit = false;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.ToList().Where(b => !b.destroyed && b.awake && b.enabled && b.gameObject.activeInHierarchy);
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.awake && !b.destroyed) { b.awake = true; Call(b, "Awake"); }
			foreach (var c in go.transform.children.ToList()) Wake(c.gameObject);
		}

		/// <summary>Calls a message by name (any visibility), as Unity does; a missing method is no error.</summary>
		internal static void Call(MonoBehaviour b, string name, object[] args = null)
		{
			int count = args == null ? 0 : args.Length;
			var key = (b.GetType(), name, count);
			if (!messages.TryGetValue(key, out var m))
			{
				for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
				messages[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Log(e.InnerException); }
		}
		static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Log(Exception e)
		{
			errors.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		/// <summary>Advances a coroutine when what it waits for is over; false once it has ended.</summary>
		internal static bool Step(Routine r)
		{
			if (r.wait is WaitForSeconds && time < r.until) return true;
			if (r.wait is WWW www && !www.isDone) return true;
			try { if (!r.body.MoveNext()) return false; }
			catch (Exception e) { Log(e); return false; }
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds w) r.until = time + w.seconds;
			return true;
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (var c in go.transform.children.ToList()) Kill(c.gameObject);
				foreach (var c in go.components)
				{
					if (c is MonoBehaviour b && b.awake) Call(b, "OnDestroy");
					c.destroyed = true;
				}
				go.destroyed = true;
				go.transform.Link(null);
				objects.Remove(go);
				behaviours.RemoveAll(b => b.gameObject == go);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b) behaviours.Remove(b);
			}
		}

		/// <summary>
		/// Copies an object with its children and components. Each field is copied as Unity
		/// serializes it (the project's public fields, the stand-ins' own state), and a reference to
		/// something inside the original points at its copy.
		/// </summary>
		internal static Object Copy(Object original)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (src.prefab) copy.active = true;
			Wake(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var dst = new GameObject(src.name) { active = src.active };
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.position = src.transform.position;
			foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				dst.Attach(n);
				map[c] = n;
			}
			foreach (var child in src.transform.children.Where(c => !c.destroyed).ToList())
				CopyTree(child.gameObject, map).transform.Link(dst.transform);
			return dst;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (var t = src.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || (!f.IsPublic && t.Assembly != typeof(Object).Assembly)) continue;
					var v = f.GetValue(src);
					if (v is Object o && map.TryGetValue(o, out var m)) v = m;
					f.SetValue(dst, v);
				}
		}
	}
}
