/*
 * The player's side of the engine stand-in: it loads a scene from a builder, runs frames at a fixed
 * step (Start, Update, coroutines and Invoke, LateUpdate, then the destroys that are due) and sends
 * each script its messages by name, private ones too. An exception in a script is printed and play
 * goes on, as in the engine's console.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 1f / 60f;
		/// <summary>Scene builders by build index, for Application.LoadLevel.</summary>
		public static List<Action> levels = new List<Action>();
		/// <summary>While set, new GameObjects are assets: outside the scene until instantiated.</summary>
		public static bool buildingAsset;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static bool loading;
		internal static int pendingLevel = -1;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Throws the scene away and builds a new one; its active objects then wake.</summary>
		public static void Load(Action aBuild)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			loading = true;
			aBuild();
			loading = false;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && go.activeSelf && !go.destroyed)
				{
					Propagate(go, true);
				}
			}
		}

		/// <summary>The scene's objects that have no parent, in the order they were made.</summary>
		public static List<GameObject> Roots()
		{
			return objects.FindAll(go => go.transform.parent == null);
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour && IsLive((MonoBehaviour)c))
					{
						list.Add((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour b in list)
			{
				if (!b.started && IsLive(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			Each(list, "Update");
			foreach (Coroutine c in routines.ToArray())
			{
				if (!c.done && c.owner != null && c.due <= Time.time)
				{
					c.Step();
				}
			}
			routines.RemoveAll(c => c.done || c.owner == null);
			Each(list, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					if (!d.Key.destroyed)
					{
						d.Key.Remove();
					}
				}
			}
			Input.mouseUp = false;
			Input.keysUp.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(levels[level]);
			}
		}

		static void Each(List<MonoBehaviour> aList, string aMethod)
		{
			foreach (MonoBehaviour b in aList)
			{
				if (b.started && IsLive(b))
				{
					Send(b, aMethod);
				}
			}
		}

		static bool IsLive(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		/// <summary>After an object's active state may have changed, wakes or puts to sleep what changed.</summary>
		internal static void Changed(GameObject go, bool was)
		{
			if (go.inScene && !loading && !go.destroyed && go.activeInHierarchy != was)
			{
				Propagate(go, !was);
			}
		}

		internal static void Propagate(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || go.activeInHierarchy != on)
				{
					continue;
				}
				if (on)
				{
					Wake(c);
				}
				else if (c is Behaviour && ((Behaviour)c).live)
				{
					((Behaviour)c).live = false;
					routines.RemoveAll(r => r.owner == c && !r.invoke);
					Send(c, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf && go.activeInHierarchy == on)
				{
					Propagate(child.gameObject, on);
				}
			}
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !b.live && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable");
			}
		}

		internal static void Send(Component c, string aMethod)
		{
			string key = c.GetType().FullName + "." + aMethod;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component) && t != null; t = t.BaseType)
				{
					m = t.GetMethod(aMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = m;
			}
			if (m != null)
			{
				Run(c, aMethod, () => m.Invoke(c, null));
			}
		}

		internal static bool Run(Object anObject, string aWhat, Action anAction)
		{
			try
			{
				anAction();
				return true;
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				string[] trace = (inner.StackTrace ?? string.Empty).Split('\n');
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " in " + anObject + "." + aWhat + " " + trace[0].Trim());
				return false;
			}
		}
	}
}
