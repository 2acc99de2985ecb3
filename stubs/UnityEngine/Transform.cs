// Stand-in for the Unity engine (not the engine): Transform (position and rotation kept relative
// to the parent) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * p;
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			return Quaternion.Inverse(rotation) * (p - position);
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			bool nowActive = gameObject.activeInHierarchy;
			if (wasActive && !nowActive) Engine.Deactivated(gameObject);
			else if (!wasActive && nowActive) Engine.Activated(gameObject);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }
		/// <summary>
		/// Only a direct child with exactly this name matches, unlike Unity, which also follows
		/// slash-separated paths to deeper children.
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform c in children)
				if (c.gameObject.name == childName) return c;
			return null;
		}
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir == Vector3.zero) return;
			rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
