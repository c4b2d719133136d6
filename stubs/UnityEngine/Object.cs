// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts use, with Unity's own behaviour
// where they rely on it (a destroyed object equals null, Instantiate copies a prefab and points its
// inner references at the copy, Transform.Find makes the scene's unwritten nodes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		[NonSerialized] internal bool destroyed;

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.destroyQueue.Add(obj); }

		public static Object Instantiate(Object original) { return Engine.Copy(original); }

		/// <summary>A live component of the type on an active object, or null.</summary>
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		/// <summary>The live components of the type on active objects, oldest first.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal bool prefab;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>An object's components wake when it is first active in the hierarchy, as when a scene loads.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy) Engine.Wake(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (activeInHierarchy) Engine.Wake(this);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>A stand-in widget (an engine or NGUI type) that the unwritten scene would hold is added when missing.</summary>
		public Component GetComponent(Type type)
		{
			var c = components.FirstOrDefault(x => !x.destroyed && type.IsInstanceOfType(x));
			if (c == null && !type.IsAbstract && type.Assembly == typeof(Object).Assembly && (type.Namespace == null || type.Namespace == "UnityEngine"))
				c = AddComponent(type);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		/// <summary>Calls the method of that name on every behaviour of the object that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value == null ? null : new[] { value });
		}

		/// <summary>The active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awake, started;

		/// <summary>Runs the routine up to its first yield now, then once a frame (yields null, WaitForSeconds or WWW).</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			if (Engine.Step(r)) Engine.routines.Add(r);
			return new Coroutine();
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}

	public class Transform : Component
	{
		[NonSerialized] Transform mParent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 position;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Link(value);
				if (gameObject.activeInHierarchy) Engine.Wake(gameObject);
			}
		}

		internal void Link(Transform value)
		{
			if (mParent != null) mParent.children.Remove(this);
			mParent = value;
			if (value != null) value.children.Add(this);
		}

		public int childCount { get { return children.Count(c => !c.destroyed); } }
		public Transform GetChild(int index) { return children.Where(c => !c.destroyed).ElementAt(index); }

		/// <summary>
		/// The child of that name. The scene is not written, so a missing node is made on first use,
		/// standing in for the one the scene would hold.
		/// </summary>
		public Transform Find(string n)
		{
			var child = children.FirstOrDefault(c => !c.destroyed && c.gameObject.name == n);
			if (child != null) return child;
			var go = new GameObject(n);
			go.transform.parent = this;
			return go.transform;
		}
	}
}
