// Stand-in for the Unity engine's MonoBehaviour and coroutines (not the real engine): the Awake/OnEnable/OnDisable
// life cycle, Invoke by method name in scaled time, and coroutines resumed once a frame after Update (null = next
// frame, WaitForSeconds in scaled time, WWW and AsyncOperation until done, nested coroutines), stopped when the
// object is deactivated or destroyed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;

		public bool useGUILayout { get; set; }

		public static void print(object message) {
			Debug.Log(message);
		}

		// Awake on first activation, then OnEnable/OnDisable as "active in hierarchy and enabled" changes.
		internal void Refresh() {
			if (destroyed || go == null || go.isAsset || EngineHost.Holding)
				return;
			if (!awoken && go.activeInHierarchy) {
				awoken = true;
				Messages.Call(this, "Awake");
			}
			bool want = awoken && on && !destroyed && go.activeInHierarchy;
			if (want && !live) {
				live = true;
				Messages.Call(this, "OnEnable");
			} else if (!want && live) {
				live = false;
				Messages.Call(this, "OnDisable");
			}
			if (!go.activeInHierarchy)
				StopAllCoroutines();
		}

		public void Invoke(string methodName, float time) {
			EngineHost.invokes.Add(new Invocation { owner = this, method = methodName, at = Time.now + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			EngineHost.invokes.Add(new Invocation { owner = this, method = methodName, at = Time.now + time, rate = repeatRate, repeat = true });
		}

		public void CancelInvoke() {
			EngineHost.invokes.RemoveAll(i => i.owner == this);
		}

		public void CancelInvoke(string methodName) {
			EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName) {
			return EngineHost.invokes.Exists(i => i.owner == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(this, routine);
			if (go == null || go.isAsset || !go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				c.done = true;
				return c;
			}
			EngineHost.routines.Add(c);
			c.Advance();
			return c;
		}

		// Like Unity 4, this stops only coroutines started by name, which the code never does.
		public void StopCoroutine(string methodName) {
		}

		public void StopAllCoroutines() {
			foreach (Coroutine c in EngineHost.routines)
				if (c.owner == this)
					c.done = true;
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		double until;
		int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			if (routine != null)
				stack.Push(routine);
		}

		internal bool Ready() {
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) {
				done = true;
				return false;
			}
			if (Time.frameCount <= frame)
				return false;
			if (waitFor is WaitForSeconds)
				return Time.now + 1e-5 >= until;
			if (waitFor is Coroutine)
				return ((Coroutine)waitFor).done;
			if (waitFor is WWW)
				return ((WWW)waitFor).isDone;
			if (waitFor is AsyncOperation)
				return ((AsyncOperation)waitFor).isDone;
			return true;
		}

		// Runs the routine to its next yield; a yielded IEnumerator runs nested at once.
		internal void Advance() {
			while (stack.Count > 0 && !done) {
				IEnumerator e = stack.Peek();
				bool more;
				try {
					more = e.MoveNext();
				} catch (Exception x) {
					Debug.LogException(x);
					done = true;
					return;
				}
				if (!more) {
					stack.Pop();
					continue;
				}
				waitFor = e.Current;
				if (waitFor is IEnumerator) {
					stack.Push((IEnumerator)waitFor);
					continue;
				}
				frame = Time.frameCount;
				if (waitFor is WaitForSeconds)
					until = Time.now + ((WaitForSeconds)waitFor).seconds;
				return;
			}
			done = true;
		}
	}
}
