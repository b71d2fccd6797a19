// Stand-in for the Unity engine, not the engine: plain 2D bodies and rays against box colliders.
using System;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;
		public bool isKinematic;
		Vector2 force;
		float torque, angularVelocity;

		public Vector2 position {
			get => transform.position;
			set => transform.position = value;
		}

		public void AddForce (Vector2 force) => this.force += force;
		public void AddTorque (float torque) => this.torque += torque;

		/// <summary>Gravity times gravityScale and forces as F/mass*dt; a kinematic body moves by its velocity only.</summary>
		internal void Step (float deltaTime) {
			// Moves with no contact with any collider, where Unity would stop a body whose
			// collider meets another.
			if (!isKinematic) {
				velocity += (Physics2D.gravity * gravityScale + force * (1 / mass)) * deltaTime;
				// Divides torque by mass, where Unity divides it by the body's rotational inertia.
				angularVelocity += torque / mass * deltaTime;
			}
			force = Vector2.zero;
			torque = 0;
			position += velocity * deltaTime;
			transform.Rotate(new Vector3(0, 0, angularVelocity * deltaTime), Space.World);
		}
	}

	public class BoxCollider2D : Component {
		public Vector2 size, offset;
	}

	public class HingeJoint2D : Component {
		public bool enabled = true;
	}

	public struct ContactPoint2D { }

	public struct RaycastHit2D {
		public BoxCollider2D collider;
		public Vector2 point;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		/// <summary>The nearest box collider on the mask's layers that the ray meets within distance.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			var hit = new RaycastHit2D();
			foreach (var gameObject in Engine.objects) {
				var box = (BoxCollider2D)gameObject.GetComponent(typeof(BoxCollider2D));
				if (box == null || (layerMask & 1 << gameObject.layer) == 0) continue;
				var low = (Vector2)gameObject.transform.position + box.offset - box.size * 0.5f;
				var high = low + box.size;
				// Distance counts in lengths of direction, which is not normalized; Unity measures
				// it in world units.
				float enter = 0, exit = distance;
				if (Slab(origin.x, direction.x, low.x, high.x, ref enter, ref exit) && Slab(origin.y, direction.y, low.y, high.y, ref enter, ref exit)) {
					hit = new RaycastHit2D { collider = box, point = origin + direction * enter };
					distance = enter;
				}
			}
			return hit;
		}

		static bool Slab (float origin, float direction, float low, float high, ref float enter, ref float exit) {
			if (direction == 0) return origin >= low && origin <= high;
			float a = (low - origin) / direction, b = (high - origin) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}
	}
}
