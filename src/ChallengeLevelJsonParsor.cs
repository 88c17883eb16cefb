using UnityEngine;
using SimpleJSON;

/// <summary>
/// Lazy singleton that builds the chosen challenge sub level from Resources/JSONFile/Challenge: one
/// file per main level, "ChallengeLevel_1" for main level 0, with the map type, the checkpoint its
/// waves are fought from and, per sub level, the number of waves and the reward.
/// </summary>
public class ChallengeLevelJsonParsor {
	public const string SUB_LEVELS = "sub_levels";

	private static ChallengeLevelJsonParsor obj;
	private string path = "JSONFile/Challenge/ChallengeLevel_";
	private int mainLevelNo;
	private int subLevelNo;

	private ChallengeLevelJsonParsor() {
	}

	public static ChallengeLevelJsonParsor GetInstance() {
		if(obj == null)
			obj = new ChallengeLevelJsonParsor();
		return obj;
	}

	/// <summary>
	/// Chooses sub level subLevelNo of main level mainLevelNo (both 0-based) for the next
	/// getChallengeLevel.
	/// </summary>
	public void SelectLevel(int mainLevelNo, int subLevelNo) {
		this.mainLevelNo = mainLevelNo;
		this.subLevelNo = subLevelNo;
	}

	/// <summary>
	/// Builds the chosen sub level anew on each call, so its score starts at 0 on every play. The
	/// ChallengeLevelScript constructor switches Game to a challenge map, so only the challenge map
	/// calls this.
	/// </summary>
	public ChallengeLevelScript getChallengeLevel() {
		LevelJsonParsor parser = LevelJsonParsor.getInstance();
		JSONNode node = parser.ParseFile(path + (mainLevelNo + 1));
		JSONNode subLevel = node[SUB_LEVELS][subLevelNo];
		return new ChallengeLevelScript(mainLevelNo, subLevelNo, node[ChallengeLevelScript.MAP_TYPE].AsInt, subLevel[ChallengeLevelScript.NO_OF_WAVES].AsInt,
		                                subLevel[ChallengeLevelScript.REWARD_VALUE].AsInt, parser.GetCheckPoints(node[CheckPointScript.CHECK_POINTS]));
	}
}
