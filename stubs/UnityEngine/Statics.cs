// Stand-in for the Unity engine, not the engine itself: its static services, math types and
// attributes, with only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3();

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// Unity's RangeAttribute keeps min and max as fields, but this stub drops both bounds.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public enum ScreenOrientation { Unknown, Portrait }

	public enum KeyCode { None, Escape }

	public static class Screen
	{
		static ScreenOrientation current;

		public static ScreenOrientation orientation
		{
			get => current;
			set
			{
				current = value;
				// Unity sets the orientation without any output, but this stub also prints it, and
				// the launch test matches that line.
				Engine.Print("screen " + value);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		/// <summary>
		/// Only button 0 can report a press in this stub, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouse;

		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set => generator = new System.Random(value); }

		// Both ends inclusive, as Unity's float Range.
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The scene loads at the end of the frame.
		public static void LoadLevel(int index) => Engine.load = index;

		public static void OpenURL(string url) => Engine.Print("open " + url);
	}

	// Kept in memory; read from and saved to a file when one is named.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			if (path != null && File.Exists(path))
				foreach (var line in File.ReadAllLines(path).Select(l => l.Split('=')))
					values[line[0]] = int.Parse(line[1]);
		}

		public static int GetInt(string key) => GetInt(key, 0);

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
