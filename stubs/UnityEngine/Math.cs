// Stand-in for Unity's engine (UnityEngine): vectors, quaternions and the other math value types.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Equals uses the approximate == here, so vectors less than about 1e-5 apart count as
		/// equal; Unity's Vector3.Equals compares the components exactly.
		/// </summary>
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		public override string ToString () { return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ", " + z.ToString ("F1") + ")"; }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static Quaternion AxisAngle (Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin (h);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (h));
		}
		/// <summary>Degrees, applied about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AxisAngle (Vector3.up, y) * AxisAngle (Vector3.right, x) * AxisAngle (Vector3.forward, z);
		}
		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross (upwards, f).normalized;
			if (r == Vector3.zero) r = Vector3.Cross (Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) {
				s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0) { cos = -cos; b = new Quaternion (-b.x, -b.y, -b.z, -b.w); }
			float wa = 1 - t, wb = t;
			if (cos < 0.9995f) {
				double angle = Math.Acos (cos), sin = Math.Sin (angle);
				wa = (float)(Math.Sin ((1 - t) * angle) / sin);
				wb = (float)(Math.Sin (t * angle) / sin);
			}
			var q = new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Clamp01 (float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1, 0, 0); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}
}
