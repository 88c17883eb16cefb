// Stand-in for the Unity engine's NavMeshAgent (not the real engine): walks its object in a straight line to the
// destination at speed, turning toward the way it goes at angularSpeed (Physics.Simulate calls Step each frame).
// There is no mesh: every destination is reachable and the path is found at once.
using System;

namespace UnityEngine {
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float angularSpeed = 120f;
		public float stoppingDistance;
		public bool updatePosition = true;
		public bool updateRotation = true;
		Vector3 target;
		bool hasPath;

		public Vector3 destination {
			get { return hasPath ? target : transform.position; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 target) {
			if (!Running())
				return false;
			this.target = target;
			hasPath = true;
			return true;
		}

		public bool pathPending { get { return false; } }

		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

		// Straight-line distance left to the destination (0 with no path).
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

		// The velocity it wants: toward the destination at speed until within the stopping distance.
		public Vector3 desiredVelocity {
			get {
				if (!hasPath || remainingDistance <= stoppingDistance)
					return Vector3.zero;
				return (target - transform.position).normalized * speed;
			}
		}

		bool Running() {
			return enabled && gameObject.activeInHierarchy;
		}

		// An agent found turned off forgets its path, as the engine's does.
		internal void Step(float dt) {
			if (!Running())
				hasPath = false;
			if (!hasPath)
				return;
			Vector3 pos = transform.position;
			Vector3 next = Vector3.MoveTowards(pos, target, speed * dt);
			Vector3 flat = new Vector3(next.x - pos.x, 0f, next.z - pos.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
			if (updatePosition)
				transform.position = next;
		}
	}

	public enum NavMeshPathStatus {
		PathComplete,
		PathPartial,
		PathInvalid
	}
}
