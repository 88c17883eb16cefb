// Stand-in for the Unity engine's Physics (not the real engine): raycasts and sphere overlaps against the enabled
// colliders of active scene objects, each seen as an axis-aligned box or a sphere (Collider.GetShape); and the
// per-frame step (Simulate) that moves nav agents, wheeled and free bodies, and sends trigger/collision messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static class Physics {
		const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// Layer pairs that never touch. The game's bullet and grenade layers pass through each other, and the
		// player's own shots through the player (the real project sets this in its collision matrix).
		static readonly HashSet<int> ignored = new HashSet<int>();

		static Physics() {
			string[] shots = { "PlayerBullet", "PlayerGrenade", "PlayerAIBullet", "EnemyBullet", "EnemyGrenade" };
			foreach (string a in shots) {
				foreach (string b in shots)
					ignored.Add(Key(LayerMask.NameToLayer(a), LayerMask.NameToLayer(b)));
				if (a.StartsWith("Player"))
					ignored.Add(Key(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer(a)));
			}
		}

		static int Key(int layer1, int layer2) {
			return Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
		}

		static bool Ignored(int layer1, int layer2) {
			return ignored.Contains(Key(layer1, layer2));
		}

		// A collider taking part in contacts and queries, with its body and volume at the time it was listed.
		class Entry {
			public Collider c;
			public Rigidbody rb;
			public Shape s;
		}

		// Enabled colliders (not wheels) of active scene objects.
		static List<Entry> Colliders() {
			List<Entry> list = new List<Entry>();
			foreach (Collider c in Live<Collider>()) {
				if (c.enabled && !(c is WheelCollider))
					list.Add(new Entry { c = c, rb = c.attachedRigidbody, s = c.GetShape() });
			}
			return list;
		}

		static List<T> Live<T>(bool activeOnly = true) where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in EngineHost.SceneObjects.ToList()) {
				if (go != null && (go.activeInHierarchy || !activeOnly))
					list.AddRange(go.GetComponents<T>());
			}
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		// The nearest collider the ray enters within distance (triggers too; not one the ray starts inside).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f)
				return false;
			float best = distance;
			foreach (Entry e in Colliders()) {
				if ((layerMask & (1 << e.c.gameObject.layer)) == 0)
					continue;
				float t = e.s.RayEnter(origin, dir);
				if (t >= 0f && t <= best) {
					best = t;
					hitInfo.collider = e.c;
					hitInfo.distance = t;
					hitInfo.point = origin + dir * t;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			Shape probe = Shape.Sphere(position, radius);
			return Colliders().Where(e => e.s.Grow(probe).Contains(position)).Select(e => e.c).ToArray();
		}

		// Pairs of colliders touching after the last step, with whether the touch is a trigger one.
		static Dictionary<Pair, bool> touching = new Dictionary<Pair, bool>();

		// One physics step of dt seconds, called by EngineHost.Step at each fixed step: agents walk, wheels drive, free
		// bodies move (and fall), then touches are found and their messages sent.
		internal static void Simulate(float dt) {
			if (dt <= 0f)
				return;
			foreach (NavMeshAgent agent in Live<NavMeshAgent>(false))
				agent.Step(dt);
			HashSet<Rigidbody> wheeled = new HashSet<Rigidbody>(ReferenceEqualityComparer.Instance);
			foreach (WheelCollider wheel in Live<WheelCollider>()) {
				if (wheel.enabled && Drive(wheel, dt))
					wheeled.Add(wheel.attachedRigidbody);
			}

			List<Entry> entries = Colliders();
			Dictionary<Rigidbody, Vector3> moved = new Dictionary<Rigidbody, Vector3>(ReferenceEqualityComparer.Instance);
			foreach (Rigidbody rb in Live<Rigidbody>()) {
				if (rb.isKinematic)
					continue;
				if (rb.useGravity && !wheeled.Contains(rb) && !Held(rb, entries))
					rb.velocity = rb.velocity + gravity * dt;
				rb.velocity = rb.FreeVelocity();
				Vector3 step = rb.velocity * dt;
				if (step.sqrMagnitude > 0f) {
					rb.transform.position = rb.transform.position + step;
					moved[rb] = step;
				}
			}
			Contacts(Colliders(), moved);
		}

		// Not pulled down: walking on a nav agent, or resting on a still (bodiless) solid collider, which also
		// stops its fall.
		static bool Held(Rigidbody rb, List<Entry> entries) {
			NavMeshAgent agent = rb.GetComponent<NavMeshAgent>();
			if (agent != null && agent.enabled)
				return true;
			foreach (Entry mine in entries) {
				if (mine.c.isTrigger || !ReferenceEquals(mine.rb, rb))
					continue;
				foreach (Entry e in entries) {
					if (!e.c.isTrigger && e.rb == null && !Ignored(e.c.gameObject.layer, mine.c.gameObject.layer) && Touch(mine.s, e.s, Vector3.zero) >= 0f) {
						if (rb.velocity.y < 0f)
							rb.velocity = new Vector3(rb.velocity.x, 0f, rb.velocity.z);
						return true;
					}
				}
			}
			return false;
		}

		// Motor torque pushes the wheel's body along its forward, brake torque slows it, and the wheels keep it from
		// sliding any other way; rpm follows the speed.
		static bool Drive(WheelCollider wheel, float dt) {
			Rigidbody rb = wheel.attachedRigidbody;
			if (rb == null || rb.isKinematic || wheel.radius <= 0f)
				return false;
			Vector3 forward = rb.transform.rotation * Vector3.forward;
			float speed = Vector3.Dot(rb.velocity, forward);
			float mass = Math.Max(rb.mass, 1e-4f);
			float dv = wheel.motorTorque / wheel.radius / mass * dt;
			float brake = Math.Min(Math.Abs(speed + dv), wheel.brakeTorque / wheel.radius / mass * dt);
			dv -= Math.Sign(speed + dv) * brake;
			rb.velocity = forward * (speed + dv);
			wheel.rpm = (speed + dv) / (2f * Mathf.PI * wheel.radius) * 60f;
			return true;
		}

		// Finds the touching pairs (a moving body also touches what it passed through this step), then sends
		// OnTriggerEnter/OnTriggerExit and OnCollisionEnter to both sides' objects.
		static void Contacts(List<Entry> colliders, Dictionary<Rigidbody, Vector3> moved) {
			Dictionary<Pair, bool> now = new Dictionary<Pair, bool>();
			List<Action> messages = new List<Action>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i].c, b = colliders[j].c;
					Rigidbody ra = colliders[i].rb, rb = colliders[j].rb;
					bool trigger = a.isTrigger || b.isTrigger;
					// A trigger touch needs a body on one side, a solid one a body that is not kinematic.
					if (ReferenceEquals(ra, rb) || Ignored(a.gameObject.layer, b.gameObject.layer) || (!trigger && !Free(ra) && !Free(rb)))
						continue;
					Vector3 da = Moved(ra, moved), db = Moved(rb, moved), d = da - db;
					Shape sa = colliders[i].s, sb = colliders[j].s;
					float t = Touch(sa, sb, d);
					if (t < 0f)
						continue;
					if (!trigger && t < 1f) {
						// Put the moving body(s) back where they first touched.
						if (Free(ra))
							ra.transform.position = ra.transform.position - da * (1f - t);
						if (Free(rb))
							rb.transform.position = rb.transform.position - db * (1f - t);
					}
					Pair p = new Pair(a, b);
					now[p] = trigger;
					if (touching.ContainsKey(p))
						continue;
					if (trigger) {
						messages.Add(() => Send(a, "OnTriggerEnter", b));
						messages.Add(() => Send(b, "OnTriggerEnter", a));
					} else {
						// Where they met: the bigger one's nearest point to the smaller one's centre, and the smaller
						// one's nearest to that, placed as they were then.
						Shape ta = sa.Moved(da * (t - 1f)), tb = sb.Moved(db * (t - 1f));
						if (ta.radius > tb.radius) {
							Shape x = ta;
							ta = tb;
							tb = x;
						}
						Vector3 onB = tb.ClosestPoint(ta.center);
						Vector3 point = (onB + ta.ClosestPoint(onB)) * 0.5f;
						messages.Add(() => Send(a, "OnCollisionEnter", new Collision(b, point)));
						messages.Add(() => Send(b, "OnCollisionEnter", new Collision(a, point)));
					}
				}
			}
			foreach (KeyValuePair<Pair, bool> old in touching) {
				Pair p = old.Key;
				if (old.Value && !now.ContainsKey(p) && Present(p.a) && Present(p.b)) {
					messages.Add(() => Send(p.a, "OnTriggerExit", p.b));
					messages.Add(() => Send(p.b, "OnTriggerExit", p.a));
				}
			}
			touching = now;
			foreach (Action m in messages)
				m();
		}

		// When in this step shape a (moved by d relative to b) first touched b, as a fraction of the step: 1 when
		// touching at its end, -1 when not touching at all. A box is grown by the other shape, not a sphere by a box.
		static float Touch(Shape a, Shape b, Vector3 d) {
			if (b.sphere && !a.sphere)
				return Touch(b, a, -d);
			Shape grown = b.Grow(a);
			if (grown.Contains(a.center))
				return 1f;
			float len = d.magnitude;
			float t = len > 0f ? grown.RayEnter(a.center - d, d / len) : -1f;
			return t < 0f || t > len ? -1f : t / len;
		}

		static bool Free(Rigidbody rb) {
			return rb != null && !rb.isKinematic;
		}

		static Vector3 Moved(Rigidbody rb, Dictionary<Rigidbody, Vector3> moved) {
			Vector3 d;
			return rb != null && moved.TryGetValue(rb, out d) ? d : Vector3.zero;
		}

		static bool Present(Collider c) {
			return c != null && c.enabled && c.gameObject.activeInHierarchy;
		}

		// To the collider's object, and to its body's object when that is another one.
		static void Send(Collider c, string message, object arg) {
			if (c == null)
				return;
			GameObject go = c.gameObject;
			Rigidbody rb = c.attachedRigidbody;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != go && rb.gameObject != null)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// An unordered pair of colliders, compared by reference.
		struct Pair : IEquatable<Pair> {
			public readonly Collider a, b;

			public Pair(Collider a, Collider b) {
				this.a = a;
				this.b = b;
			}

			public bool Equals(Pair o) {
				return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
			}

			public override bool Equals(object o) {
				return o is Pair && Equals((Pair)o);
			}

			public override int GetHashCode() {
				return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
			}
		}
	}
}
