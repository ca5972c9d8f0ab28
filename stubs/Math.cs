// Stand-in for the engine's math types: a plain replacement written for this project, not the engine itself.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public override string ToString() => "(" + Num(x) + ", " + Num(y) + ", " + Num(z) + ")";
		/// <summary>
		/// Drops trailing zeros, so 2 prints as 2 and 1.5 as 1.5, unlike Unity, whose Vector3 text
		/// shows a fixed count of decimals.
		/// </summary>
		internal static string Num(float f) => Math.Round(f, 2).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			double half = degrees * Math.PI / 360;
			Vector3 a = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
		}

		/// <summary>Rotates about z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 f = from.normalized, t = to.normalized;
			float dot = Vector3.Dot(f, t);
			if (dot > 0.99999f) return identity;
			Vector3 axis = Vector3.Cross(f, t);
			if (axis.magnitude < 1e-5f) axis = Math.Abs(f.x) < 0.9f ? Vector3.Cross(f, new Vector3(1, 0, 0)) : Vector3.Cross(f, new Vector3(0, 1, 0));
			return AngleAxis((float)(Math.Acos(Math.Max(-1, Math.Min(1, dot))) * 180 / Math.PI), axis);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		/// <summary>Angles in degrees, 0 to 360, in the order that Euler takes them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				// A pitch of ±90 reads as exactly that, with the roll folded into the yaw and a roll of 0.
				if (Math.Abs(m12) > 0.999999f)
				{
					float m00 = 1 - 2 * (y * y + z * z), m01 = 2 * (x * y - w * z);
					int pitchSign = -Math.Sign(m12);
					return new Vector3(Deg(pitchSign * Math.PI / 2), Deg(Math.Atan2(pitchSign * m01, m00)), 0);
				}
				double pitch = Math.Asin(Math.Max(-1, Math.Min(1, -m12)));
				return new Vector3(Deg(pitch), Deg(Math.Atan2(m02, m22)), Deg(Math.Atan2(m10, m11)));
			}
		}

		static float Deg(double radians)
		{
			// Angles are rounded to three decimals here, which Unity does not do, so an exact
			// angle such as 90 can compare equal.
			double d = Math.Round(radians * 180 / Math.PI, 3) % 360;
			return (float)(d < 0 ? d + 360 : d + 0.0);
		}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Only the three diagonal scale entries exist here, unlike Unity's sixteen-entry matrix.
		/// </summary>
		public float m00, m11, m22;

		public static Matrix4x4 identity => Scale(new Vector3(1, 1, 1));
		public static Matrix4x4 Scale(Vector3 v) => new Matrix4x4 { m00 = v.x, m11 = v.y, m22 = v.z };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
		public static float PingPong(float t, float length)
		{
			// A negative t gives a negative result here because % keeps the sign, unlike Unity,
			// which always returns a value from 0 to length.
			float m = t % (2 * length);
			return m <= length ? m : 2 * length - m;
		}
	}

	public static class Random
	{
		/// <summary>
		/// The seed is fixed at 0, so every run draws the same numbers, unlike Unity, which seeds
		/// differently at each launch.
		/// </summary>
		internal static System.Random source = new System.Random(0);

		/// <summary>The maximum is exclusive.</summary>
		public static int Range(int min, int max) => source.Next(min, max);
	}
}
