/*
 * Stand-in for the Unity engine's value types and maths: vectors, Euler-angle rotations, Mathf,
 * Random, Rect, Color, Ray, RaycastHit and Bounds.
 */
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp(t, 0f, 1f);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	/// <summary>
	/// Kept as Euler angles in degrees; turning a vector applies z, then x, then y, as the engine does.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return Euler(new Vector3(x, y, z));
		}

		public static Quaternion Euler(Vector3 anAngles)
		{
			Quaternion q;
			q.eulerAngles = anAngles;
			return q;
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float r = MathF.PI / 180f;
			float sx = MathF.Sin(q.eulerAngles.x * r), cx = MathF.Cos(q.eulerAngles.x * r);
			float sy = MathF.Sin(q.eulerAngles.y * r), cy = MathF.Cos(q.eulerAngles.y * r);
			float sz = MathF.Sin(q.eulerAngles.z * r), cz = MathF.Cos(q.eulerAngles.z * r);
			Vector3 a = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			Vector3 b = new Vector3(a.x, a.y * cx - a.z * sx, a.y * sx + a.z * cx);
			return new Vector3(b.x * cy + b.z * sy, b.y, -b.x * sy + b.z * cy);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Clamp(float aValue, float aMin, float aMax)
		{
			return aValue < aMin ? aMin : aValue > aMax ? aMax : aValue;
		}

		public static int Clamp(int aValue, int aMin, int aMax)
		{
			return aValue < aMin ? aMin : aValue > aMax ? aMax : aValue;
		}

		public static float Sin(float f)
		{
			return MathF.Sin(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>An int from aMin up to, not including, aMax.</summary>
		public static int Range(int aMin, int aMax)
		{
			return aMax <= aMin ? aMin : random.Next(aMin, aMax);
		}

		/// <summary>A float from aMin to aMax, both included.</summary>
		public static float Range(float aMin, float aMax)
		{
			return aMin + (float)random.NextDouble() * (aMax - aMin);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }

		public override bool Equals(object o)
		{
			return o is Rect && this == (Rect)o;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode();
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}
	}

	public struct Ray
	{
		Vector3 dir;
		public Vector3 origin;

		public Ray(Vector3 anOrigin, Vector3 aDirection)
		{
			origin = anOrigin;
			// In this stub a zero direction, here or in the setter below, gives NaN components.
			// Unity normalizes the direction instead, turning any vector of near-zero length into
			// the zero vector.
			dir = aDirection / aDirection.magnitude;
		}

		/// <summary>Always of length one, as the engine keeps it.</summary>
		public Vector3 direction
		{
			get { return dir; }
			set { dir = value / value.magnitude; }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform
		{
			// In this stub a hit with no collider throws NullReferenceException, where Unity gives
			// null. Unity also returns the transform of an attached rigidbody ahead of the
			// collider's own, which this stub does not.
			get { return collider.transform; }
		}
	}

	public struct Bounds
	{
		public Vector3 center;
	}
}
