// Stand-in for the Unity engine's services that the game's scripts call: time, input, random
// numbers, saved preferences, the application and screen settings, the debug log, screenshots,
// sound and particles, and scene loading. Nothing is drawn or heard: what a person would see or
// hear is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// Seconds of the current frame: 1/60 times timeScale.
		public static float deltaTime;
		// At 0, Invoke timers and tweens stand still.
		public static float timeScale = 1;
	}

	// Set by the host for one frame; acceleration stays.
	public static class Input
	{
		public static Vector3 acceleration;
		public static KeyCode? Key;
		public static bool MouseDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return Key == key;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && MouseDown;
		}
	}

	public static class Random
	{
		static System.Random numbers = new System.Random();

		// The max is excluded.
		public static int Range(int min, int max)
		{
			return numbers.Next(min, max);
		}
	}

	// Kept in a file, one key=value a line, so that a later launch sees what an earlier one stored.
	public static class PlayerPrefs
	{
		public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "PlayerPrefs.txt");

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(FilePath))
			{
				return new Dictionary<string, string>();
			}
			return File.ReadAllLines(FilePath).Where(line => line.Contains('=')).ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));
		}

		public static string GetString(string key)
		{
			Dictionary<string, string> prefs = Read();
			return prefs.ContainsKey(key) ? prefs[key] : "";
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void OpenURL(string url)
		{
			Engine.Print("url: " + url);
		}

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.HasQuit = true;
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log: " + message);
		}
	}

	public static class ScreenCapture
	{
		// No renderer: nothing is drawn, so no picture is written.
		public static void CaptureScreenshot(string filename)
		{
			Engine.Print("screenshot: " + filename);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object
	{
	}

	// No sound device: a clip that starts is printed while the listener's volume is above 0.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void PlayOneShot(AudioClip oneShot)
		{
			if (AudioListener.volume > 0)
			{
				Engine.Print("sound " + oneShot.name);
			}
		}

		public void Play()
		{
			PlayOneShot(clip);
		}

		// Nothing is heard here, so stopping and pausing have nothing to silence.
		public void Stop()
		{
		}

		public void Pause()
		{
		}

		public void UnPause()
		{
		}
	}

	// No renderer: the particles are not drawn.
	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene is built at the end of the frame; an unregistered name is an error.
		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}
	}
}
