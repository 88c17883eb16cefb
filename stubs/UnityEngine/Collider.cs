// Stand-in for the Unity engine's colliders (not the real engine): Collider, BoxCollider, CapsuleCollider and
// WheelCollider. Physics treats each as an axis-aligned box or a sphere around its transform (see Shape).
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		// The Rigidbody on this object or the nearest parent that has one.
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		// World-space centre of a local point, and the world axis-aligned half extents of a local box.
		internal Vector3 WorldPoint(Vector3 local) {
			return transform.position + transform.rotation * Vector3.Scale(local, transform.lossyScale);
		}

		internal Vector3 WorldHalf(Vector3 half) {
			Vector3 s = Vector3.Scale(half, transform.lossyScale);
			Quaternion q = transform.rotation;
			return Abs(q * new Vector3(s.x, 0f, 0f)) + Abs(q * new Vector3(0f, s.y, 0f)) + Abs(q * new Vector3(0f, 0f, s.z));
		}

		static Vector3 Abs(Vector3 v) {
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}

		internal float MaxScale() {
			Vector3 s = transform.lossyScale;
			return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		// Colliders of no other kind count as a sphere of radius 0.5 (scaled).
		internal virtual Shape GetShape() {
			return Shape.Sphere(transform.position, 0.5f * MaxScale());
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Shape GetShape() {
			return Shape.Box(WorldPoint(center), WorldHalf(size * 0.5f));
		}
	}

	public class CapsuleCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		// The box around the capsule.
		internal override Shape GetShape() {
			float h = Math.Max(height * 0.5f, radius);
			Vector3 half = new Vector3(radius, radius, radius);
			if (direction == 0)
				half.x = h;
			else if (direction == 1)
				half.y = h;
			else
				half.z = h;
			return Shape.Box(WorldPoint(center), WorldHalf(half));
		}
	}

	// Drives its attached Rigidbody forward by motor torque and slows it by brake torque (Physics.Simulate);
	// rpm follows the body's forward speed. Takes no part in contacts or raycasts.
	public class WheelCollider : Collider {
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float rpm { get; internal set; }
	}

	// A collider's volume as Physics sees it: an axis-aligned box (half extents) or a sphere (radius).
	internal struct Shape {
		public Vector3 center;
		public Vector3 half;
		public float radius;
		public bool sphere;

		public static Shape Box(Vector3 c, Vector3 half) {
			return new Shape { center = c, half = half, radius = half.magnitude };
		}

		public static Shape Sphere(Vector3 c, float r) {
			return new Shape { center = c, half = new Vector3(r, r, r), radius = r, sphere = true };
		}

		// This shape grown by another's size, so that "other overlaps this" becomes "other's centre is inside".
		public Shape Grow(Shape other) {
			if (sphere)
				return Sphere(center, radius + (other.sphere ? other.radius : other.half.magnitude));
			return Box(center, half + (other.sphere ? new Vector3(other.radius, other.radius, other.radius) : other.half));
		}

		public Shape Moved(Vector3 by) {
			Shape s = this;
			s.center = center + by;
			return s;
		}

		public Vector3 ClosestPoint(Vector3 p) {
			if (sphere) {
				Vector3 d = p - center;
				return d.magnitude <= radius ? p : center + d.normalized * radius;
			}
			return new Vector3(Mathf.Clamp(p.x, center.x - half.x, center.x + half.x),
				Mathf.Clamp(p.y, center.y - half.y, center.y + half.y), Mathf.Clamp(p.z, center.z - half.z, center.z + half.z));
		}

		public bool Contains(Vector3 p) {
			return Vector3.Distance(ClosestPoint(p), p) <= 1e-4f;
		}

		// Distance along a unit direction from origin to where the ray enters this shape, or -1 when it misses
		// (or starts inside).
		public float RayEnter(Vector3 origin, Vector3 dir) {
			if (Contains(origin))
				return -1f;
			if (sphere) {
				Vector3 m = origin - center;
				float b = Vector3.Dot(m, dir), c = m.sqrMagnitude - radius * radius;
				float disc = b * b - c;
				if (disc < 0f)
					return -1f;
				float t = -b - (float)Math.Sqrt(disc);
				return t >= 0f ? t : -1f;
			}
			float tmin = 0f, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
				float d = i == 0 ? dir.x : i == 1 ? dir.y : dir.z;
				float c = i == 0 ? center.x : i == 1 ? center.y : center.z;
				float h = i == 0 ? half.x : i == 1 ? half.y : half.z;
				if (Math.Abs(d) < 1e-9f) {
					if (o < c - h || o > c + h)
						return -1f;
					continue;
				}
				float t1 = (c - h - o) / d, t2 = (c + h - o) / d;
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax)
					return -1f;
			}
			return tmin;
		}
	}
}
