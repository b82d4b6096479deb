/*
 * Stand-in for the Unity engine's cameras, colliders and physics rays. A camera is a perspective one
 * that draws nothing; a collider sits at its object's world position, unturned and unscaled.
 */
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>The first active camera of the scene.</summary>
		public static Camera main
		{
			// Takes the first enabled camera on an active object, in scene order; Unity's
			// Camera.main takes the first camera tagged MainCamera.
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy)
					{
						return c;
					}
				}
				return null;
			}
		}

		float TanHalf
		{
			get { return MathF.Tan(fieldOfView * MathF.PI / 360f); }
		}

		public Ray ScreenPointToRay(Vector3 aPoint)
		{
			Quaternion r = transform.rotation;
			float h = TanHalf;
			float w = h * Screen.width / Screen.height;
			Vector3 d = r * new Vector3((aPoint.x / Screen.width * 2f - 1f) * w, (aPoint.y / Screen.height * 2f - 1f) * h, 1f);
			return new Ray(transform.position, d);
		}

		public Vector3 WorldToScreenPoint(Vector3 aPoint)
		{
			Quaternion r = transform.rotation;
			Vector3 d = aPoint - transform.position;
			float z = Vector3.Dot(d, r * new Vector3(0, 0, 1));
			float h = TanHalf;
			float w = h * Screen.width / Screen.height;
			float x = Vector3.Dot(d, r * new Vector3(1, 0, 0)) / (z * w);
			float y = Vector3.Dot(d, r * new Vector3(0, 1, 0)) / (z * h);
			return new Vector3((x + 1f) / 2f * Screen.width, (y + 1f) / 2f * Screen.height, z);
		}
	}

	public abstract class Collider : Component
	{
		public abstract Bounds bounds { get; }

		/// <summary>The distance along the ray to this collider, or a negative number for a miss.</summary>
		internal abstract float Hit(Ray aRay);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			// The bounds carry only a centre and have zero size, unlike Unity, where a box
			// collider's bounds enclose the box.
			get { return new Bounds { center = transform.position }; }
		}

		internal override float Hit(Ray aRay)
		{
			Vector3 lo = bounds.center - size / 2f, hi = bounds.center + size / 2f;
			float near = 0f, far = float.MaxValue;
			float[] o = { aRay.origin.x, aRay.origin.y, aRay.origin.z }, d = { aRay.direction.x, aRay.direction.y, aRay.direction.z };
			float[] l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
			for (int i = 0; i < 3; i++)
			{
				float t1 = (l[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = MathF.Max(near, MathF.Min(t1, t2));
				far = MathF.Min(far, MathF.Max(t1, t2));
			}
			// A ray that starts inside the box hits at distance 0, because near starts at 0;
			// Unity's Raycast ignores colliders that contain the ray's origin.
			return near <= far ? near : -1f;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		public override Bounds bounds
		{
			get
			{
				Vector3 lo = sharedMesh.vertices[0], hi = lo;
				foreach (Vector3 v in sharedMesh.vertices)
				{
					lo = new Vector3(MathF.Min(lo.x, v.x), MathF.Min(lo.y, v.y), MathF.Min(lo.z, v.z));
					hi = new Vector3(MathF.Max(hi.x, v.x), MathF.Max(hi.y, v.y), MathF.Max(hi.z, v.z));
				}
				return new Bounds { center = transform.position + (lo + hi) / 2f };
			}
		}

		internal override float Hit(Ray aRay)
		{
			float best = -1f;
			int[] t = sharedMesh.triangles;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 a = transform.position + sharedMesh.vertices[t[i]];
				Vector3 e1 = sharedMesh.vertices[t[i + 1]] - sharedMesh.vertices[t[i]];
				Vector3 e2 = sharedMesh.vertices[t[i + 2]] - sharedMesh.vertices[t[i]];
				Vector3 p = Vector3.Cross(aRay.direction, e2);
				float det = Vector3.Dot(e1, p);
				// Both faces of a triangle are hit here; Unity's raycasts skip mesh back faces by
				// default.
				if (MathF.Abs(det) < 1e-8f)
				{
					continue;
				}
				Vector3 s = aRay.origin - a;
				float u = Vector3.Dot(s, p) / det;
				Vector3 q = Vector3.Cross(s, e1);
				float v = Vector3.Dot(aRay.direction, q) / det;
				float dist = Vector3.Dot(e2, q) / det;
				if (u >= 0f && v >= 0f && u + v <= 1f && dist >= 0f && (best < 0f || dist < best))
				{
					best = dist;
				}
			}
			return best;
		}
	}

	public static class Physics
	{
		/// <summary>Finds the nearest collider of an active scene object along the ray.</summary>
		public static bool Raycast(Ray aRay, out RaycastHit aHit)
		{
			aHit = new RaycastHit();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float d = c.Hit(aRay);
					if (d >= 0f && (aHit.collider == null || d < aHit.distance))
					{
						aHit.collider = c;
						aHit.distance = d;
						aHit.point = aRay.origin + aRay.direction * d;
					}
				}
			}
			return aHit.collider != null;
		}
	}
}
