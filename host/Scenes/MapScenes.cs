using UnityEngine;

// The map scenes that LoadingScript loads (ObjectiveScreen.GetScreenName's names): for now each is just a
// named root; the level issues fill them.
public static class MapScenes {
	public static readonly string[] Names = { "BridgeMap", "TownMap", "ForestMap", "BunkerMap", "VillageMap", "TankMap_1", "TankMap_2", "ChallengeMap" };

	public static void Build(string name) {
		if (name.StartsWith("TankMap")) { TankMap.Build(); return; }
		new GameObject(name);
	}
}
