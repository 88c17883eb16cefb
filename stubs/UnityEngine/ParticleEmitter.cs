// Stand-in for the Unity engine's legacy ParticleEmitter (not the real engine): whether it is emitting; nothing is drawn.
namespace UnityEngine {
	public class ParticleEmitter : Component {
		public bool emit = true;
	}
}
