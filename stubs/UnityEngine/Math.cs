// Stand-in for the Unity engine (not the engine itself): vectors, rotations, rects, colours and
// random numbers, with only the members that the game scripts, the example and the tests call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		internal float magnitude { get { return MathF.Sqrt (Dot (this, this)); } }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1 / m) : new Vector3 (); } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		internal static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return a + (b - a) * t;
		}

	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion AngleAxis (float degrees, Vector3 axis)
		{
			float half = degrees * MathF.PI / 360f;
			Vector3 v = axis.normalized * MathF.Sin (half);
			return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}

		// The engine's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		internal Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				float ex, ey, ez;
				if (MathF.Abs (m12) < 0.99999f) {
					ex = MathF.Asin (-m12);
					ey = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				} else {
					ex = MathF.PI / 2 * -MathF.Sign (m12);
					ey = MathF.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					ez = 0;
				}
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (float radians)
		{
			float d = radians * 180f / MathF.PI;
			return d < 0 ? d + 360f : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			from = from.normalized;
			to = to.normalized;
			Vector3 axis = Vector3.Cross (from, to);
			float angle = MathF.Atan2 (axis.magnitude, Vector3.Dot (from, to)) * 180f / MathF.PI;
			if (axis.magnitude < 1e-6f) {
				if (Vector3.Dot (from, to) > 0) return identity;
				axis = Vector3.Cross (from, MathF.Abs (from.x) < 0.9f ? Vector3.right : Vector3.up);
			}
			return AngleAxis (angle, axis);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random ();

		// The float form includes max; the int form excludes it.
		public static float Range (float min, float max) { return min + (max - min) * source.Next (0, (1 << 24) + 1) / (1 << 24); }

		public static int Range (int min, int max) { return min < max ? source.Next (min, max) : min; }
	}
}
