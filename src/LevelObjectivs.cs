using UnityEngine;

/// <summary>
/// A mission's objectives in order. The screens and calculators fill three medal slots: without a
/// target they read objectives 0 to 2; with one, slot 1 is the target's and they read objectives 0
/// and 1. Objective 0 is normally VICTORY.
/// </summary>
public class LevelObjectivs {
	private Objective[] objectives;

	public LevelObjectivs(Objective[] objectives) {
		this.objectives = objectives;
	}

	public Objective[] GetObjectives() {
		return objectives;
	}
}
