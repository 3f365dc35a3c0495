// Plain stand-in of the Unity 4 engine (UnityEngine): vectors, rotations and the math helpers the scripts call,
// with Unity's names and meaning (left-handed axes, angles in degrees, Euler order z, x, then y).
// Matrix4x4 holds only the part the immediate GUI uses: a rotation about z and a translation.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// The angle in degrees between two directions; 0 when either has no length, as in Unity.
		public static float Angle(Vector3 from, Vector3 to)
		{
			double lengths = Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
			if (lengths < 1e-15)
				return 0;
			double cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
			return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Rotates z degrees about z, then x about x, then y about y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		// Each angle in 0..360, x taken in -90..90 before that, as Unity reads them back.
		public Vector3 eulerAngles
		{
			get
			{
				double ax = Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1, 1));
				double ay = Math.Atan2(2.0 * (x * z + w * y), 1 - 2.0 * (x * x + y * y));
				double az = Math.Atan2(2.0 * (x * y + w * z), 1 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians)
		{
			float degrees = (float)(radians * 180 / Math.PI) % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 t = Cross(q, v) * 2;
			return v + t * q.w + Cross(q, t);
		}

		static Vector3 Cross(Quaternion q, Vector3 v)
		{
			return new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
		}
	}

	public struct Matrix4x4
	{
		public float m00, m01, m03, m10, m11, m13;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1 }; } }

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			return new Matrix4x4 {
				m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
				m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13 };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		// Lerp along the shorter way round the circle.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp(t, 0, 1);
		}
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		// min included, max left out.
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}
}
