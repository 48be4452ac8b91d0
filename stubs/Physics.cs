// Engine stand-in (not the engine): colliders, rays, rigidbodies and the navigation agent, written
// from how src/ calls them. Every collider is an upright capsule.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;

		// The capsule's axis, from the centre of its lower cap to that of its upper one.
		private void Axis(out Vector3 middle, out float low, out float high)
		{
			middle = transform.position + center;
			float half = Math.Max(height / 2 - radius, 0);
			low = middle.y - half;
			high = middle.y + half;
		}

		private float Distance(Vector3 point)
		{
			Axis(out Vector3 m, out float low, out float high);
			return Vector3.Distance(point, new Vector3(m.x, Math.Clamp(point.y, low, high), m.z));
		}

		internal bool Overlaps(CapsuleCollider other)
		{
			Axis(out Vector3 a, out float aLow, out float aHigh);
			other.Axis(out Vector3 b, out float bLow, out float bHigh);
			float gap = Math.Max(0, Math.Max(aLow - bHigh, bLow - aHigh));
			float dx = a.x - b.x, dz = a.z - b.z;
			return Math.Sqrt(dx * dx + dz * dz + gap * gap) < radius + other.radius;
		}

		/// <summary>How far along the ray it is met, or -1; a capsule that holds the origin is not met.</summary>
		internal float Hit(Vector3 origin, Vector3 direction)
		{
			if (Distance(origin) <= radius) return -1;
			Axis(out Vector3 m, out float low, out float high);
			float best = -1;
			float dx = origin.x - m.x, dz = origin.z - m.z;
			float a = direction.x * direction.x + direction.z * direction.z, b = dx * direction.x + dz * direction.z;
			float disc = b * b - a * (dx * dx + dz * dz - radius * radius);
			if (a > 0 && disc >= 0)
			{
				float t = (-b - (float)Math.Sqrt(disc)) / a, y = origin.y + t * direction.y;
				if (t >= 0 && y >= low && y <= high) best = t;
			}
			foreach (float capY in new[] { low, high })
			{
				Vector3 o = origin - new Vector3(m.x, capY, m.z);
				float half = Vector3.Dot(o, direction), sphere = half * half - Vector3.Dot(o, o) + radius * radius;
				float t = -half - (float)Math.Sqrt(Math.Max(sphere, 0));
				if (sphere >= 0 && t >= 0 && (best < 0 || t < best)) best = t;
			}
			return best;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest non-trigger collider within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			direction = direction.normalized;
			hitInfo = default;
			float nearest = maxDistance;
			bool found = false;
			foreach (CapsuleCollider c in Engine.Colliders().Where(c => !c.isTrigger))
			{
				float t = c.Hit(origin, direction);
				if (t >= 0 && (t < nearest || !found && t <= nearest))
				{
					nearest = t;
					found = true;
					hitInfo = new RaycastHit { transform = c.transform, point = origin + direction * t };
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		internal bool hasDestination;
		private Vector3 target;

		public Vector3 destination
		{
			get => target;
			set { target = value; hasDestination = true; }
		}
	}
}
