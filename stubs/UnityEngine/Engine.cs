// Stands in for the Unity engine's static services: input, time, screen, application and prefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Escape, Mouse0 }

	// Set by the host between frames; Down and Up hold for one frame.
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool multiTouchEnabled;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> (), last = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return keys.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key) && !last.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !keys.Contains (key) && last.Contains (key); }
		public static bool GetMouseButton (int button) { return GetKey (KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown (int button) { return GetKeyDown (KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp (int button) { return GetKeyUp (KeyCode.Mouse0 + button); }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 768 by 1024 here, unlike Unity, which reports the device's screen.
		/// </summary>
		public static int width = 768, height = 1024, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, while Unity's PlayerPrefs keep them on disk
		/// between runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		// Like Android's sdcard/Android/data/APP/files, so paths may climb to the sdcard.
		public static string persistentDataPath {
			get { return Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "sdcard", "Android", "data", "app", "files")).FullName; }
		}

		// The level is built at the end of the frame.
		public static void LoadLevel (string name)
		{
			Player.pending = Player.levels.IndexOf (name);
		}

		public static void LoadLevel (int index)
		{
			Player.pending = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			// This only prints, where Unity closes the player.
			Console.WriteLine ("Quit");
		}

		public static void CaptureScreenshot (string filename)
		{
			// A blank PNG is written at once here, while Unity saves the rendered frame.
			string path = Path.GetFullPath (Path.Combine (persistentDataPath, filename));
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, new Texture2D (Screen.width, Screen.height).EncodeToPNG ());
			Console.WriteLine ("Screenshot " + path);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
