// Stands in for the Unity engine: objects, components and the scene hierarchy, written from what
// src/ calls. No rendering; positions add up along parents, rotation and scale are each object's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>Copies a GameObject with its children and components; fields that point inside the copied hierarchy point at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject is accepted: any other Object throws InvalidCastException here,
			// while Unity also clones a component's whole object.
			var copy = Copy((GameObject)original, null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
						if (!(v is Object[] a)) continue;
						var b = (Object[])a.Clone();
						for (int i = 0; i < b.Length; i++)
							if (b[i] != null && map.TryGetValue(b[i], out var n)) b[i] = n;
						f.SetValue(c, b);
					}
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Log(copy.name + " instantiated");
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var k = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = k;
			map[g.transform] = k.transform;
			k.transform.parent = parent;
			k.transform.local = g.transform.local;
			k.transform.rotation = g.transform.rotation;
			k.transform.localScale = g.transform.localScale;
			foreach (var c in g.components)
			{
				var n = (Component)c.MemberwiseClone();
				if (n is MonoBehaviour b) b.started = false;
				map[c] = n;
				k.components.Add(n);
			}
			foreach (var t in g.transform.children) Copy(t.gameObject, k.transform, map);
			return k;
		}

		public static void Destroy(Object obj, float t = 0) => Host.doomed.Add((obj, Host.time + t));
	}

	public class GameObject : Object
	{
		public Transform transform;
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Here the flag only flips and logs; Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active != value) Host.Log(name + (value ? " shown" : " hidden"));
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs here, unlike Unity, which calls them as a component is
			// added to an active object; in this stub, Start waits for the next Host.Frame.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		/// <summary>Calls the named method on every script of this object, then of each parent; one with no parameter is called without the value.</summary>
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			for (var t = transform; t != null; t = t.parent)
				foreach (var s in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					var m = s.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m != null) Host.Safe(() => m.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { value }));
				}
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				// Only logs the change; Unity would also call OnEnable or OnDisable.
				if (on != value) Host.Log(name + "." + GetType().Name + (value ? " enabled" : " disabled"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the coroutine at once up to its first yield; the host's frames carry it on.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, steps = routine });
		public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public class Transform : Component
	{
		internal Vector3 local;
		internal Transform up;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => up != null ? up.position + local : local;
			set => local = up != null ? value - up.position : value;
		}

		public Transform parent
		{
			get => up;
			set
			{
				var p = position;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
	}
}
