// Stand-in for the Unity engine's LayerMask (not the real engine): a bit mask of layers, and the layer names the
// game uses mapped to fixed indices (the built-in ones as in a new project, the game's own from 8 up).
using System;

namespace UnityEngine {
	public struct LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
			"Player", "PlayerBullet", "PlayerGrenade", "PlayerAIBullet", "EnemyBullet", "EnemyGrenade" };

		int mask;

		public static int NameToLayer(string layerName) {
			return Array.IndexOf(names, layerName);
		}

		public static implicit operator LayerMask(int intVal) {
			LayerMask m;
			m.mask = intVal;
			return m;
		}

		public static implicit operator int(LayerMask mask) {
			return mask.mask;
		}
	}
}
