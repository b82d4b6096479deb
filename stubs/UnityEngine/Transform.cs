/*
 * Stand-in for the Unity engine's Transform, kept plain: a child's world position is its parent's
 * plus its own, a rotation is its Euler angles added to its parent's, and scale moves nothing.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(parentTransform == null ? localEulerAngles : parentTransform.rotation.eulerAngles + localEulerAngles); }
			set { localEulerAngles = parentTransform == null ? value.eulerAngles : value.eulerAngles - parentTransform.rotation.eulerAngles; }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				Detach();
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = p;
				rotation = r;
				Engine.Changed(gameObject, was);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int anIndex)
		{
			return children[anIndex];
		}

		/// <summary>
		/// Looks only at direct children, by exact name; Unity's Find also follows a
		/// slash-separated path.
		/// </summary>
		public Transform FindChild(string aName)
		{
			foreach (Transform child in children)
			{
				if (child.name == aName)
				{
					return child;
				}
			}
			return null;
		}

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles += new Vector3(x, y, z);
		}

		public void Rotate(Vector3 anAngles)
		{
			localEulerAngles += anAngles;
		}

		public void LookAt(Vector3 aTarget)
		{
			Vector3 d = aTarget - position;
			float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, flat) * 180f / MathF.PI, MathF.Atan2(d.x, d.z) * 180f / MathF.PI, 0);
		}

		internal void Detach()
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
				parentTransform = null;
			}
		}
	}
}
