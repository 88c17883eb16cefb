// Stand-in for the Unity engine's Animator (not the real engine): there is no controller asset, so it is a store
// of parameters plus a current state that Play sets (by hash or by full name, e.g. "Base Layer.Run"); state
// changes are instant, never in transition.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		public bool applyRootMotion;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		int state;

		// 32-bit FNV-1a of the name: the same name always gives the same number.
		public static int StringToHash(string name) {
			uint h = 2166136261;
			foreach (char c in name) {
				h ^= c;
				h *= 16777619;
			}
			return (int)h;
		}

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }

		// A trigger stays set (no transition here consumes it).
		public void SetTrigger(string name) { bools[name] = true; }

		public void Play(int stateNameHash) { state = stateNameHash; }
		public void Play(string stateName) { state = StringToHash(stateName); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo(state);
		}

		public bool IsInTransition(int layerIndex) {
			return false;
		}
	}

	public struct AnimatorStateInfo {
		internal AnimatorStateInfo(int nameHash) {
			this.nameHash = nameHash;
		}

		public int nameHash { get; private set; }
	}
}
