using UnityEngine;

// The map scenes that LoadingScript loads (ObjectiveScreen.GetScreenName's names): the on-foot maps, the tank
// maps and the challenge map, each built by its own builder.
public static class MapScenes {
	public static readonly string[] Names = { "BridgeMap", "TownMap", "ForestMap", "BunkerMap", "VillageMap", "TankMap_1", "TankMap_2", "ChallengeMap" };

	public static void Build(string name) {
		if (name.StartsWith("TankMap")) { TankMap.Build(); return; }
		if (System.Array.IndexOf(FootMap.Names, name) >= 0) { FootMap.Build(name); return; }
		if (name == "ChallengeMap") FootMap.BuildChallenge();
	}
}
