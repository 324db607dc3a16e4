// Stand-in for the Unity engine's player loop and scene manager. The host (play/) registers a
// builder for each scene name, builds the first scene and runs frames. Each frame calls Awake,
// Start and Update by name on the scripts of live objects, runs the Invoke timers on scaled time,
// sends the trigger overlaps, then removes destroyed objects and loads a requested scene.
// What a person would see or hear is printed to Out, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			static int count;
			public MonoBehaviour Script;
			public string Method;
			public double Due;
			public int Order;

			public Timer(MonoBehaviour script, string method, float time)
			{
				Script = script;
				Method = method;
				Due = Clock + time;
				Order = count++;
			}
		}

		public static TextWriter Out = Console.Out;
		public static List<GameObject> Objects = new List<GameObject>();
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool HasQuit;

		internal static List<GameObject> ToDestroy = new List<GameObject>();
		internal static List<Timer> Timers = new List<Timer>();
		// Seconds of scaled time since the start.
		internal static double Clock;
		static string sceneToLoad;

		public static void Print(string line)
		{
			Out.WriteLine(line);
		}

		// Clears every object and all the engine's lasting state, as a new launch would.
		public static void Reset()
		{
			foreach (GameObject go in Objects)
			{
				go.destroyed = true;
			}
			Objects.Clear();
			Scenes.Clear();
			ToDestroy.Clear();
			Timers.Clear();
			Physics2D.Touching.Clear();
			iTweenPath.Paths.Clear();
			ChartboostSDK.Chartboost.Cached.Clear();
			sceneToLoad = null;
			HasQuit = false;
			Clock = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Input.acceleration = new Vector3(0, 0, 0);
			Input.Key = null;
			Input.MouseDown = false;
		}

		internal static void LoadScene(string name)
		{
			if (!Scenes.ContainsKey(name))
			{
				Print("error: scene " + name + " couldn't be loaded because it is not registered");
				return;
			}
			sceneToLoad = name;
		}

		// Calls a method by name, private ones included; a script without it is left alone.
		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null && info.GetParameters().Length == args.Length)
			{
				info.Invoke(script, args);
			}
		}

		static List<MonoBehaviour> LiveScripts()
		{
			return Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Components.OfType<MonoBehaviour>()).ToList();
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Clock += Time.deltaTime;

			foreach (MonoBehaviour script in LiveScripts().Where(s => !s.Awoken))
			{
				script.Awoken = true;
				Call(script, "Awake");
			}
			foreach (MonoBehaviour script in LiveScripts().Where(s => s.enabled && !s.Started))
			{
				script.Started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in LiveScripts().Where(s => s.Started))
			{
				// A script removed earlier in this frame (an ended tween) no longer runs.
				if (script.enabled && script.gameObject.Components.Contains(script) && script.gameObject.activeInHierarchy)
				{
					Call(script, "Update");
				}
			}

			while (true)
			{
				Timer next = Timers.Where(t => t.Due <= Clock + 1e-6).OrderBy(t => t.Due).ThenBy(t => t.Order).FirstOrDefault();
				if (next == null)
				{
					break;
				}
				Timers.Remove(next);
				if (next.Script)
				{
					Call(next.Script, next.Method);
				}
			}

			Physics2D.Step();
			Input.Key = null;
			Input.MouseDown = false;

			foreach (GameObject go in ToDestroy)
			{
				go.destroyed = true;
			}
			ToDestroy.Clear();
			if (sceneToLoad != null)
			{
				// Every root object not kept goes, and its children with it.
				foreach (GameObject go in Objects.Where(go => ReferenceEquals(go.transform.parent, null) && !go.KeptOnLoad))
				{
					go.destroyed = true;
				}
				Objects.RemoveAll(go => go.IsGone);
				string name = sceneToLoad;
				sceneToLoad = null;
				Print("scene " + name);
				Scenes[name]();
			}
			Objects.RemoveAll(go => go.IsGone);
		}
	}
}
