// A stand-in for the Unity engine: axis-aligned box colliders, sphere casts and falling bodies.
using System;
using NV = System.Numerics.Vector3;

namespace UnityEngine
{
	/// <summary>A box of the given size about its object's position, not turned with it.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			NV gap = NV.Abs(transform.position.N - other.transform.position.N), reach = (size.N + other.size.N) / 2;
			return gap.X < reach.X && gap.Y < reach.Y && gap.Z < reach.Z;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 normal;
	}

	public static class Physics
	{
		/// <summary>Sweeps a sphere against solid colliders, leaving out any that it starts inside.</summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (Collider box in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (box.isTrigger)
					continue;
				Vector3 c = box.transform.position;
				float[] centre = { c.x, c.y, c.z }, half = { box.size.x / 2 + radius, box.size.y / 2 + radius, box.size.z / 2 + radius };
				float enter = 0, exit = maxDistance;
				int face = -1;
				bool inside = true;
				for (int a = 0; a < 3 && enter <= exit; a++)
				{
					float low = centre[a] - half[a] - o[a], high = centre[a] + half[a] - o[a];
					inside &= low < 0 && high > 0;
					if (Math.Abs(d[a]) < 1e-6f)
					{
						if (low > 0 || high < 0)
							exit = -1;
						continue;
					}
					float t1 = Math.Min(low / d[a], high / d[a]), t2 = Math.Max(low / d[a], high / d[a]);
					if (t1 > enter)
					{
						enter = t1;
						face = a;
					}
					exit = Math.Min(exit, t2);
				}
				if (inside || face < 0 || enter > exit || enter >= hitInfo.distance)
					continue;
				float[] n = new float[3];
				n[face] = -Math.Sign(d[face]);
				hitInfo = new RaycastHit { distance = enter, normal = new Vector3(n[0], n[1], n[2]) };
			}
			return hitInfo.distance <= maxDistance;
		}
	}

	/// <summary>A non-kinematic body moves by its velocity under gravity.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		NV velocity;

		/// <summary>A push away from the point, falling off to nothing at the radius, as a force over one 0.02 s step.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			NV away = transform.position.N - explosionPosition.N;
			float falloff = 1 - away.Length() / explosionRadius;
			if (falloff > 0 && away != NV.Zero)
				velocity += NV.Normalize(away) * explosionForce * falloff * 0.02f;
		}

		internal void Step(float deltaTime)
		{
			velocity.Y -= 9.81f * deltaTime;
			transform.position = new Vector3(transform.position.N + velocity * deltaTime);
		}
	}
}
