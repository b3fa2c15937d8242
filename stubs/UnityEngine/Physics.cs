// Stand-in for the Unity engine (not the engine itself): a perspective camera, sphere and box
// colliders, ray casts and trigger overlaps, with only the members that the game scripts, the
// example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public abstract class Collider : Component
	{
		internal Vector3 center { get { return transform.position; } }

		// Distance along the ray to where it enters this collider, or -1.
		internal abstract float Enter (Ray ray, out Vector3 normal);

		internal abstract Vector3 Closest (Vector3 point);

		internal static bool Overlap (Collider a, Collider b)
		{
			if (a is BoxCollider p && b is BoxCollider q) {
				Vector3 d = p.center - q.center, s = (p.size + q.size) * 0.5f;
				return MathF.Abs (d.x) <= s.x && MathF.Abs (d.y) <= s.y && MathF.Abs (d.z) <= s.z;
			}
			if (b is SphereCollider sphere) return Vector3.Distance (a.Closest (sphere.center), sphere.center) <= sphere.radius;
			return Overlap (b, a);
		}
	}

	// A sphere about the transform's position.
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Closest (Vector3 point)
		{
			Vector3 d = point - center;
			return d.magnitude <= radius ? point : center + d.normalized * radius;
		}

		internal override float Enter (Ray ray, out Vector3 normal)
		{
			Vector3 oc = ray.origin - center;
			float b = Vector3.Dot (oc, ray.direction), c = Vector3.Dot (oc, oc) - radius * radius, disc = b * b - c;
			float t = disc < 0 || c < 0 ? -1 : -b - MathF.Sqrt (disc);
			normal = (ray.origin + ray.direction * t - center).normalized;
			return t;
		}
	}

	// An axis-aligned box about the transform's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 Closest (Vector3 point)
		{
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			return new Vector3 (Math.Clamp (point.x, min.x, max.x), Math.Clamp (point.y, min.y, max.y), Math.Clamp (point.z, min.z, max.z));
		}

		internal override float Enter (Ray ray, out Vector3 normal)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { center.x, center.y, center.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++) {
				if (d [i] == 0) {
					if (MathF.Abs (o [i] - c [i]) > h [i]) enter = float.PositiveInfinity;
					continue;
				}
				float t1 = (c [i] - h [i] - o [i]) / d [i], t2 = (c [i] + h [i] - o [i]) / d [i];
				if (MathF.Min (t1, t2) > enter) { enter = MathF.Min (t1, t2); axis = i; }
				exit = MathF.Min (exit, MathF.Max (t1, t2));
			}
			float[] n = new float [3];
			n [axis] = d [axis] > 0 ? -1 : 1;
			normal = new Vector3 (n [0], n [1], n [2]);
			return enter >= 0 && enter <= exit ? enter : -1;
		}
	}

	public static class Physics
	{
		// The nearest collider that the ray enters within maxDistance; a ray that starts inside a
		// collider does not hit it.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float best = maxDistance;
			foreach (Collider collider in Host.Live<Collider> ()) {
				float t = collider.Enter (ray, out Vector3 normal);
				if (t >= 0 && t <= best) {
					best = t;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, normal = normal, collider = collider };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, maxDistance);
		}
	}

	// A perspective camera at its transform; fieldOfView is vertical, in degrees.
	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag ("MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		float focal { get { return Screen.height * 0.5f / MathF.Tan (fieldOfView * MathF.PI / 360f); } }

		Quaternion inverse { get { Quaternion q = transform.rotation; return new Quaternion (-q.x, -q.y, -q.z, q.w); } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = inverse * (position - transform.position);
			return new Vector3 (Screen.width * 0.5f + local.x / local.z * focal, Screen.height * 0.5f + local.y / local.z * focal, local.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 local = new Vector3 ((position.x - Screen.width * 0.5f) / focal, (position.y - Screen.height * 0.5f) / focal, 1);
			return new Ray (transform.position, transform.rotation * local);
		}
	}
}
