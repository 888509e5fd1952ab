// Stand-in for Unity's Transform and RectTransform: a pose relative to a parent (no scale).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_transform;
		Vector3 local_position;
		Quaternion local_rotation = Quaternion.identity;

		public Vector3 localPosition { get => local_position; set => local_position = value; }
		public Quaternion localRotation { get => local_rotation; set => local_rotation = value; }

		public Vector3 position
		{
			get => parent == null ? local_position : parent.rotation * local_position + parent.position;
			set => local_position = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? local_rotation : parent.rotation * local_rotation;
			set => local_rotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent { get => parent_transform; set => SetParent(value, true); }

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			parent_transform?.children.Remove(this);
			parent_transform = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			if (was != gameObject.activeInHierarchy)
				Host.Propagate(gameObject, !was, true);
		}

		/// <summary>
		/// Matches a direct child's name only; Unity's Transform.Find also follows a
		/// slash-separated path to deeper children.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public Transform FindChild(string name) => Find(name);

		/// <summary>Degrees about the local axes.</summary>
		public void Rotate(float x, float y, float z) => local_rotation = local_rotation * Quaternion.Euler(x, y, z);

		/// <summary>Points forward at the point, with the world's up kept up.</summary>
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			if (d.magnitude == 0f)
				return;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
