// Stand-in for the Unity engine (not the engine): colliders, CharacterController, Rigidbody and
// Physics. There is no physics engine: contacts are the host's input (EngineHost.TriggerEnter/Exit).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		Vector3 lastVelocity;
		bool grounded;

		public Vector3 velocity { get { return lastVelocity; } }
		public bool isGrounded { get { return grounded; } }

		// Adds the motion to the position over a flat floor at y = 0.
		public void Move(Vector3 motion)
		{
			Vector3 before = transform.position;
			Vector3 after = before + motion;
			if (after.y < 0f) after.y = 0f;
			transform.position = after;
			grounded = after.y <= 0f;
			lastVelocity = (after - before) / Time.deltaTime;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> hits = new List<Collider>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (Vector3.Distance(go.transform.position, position) > radius) continue;
				foreach (Collider c in go.GetComponents<Collider>())
					if (c.enabled) hits.Add(c);
			}
			return hits.ToArray();
		}
	}
}
