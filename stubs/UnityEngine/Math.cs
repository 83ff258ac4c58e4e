// Stand-in for the Unity engine (UnityEngine): vectors, Mathf, Random, Quaternion (minimal), Color, Rect.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 down => new Vector2(0, -1);
		public static Vector2 left => new Vector2(-1, 0);
		public static Vector2 right => new Vector2(1, 0);
		public float sqrMagnitude => x * x + y * y;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector2 MoveTowards(Vector2 a, Vector2 b, float maxDelta) { Vector2 d = b - a; float m = d.magnitude; return m <= maxDelta || m == 0 ? b : a + d / m * maxDelta; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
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
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return LerpUnclamped(a, b, t); }
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float maxDelta) { Vector3 d = b - a; float m = d.magnitude; return m <= maxDelta || m == 0 ? b : a + d / m * maxDelta; }
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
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
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI, Infinity = float.PositiveInfinity, Epsilon = float.Epsilon;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Abs(float v) => Math.Abs(v);
		public static int Abs(int v) => Math.Abs(v);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Log(float f, float b) => (float)Math.Log(f, b);
		public static float Log(float f) => (float)Math.Log(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static float Sign(float f) => f >= 0 ? 1f : -1f;
		public static float Min(float a, float b) => a < b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards(float a, float b, float maxDelta) => Math.Abs(b - a) <= maxDelta ? b : a + Math.Sign(b - a) * maxDelta;
		public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-6f);
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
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
		public static Color black => new Color(0, 0, 0);
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color clear => new Color(0, 0, 0, 0);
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
		public float xMin => x;
		public float yMin => y;
		public float xMax => x + width;
		public float yMax => y + height;
		public Vector2 size => new Vector2(width, height);
		public bool Contains(Vector2 p) => p.x >= x && p.x < xMax && p.y >= y && p.y < yMax;
	}
}
