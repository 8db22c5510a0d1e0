// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour: only the members the game's scripts call, plus what the frame step (Engine.cs)
// needs to play a scene.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>
		/// This sets only this object's own flag and calls no OnEnable or OnDisable. In Unity,
		/// deactivating a parent also deactivates its children, so Find and the frame step skip
		/// them. Here a child keeps running and can still be found.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		/// <summary>
		/// Unlike Unity, where AddComponent calls the new component's Awake at once on an active
		/// object, this stub calls no Awake; only Engine.Step calls Start later.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public GUITexture guiTexture { get { return GetComponent(typeof(GUITexture)) as GUITexture; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }

		public static GameObject Find(string name) { return all.Find(o => o.active && o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	/// <summary>Enumerating a transform gives its direct children in the order they were added.</summary>
	public class Transform : Component, IEnumerable
	{
		private Transform _parent;
		private List<Transform> _children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private class Routine { public IEnumerator body; public WWW wait; public int frame; public string name; }

		private List<Routine> _routines = new List<Routine>();
		internal bool started;

		/// <summary>Runs the routine to its first yield at once, then a step a frame; a yielded
		/// WWW holds it until the download is done.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			StartCoroutine(routine, null);
		}

		/// <summary>Starts this behaviour's coroutine method of that name; StopCoroutine stops it by the name.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName).Invoke(this, new[] { value }), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			_routines.RemoveAll(r => r.name == methodName);
		}

		private void StartCoroutine(IEnumerator routine, string name)
		{
			Routine r = new Routine { body = routine, name = name };
			_routines.Add(r);
			Advance(r);
		}

		internal void StepCoroutines()
		{
			foreach (Routine r in _routines.ToArray())
				if (r.frame < Engine.frame && (r.wait == null || r.wait.isDone))
					Advance(r);
		}

		private void Advance(Routine r)
		{
			r.frame = Engine.frame;
			bool more = false;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); }
			if (more) r.wait = r.body.Current as WWW;
			else _routines.Remove(r);
		}
	}
}
