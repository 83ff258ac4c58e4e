// Stand-in for the Unity engine (UnityEngine): vectors, Mathf, Random, Quaternion (minimal), Color, Rect.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);
		public float sqrMagnitude => x * x + y * y;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;
		public override int GetHashCode() => HashCode.Combine(x, y);
		public override string ToString() => string.Format("({0:F1}, {1:F1})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float maxDelta) { Vector3 d = b - a; float m = d.magnitude; return m <= maxDelta || m == 0 ? b : a + d / m * maxDelta; }
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	// Minimal: keeps the Euler angles it was made from (no rotation maths).
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Abs(float v) => Math.Abs(v);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Log(float f, float b) => (float)Math.Log(f, b);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		/// <summary>
		/// The same seed repeats the same numbers, but they are System.Random's, so they differ
		/// from what Unity gives for that seed.
		/// </summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }
		// int: max exclusive (min when max <= min); float: both ends inclusive.
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)(rng.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		public static float value => Range(0f, 1f);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		/// <summary>
		/// Channels are compared exactly, unlike Unity, where colors that differ by a tiny amount
		/// still compare equal.
		/// </summary>
		public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public override bool Equals(object o) => o is Color c && c == this;
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
		public override string ToString() => string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
