// Stand-in for the Unity engine (not rebuilt): objects, components, their lifecycle, and the host calls that run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null and is false as a condition.
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// The GameObject goes at once, with its children; each of their components gets OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj) return;
			foreach (var go in ((GameObject)obj).Tree())
			{
				go.destroyed = true;
				GameObject.all.Remove(go);
				foreach (var component in go.components)
				{
					component.destroyed = true;
					component.Send("OnDestroy");
				}
			}
		}

		/// <summary>
		/// Copies a GameObject with its children and components. References to objects inside the original point at
		/// their copies, the children move by the root's offset, and the copy is returned active, awake and enabled.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copies = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			foreach (var go in source.Tree())
			{
				var copy = (GameObject)go.MemberwiseClone();
				copy.components = go.components.Select(c => {
					var k = (Component)c.MemberwiseClone();
					k.awoken = k.started = false;
					copies[c] = k;
					return k;
				}).ToList();
				copies[go] = copy;
				made.Add(copy);
				GameObject.all.Add(copy);
			}
			foreach (var copy in copies.Values) Relink(copy, copies);
			var offset = position - source.transform.position;
			foreach (var copy in made) copy.transform.position += offset;
			var root = made[0];
			root.transform.parent = null;
			root.transform.rotation = rotation;
			root.activeSelf = false;
			root.SetActive(true);
			return root;
		}

		static void Relink(object copy, Dictionary<Object, Object> copies)
		{
			for (var type = copy.GetType(); type != null; type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = field.GetValue(copy);
					Object linked;
					if (value is Object[])
					{
						var array = (Object[])((Object[])value).Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && copies.TryGetValue(array[i], out linked)) array[i] = linked;
						field.SetValue(copy, array);
					}
					else if (value is Object && copies.TryGetValue((Object)value, out linked))
						field.SetValue(copy, linked);
				}
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; }
		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy) component.Enable();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (var go in Tree())
				if (go.activeInHierarchy)
					foreach (var component in go.components.ToList()) component.Enable();
		}

		/// <summary>
		/// Calls the named method, whatever its access, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var component in components.ToList()) component.Send(methodName);
		}

		internal List<GameObject> Tree()
		{
			var tree = new List<GameObject> { this };
			foreach (var go in all.ToList())
				if (go.transform.parent == transform) tree.AddRange(go.Tree());
			return tree;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			Send("OnEnable");
		}

		internal void Send(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine to its end at once. As in the engine, an exception ends the routine and is only logged.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			try
			{
				while (routine.MoveNext()) { }
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	/// <summary>
	/// The host's calls: what the engine's player loop and scene unloading do.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// One frame of the given seconds: Start once on each new component, then Update on each live, active one.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			var live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (var behaviour in live)
				if (behaviour && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			foreach (var behaviour in live)
				if (behaviour && behaviour.gameObject.activeInHierarchy) behaviour.Send("Update");
		}

		public static void Unload()
		{
			foreach (var go in GameObject.all.ToList()) Object.Destroy(go);
		}
	}
}
