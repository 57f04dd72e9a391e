// Stands in for the Unity engine: the host's side, which Unity itself would be. It registers and
// loads scenes, keeps prefabs out of the scene, runs frames with the touches given, and prints a log
// line, with the game time, for each change a player would see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal double due;
		}

		/// <summary>Game time in seconds: each frame adds Time.deltaTime.</summary>
		public static double time;
		public static object scene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<GameObject> prefabs = new List<GameObject>();
		static readonly Dictionary<object, Action> builders = new Dictionary<object, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static object next;
		static bool quiet;

		/// <summary>Registers the builder of a scene under its build index (an int) or its name (a string).</summary>
		public static void Register(object key, Action build) => builders[key] = build;

		public static GameObject Prefab(GameObject go)
		{
			Drop(go, false);
			prefabs.Add(go);
			return go;
		}

		public static void Load(object key)
		{
			foreach (var go in objects.Concat(prefabs).ToList()) Drop(go, true);
			prefabs.Clear();
			routines.Clear();
			doomed.Clear();
			scene = key;
			quiet = true;
			builders[key]();
			quiet = false;
			Log("scene " + Named(key) + " loaded");
		}

		internal static void Ask(object key)
		{
			if (builders.ContainsKey(key)) next = key;
			else Log("error: no scene " + Named(key));
		}

		/// <summary>A scene's name in quotes, its build index without.</summary>
		static string Named(object key) => key is string ? $"\"{key}\"" : key.ToString();

		/// <summary>Runs one frame: Start, Update, coroutines, due Destroys, then a level asked for.</summary>
		public static void Frame(params Touch[] touches)
		{
			Input.touches = touches;
			var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => s && s.enabled && !s.started))
			{
				s.started = true;
				Safe(() => { if (Call(s, "Start") is IEnumerator e) s.StartCoroutine(e); });
			}
			foreach (var s in scripts.Where(s => s && s.enabled && s.started && s.gameObject.activeInHierarchy))
				Safe(() => Call(s, "Update"));
			foreach (var r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.due <= time + 1e-6) Step(r);
			}
			foreach (var d in doomed.ToList().Where(d => d.due <= time + 1e-6))
			{
				doomed.Remove(d);
				if (!d.obj) continue;
				if (d.obj is GameObject g)
				{
					g.transform.parent?.children.Remove(g.transform);
					Drop(g, true);
					Log(g.name + " destroyed");
				}
				if (d.obj is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			time += Time.deltaTime;
			if (next == null) return;
			var key = next;
			next = null;
			Load(key);
		}

		static object Call(MonoBehaviour s, string method) =>
			s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(s, null);

		internal static void Step(Routine r)
		{
			Safe(() =>
			{
				if (!r.steps.MoveNext())
				{
					routines.Remove(r);
					return;
				}
				r.due = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
				if (!routines.Contains(r)) routines.Add(r);
			});
		}

		static void Drop(GameObject go, bool destroy)
		{
			objects.Remove(go);
			if (destroy)
			{
				go.destroyed = true;
				foreach (var c in go.components) c.destroyed = true;
			}
			foreach (var t in go.transform.children) Drop(t.gameObject, destroy);
		}

		/// <summary>As in Unity, a script's error is logged and the frame goes on.</summary>
		internal static void Safe(Action act)
		{
			try { act(); }
			catch (Exception e) { Log("error: " + ((e as TargetInvocationException)?.InnerException ?? e).Message); }
		}

		internal static void Log(string line)
		{
			if (!quiet) Console.WriteLine($"{time,7:0.00} {line}");
		}
	}
}
