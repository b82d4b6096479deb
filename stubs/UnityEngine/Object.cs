/*
 * Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
 * MonoBehaviour. A destroyed object compares equal to null; a GameObject made while the player
 * builds an asset (a prefab or an inspector template) stays outside the scene until Instantiate
 * copies it in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = string.Empty;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Compares references only, so a destroyed object is not Equals(null) here, unlike Unity,
		/// whose Equals treats a destroyed object as null the same way == does.
		/// </summary>
		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object anObject)
		{
			Destroy(anObject, 0f);
		}

		public static void Destroy(Object anObject, float aDelay)
		{
			if (!ReferenceEquals(anObject, null))
			{
				Engine.destroys.Add(new KeyValuePair<Object, float>(anObject, Time.time + aDelay));
			}
		}

		public static Object Instantiate(Object anOriginal)
		{
			// A null original throws NullReferenceException from Copy here; Unity throws an
			// ArgumentException instead.
			return anOriginal.Copy();
		}

		public static T Instantiate<T>(T anOriginal) where T : Object
		{
			return (T)anOriginal.Copy();
		}

		internal virtual Object Copy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.name = name + "(Clone)";
			return copy;
		}

		internal virtual void Remove()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject()
		{
			name = "New Game Object";
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			inScene = !Engine.buildingAsset;
			if (inScene)
			{
				Engine.objects.Add(this);
			}
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool aValue)
		{
			bool was = activeInHierarchy;
			activeSelf = aValue;
			Engine.Changed(this, was);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (inScene && activeInHierarchy && !Engine.loading)
			{
				Engine.Wake(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
				{
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Matches the whole name only; unlike Unity, a name containing '/' is not read as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string aName)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == aName && !go.destroyed && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		internal override Object Copy()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(null, map);
			copy.name = name + "(Clone)";
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value))
						{
							f.SetValue(o, map[value]);
						}
					}
				}
			}
			Engine.Changed(copy, false);
			return copy;
		}

		GameObject CopyTree(Transform aParent, Dictionary<Object, Object> aMap)
		{
			GameObject copy = (GameObject)MemberwiseClone();
			copy.inScene = true;
			copy.components = new List<Component>();
			Engine.objects.Add(copy);
			aMap[this] = copy;
			foreach (Component c in components)
			{
				Component cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
				aMap[c] = cc;
			}
			copy.transform = (Transform)aMap[transform];
			copy.transform.parentTransform = aParent;
			copy.transform.children = new List<Transform>();
			if (aParent != null)
			{
				aParent.children.Add(copy.transform);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.CopyTree(copy.transform, aMap);
			}
			return copy;
		}

		internal override void Remove()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Remove();
			}
			if (activeInHierarchy)
			{
				Engine.Propagate(this, false);
			}
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			transform.Detach();
			Engine.objects.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		internal virtual Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = false;
			return copy;
		}

		internal override void Remove()
		{
			if (this is Behaviour && ((Behaviour)this).live)
			{
				((Behaviour)this).live = false;
				Engine.Send(this, "OnDisable");
			}
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool live;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				if (value && awoken && gameObject.activeInHierarchy)
				{
					Engine.Wake(this);
				}
				else if (live)
				{
					live = false;
					Engine.Send(this, "OnDisable");
				}
			}
		}

		internal override Component Clone()
		{
			Behaviour copy = (Behaviour)base.Clone();
			copy.live = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string aMethod, float aDelay)
		{
			Coroutine c = new Coroutine(this, Call(aMethod), Time.time + aDelay);
			c.invoke = true;
			Engine.routines.Add(c);
		}

		IEnumerator Call(string aMethod)
		{
			Engine.Send(this, aMethod);
			yield break;
		}

		public Coroutine StartCoroutine(IEnumerator aRoutine)
		{
			Coroutine c = new Coroutine(this, aRoutine, 0f);
			Engine.routines.Add(c);
			c.Step();
			return c;
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float due;
		internal bool done;
		internal bool invoke;

		internal Coroutine(MonoBehaviour anOwner, IEnumerator aRoutine, float aDue)
		{
			owner = anOwner;
			routine = aRoutine;
			due = aDue;
		}

		internal void Step()
		{
			if (!Engine.Run(owner, "coroutine", () => done = !routine.MoveNext()))
			{
				done = true;
			}
			// Only WaitForSeconds delays the next step; any other yielded value, a nested
			// Coroutine or WaitForEndOfFrame included, resumes after zero seconds here, while
			// Unity waits for that routine to finish or for the frame's end.
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			due = Time.time + (wait != null ? wait.seconds : 0f);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float aSeconds)
		{
			seconds = aSeconds;
		}
	}
}
