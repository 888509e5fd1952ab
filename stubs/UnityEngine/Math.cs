// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Color, Color32, Mathf, Random),
// with Unity's conventions: Euler angles in degrees applied z, x, then y.
using System;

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

		public static Vector2 zero => new Vector2(0f, 0f);

		public void Set(float new_x, float new_y)
		{
			x = new_x;
			y = new_y;
		}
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

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public void Set(float new_x, float new_y, float new_z)
		{
			x = new_x;
			y = new_y;
			z = new_z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>
		/// Internal here, though Unity's Quaternion.AngleAxis is public; this stub uses the axis as
		/// given, so only a unit axis, as Euler passes, gives a unit quaternion.
		/// </summary>
		internal static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			double h = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);

		/// <summary>
		/// Internal here, though Unity's Quaternion.Inverse is public; the conjugate it returns
		/// undoes only unit-length rotations.
		/// </summary>
		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		/// <summary>Degrees in 0..360, as Euler takes them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0));
				double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				float Deg(double r) => (float)((r * 180.0 / Math.PI % 360.0 + 360.0) % 360.0);
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);

		/// <summary>t is clamped to 0..1.</summary>
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Floor(float f) => (float)Math.Floor(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Abs(float f) => Math.Abs(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Asin(float f) => (float)Math.Asin(f);
		public static float Clamp01(float f) => Math.Clamp(f, 0f, 1f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>max is exclusive.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

		/// <summary>max is inclusive.</summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}
}
