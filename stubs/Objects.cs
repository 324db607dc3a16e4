// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only what the game's scripts and play/ call. There is no
// renderer; the frame loop in Engine.cs drives the scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		// A destroyed object counts as null, as in the engine.
		internal virtual bool IsGone { get { return destroyed; } }

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.IsGone;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// Removed at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.ToDestroy.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject kept = target as GameObject ?? ((Component)target).gameObject;
			kept.KeptOnLoad = true;
		}

		// An active copy of a prefab, with copies of its components, added to the scene.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component component in source.Components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.Components.Add(clone);
			}
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in Engine.Objects)
			{
				if (go.activeInHierarchy && go.GetComponent<T>() != null)
				{
					return go.GetComponent<T>();
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		// The transform comes first.
		internal List<Component> Components = new List<Component>();
		public Transform transform;
		internal bool KeptOnLoad;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Components.Add(transform);
			Engine.Objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		// Live only when it and all its parents are active.
		public bool activeInHierarchy
		{
			get { return active && !IsGone && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}

		// Children of a destroyed object go with it.
		internal override bool IsGone
		{
			get { return destroyed || (!ReferenceEquals(transform.parent, null) && transform.parent.gameObject.IsGone); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Components.Add(component);
			return component;
		}

		// Calls the method on every script of the object, private ones too.
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in Components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(script, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool IsGone { get { return gameObject.IsGone; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken;
		internal bool Started;

		// Calls the method by name after the given seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			Engine.Timers.Add(new Engine.Timer(this, methodName, time));
		}
	}

	// Positions and scales are each object's own; the parent only decides whether it is live.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		Vector3 angles;

		// z in degrees, counter-clockwise, kept within 0 to 360.
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(value.x, value.y, ((value.z % 360) + 360) % 360); }
		}

		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}
}
