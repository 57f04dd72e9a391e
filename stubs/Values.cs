// Stands in for the Unity engine: value types, time, input, screen, scenes and saved settings, written
// from what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

		static Quaternion Turn(float degrees, float i, float j, float k)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(i * s, j * s, k * s, (float)Math.Cos(half));
		}

		/// <summary>Turns z toward forward, keeping y up.</summary>
		public static Quaternion LookRotation(Vector3 forward) => Euler(
			(float)(-Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI),
			(float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"x {x:0.##} y {y:0.##} width {width:0.##} height {height:0.##}";
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// The max is never returned, since NextDouble stays below 1, whereas Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void LogWarning(object message) => Host.Log("warning: " + message);
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	/// <summary>
	/// Only three phases exist here; Unity also has Stationary and Canceled.
	/// </summary>
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts a fixed 0.02 s times timeScale, unlike Unity, where deltaTime is the
		/// measured frame time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Host.Ask(index);
		public static void LoadLevel(string name) => Host.Ask(name);
	}

	/// <summary>Kept in memory, across scene loads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? v : 0;

		public static void SetFloat(string key, float value)
		{
			if (GetFloat(key) != value) Host.Log($"PlayerPrefs {key} = {value}");
			values[key] = value;
		}

		public static void DeleteAll() => values.Clear();
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
