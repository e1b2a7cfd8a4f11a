// Stand-in for Unity 4's engine (UnityEngine): its static services (time, input, GUI, physics,
// saved settings, scene loading), with only the members that the game, the example and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Log("log: " + message);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineHost.key == key;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonName == "Fire1" && EngineHost.trigger;
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		// True when this frame's click, taken through matrix, falls in position; the click is used up.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (EngineHost.click == null)
				return false;
			Vector3 p = EngineHost.click.Value - matrix.translation;
			if (!position.Contains(new Vector3(p.x / matrix.scale.x, p.y / matrix.scale.y, 0)))
				return false;
			EngineHost.click = null;
			return true;
		}

		public static void Box(Rect position, string text) {}

		public static void DrawTexture(Rect position, Texture image) {}
	}

	public static class Physics
	{
		// Hits the nearest active object with a Collider within 1 unit of the ray.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (GameObject go in EngineHost.objects) {
				Vector3 to = go.transform.position - origin;
				float along = Vector3.Dot(to, d);
				if (go.GetComponent<Collider>() == null || !go.activeInHierarchy || along < 0 || along >= nearest || (to - d * along).magnitude > 1)
					continue;
				nearest = along;
				hitInfo.collider = go.GetComponent<Collider>();
			}
			return hitInfo.collider != null;
		}
	}

	// Kept in a file under the user's local application data, so progress survives between runs.
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> saved;

		internal static Dictionary<string, int> values {
			get {
				if (saved == null) {
					file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HuntingGame", "PlayerPrefs.txt");
					saved = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return saved;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, saved.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return EngineHost.sceneNames[loadedLevel]; } }
		public static bool isLoadingLevel { get { return EngineHost.pending != null; } }

		// Takes effect at the end of the frame; the last call wins.
		public static void LoadLevel(string name)
		{
			if (EngineHost.sceneNames.Contains(name))
				EngineHost.pending = EngineHost.sceneNames.IndexOf(name);
			else
				EngineHost.Log("no scene named " + name);
		}

		public static void LoadLevel(int index)
		{
			EngineHost.pending = index;
		}

		public static void OpenURL(string url)
		{
			EngineHost.Log("open URL: " + url);
		}

		public static void Quit()
		{
			if (!EngineHost.HasQuit)
				EngineHost.Log("quit");
			EngineHost.HasQuit = true;
		}
	}
}
