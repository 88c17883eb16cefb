using UnityEngine;
using static SceneParts;

// ScreensScene, the level screens: the India and Pakistan level screens (five main level buttons each),
// the five sub-level screens, the mission briefing, and the challenge level and sub-level screens.
public static partial class ScreensScene {
	static readonly string[] levelFields = { "levelOneButton", "levelTwoButton", "levelThreeButton", "levelfourButton", "levelfiveButton" };

	static void BuildLevels() {
		IndiaLevelScreenScript s = Screen<IndiaLevelScreenScript>(level);
		UIButton[] b = LevelButtons("Level_", level, false);
		s.levelOneButton = b[0]; s.levelTwoButton = b[1]; s.levelThreeButton = b[2]; s.levelfourButton = b[3]; s.levelfiveButton = b[4];
		s.googleAnalytics = ga;
		s.storeBtn = Button("Level_storeBtn", level); s.bankBtn = Button("Level_bankBtn", level);
		s.backBtn = Button("Level_backBtn", level); s.getFreeBtn = Button("Level_getFreeBtn", level);
		s.dollarLable = Label("Level_dollarLable", level); s.coinLable = Label("Level_coinLable", level);
		s.achivedBatchLable = Label("Level_achivedBatchLable", level);
		// t 5: the localised unlock text raises OnTextSet, and the screen writes it with the stars through arabicFix.
		Localized(s.unlockTextLable = Label("Level_unlockTextLable", level), "Unlock_Text", 5);
		s.arabicFix = Add<Fix3dTextCS>(Label("Level_unlockText", level).gameObject);
		s.subLevel1 = subLevels[0]; s.subLevel2 = subLevels[1]; s.subLevel3 = subLevels[2]; s.subLevel4 = subLevels[3]; s.subLevel5 = subLevels[4];
		s.indmenuScreen = indMenu; s.pakmenuScreen = pakMenu; s.levelScreen = level; s.storeScreen = store;

		// No screen or field leads here (both menus and the router open IndiaLevelScreen); linked as its code reads.
		PakistanLevelScreenScript p = Screen<PakistanLevelScreenScript>(pakLevel);
		b = LevelButtons("PakLevel_", pakLevel, false);
		p.levelOneButton = b[0]; p.levelTwoButton = b[1]; p.levelThreeButton = b[2]; p.levelfourButton = b[3]; p.levelfiveButton = b[4];
		p.storeBtn = Button("PakLevel_storeBtn", pakLevel); p.bankBtn = Button("PakLevel_bankBtn", pakLevel);
		p.backBtn = Button("PakLevel_backBtn", pakLevel);
		p.dollarLable = Label("PakLevel_dollarLable", pakLevel); p.coinLable = Label("PakLevel_coinLable", pakLevel);
		p.achivedBatchLable = Label("PakLevel_achivedBatchLable", pakLevel);
		p.subLevel1 = subLevels[0]; p.subLevel2 = subLevels[1]; p.subLevel3 = subLevels[2]; p.subLevel4 = subLevels[3]; p.subLevel5 = subLevels[4];
		p.menuScreen = pakMenu; p.levelScreen = pakLevel; p.storeScreen = store;

		ObjectiveScreen o = Screen<ObjectiveScreen>(objective);
		for (int i = 0; i < 5; i++) {
			GameObject go = subLevels[i];
			string n = go.name + "_";
			SubLeveScript sub = Screen<SubLeveScript>(go);
			// One button a mission; a click selects it and opens the briefing.
			SubLevel(sub, i, n, CurrentData.GetInstance().CurrentDataObj.GetMainLevelData(i).GetNoOfSubLevels());
			sub.achivedBatchLable = Label(n + "achivedBatchLable", go);
			sub.indiaLevelScreen = level; sub.indiaScript = s; sub.objectiveScreen = o;
		}

		o.googleAnalytics = ga;
		o.startBtn = Button("Objective_startBtn", objective); o.backBtn = Btn("Objective_backBtn", objective);
		o.objectivesList = new UILabel[3];
		for (int i = 0; i < 3; i++) Localized(o.objectivesList[i] = Label("Objective_objective" + (i + 1), objective));
		o.indiaLeveScreen = level; o.objectiveScreen = objective;
	}

	static void BuildChallenge() {
		ChallengeLevelScreenScript c = Screen<ChallengeLevelScreenScript>(chLevel);
		UIButton[] b = LevelButtons("ChLevel_", chLevel, true);
		c.levelOneButton = b[0]; c.levelTwoButton = b[1]; c.levelThreeButton = b[2]; c.levelfourButton = b[3]; c.levelfiveButton = b[4];
		c.googleAnalytics = ga;
		c.storeBtn = Button("ChLevel_storeBtn", chLevel); c.bankBtn = Button("ChLevel_bankBtn", chLevel);
		c.backBtn = Button("ChLevel_backBtn", chLevel); c.getFreeBtn = Button("ChLevel_getFreeBtn", chLevel);
		c.dollarLable = Label("ChLevel_dollarLable", chLevel); c.coinLable = Label("ChLevel_coinLable", chLevel);
		c.totalScoreLable = Label("ChLevel_totalScoreLable", chLevel);
		c.subLevel1 = chSubLevels[0]; c.subLevel2 = chSubLevels[1]; c.subLevel3 = chSubLevels[2]; c.subLevel4 = chSubLevels[3]; c.subLevel5 = chSubLevels[4];
		c.indMenuScreen = indMenu; c.pakMenuScreen = pakMenu; c.levelScreen = chLevel; c.storeScreen = store;

		for (int i = 0; i < 5; i++) {
			GameObject go = chSubLevels[i];
			string n = "ChSubLevel" + (i + 1) + "_";
			ChallengeSubLevelScript sub = Screen<ChallengeSubLevelScript>(go);
			// One button a wave level; a click starts it through the loading scene.
			SubLevel(sub, i, n, CurrentData.GetInstance().CurrentDataObj.GetChallengeMainLevelData(i).GetNoOfSubLevels());
			sub.totalScoreLable = Label(n + "totalScoreLable", go);
			sub.challengeLevelScreen = chLevel; sub.challengeLevelScreenScript = c;
		}
	}

	// A sub-level screen's parts that SubLeveScript and ChallengeSubLevelScript name alike: its main level, the back,
	// store, bank and get-free buttons, the money labels, the store, and PREFIXmission1... (one a mission).
	static void SubLevel(dynamic sub, int main, string n, int missions) {
		GameObject go = ((Component)sub).gameObject;
		sub.mainLevelNo = main; sub.googleAnalytics = ga;
		sub.backBtn = Button(n + "backBtn", go); sub.storeBtn = Button(n + "storeBtn", go); sub.bankBtn = Button(n + "bankBtn", go);
		sub.getFreeBtn = Btn(n + "getFreeBtn", go);
		sub.dollarLable = Label(n + "dollarLable", go); sub.coinLable = Label(n + "coinLable", go);
		sub.storeScreen = store;
		UIButton[] buttons = new UIButton[missions];
		for (int j = 0; j < missions; j++) buttons[j] = Button(n + "mission" + (j + 1), go);
		sub.missionBtns = buttons;
	}

	// Five main level buttons, each with the lock, play, medal (or score) parts its LevelBtnManager
	// (or ChallengeMainLevelButton) switches.
	static UIButton[] LevelButtons(string p, GameObject parent, bool challenge) {
		UIButton[] b = new UIButton[5];
		for (int i = 0; i < 5; i++) {
			b[i] = Button(p + levelFields[i], parent);
			GameObject go = b[i].gameObject;
			string n = go.name + "_";
			GameObject lockSprite = Add<UISprite>(Obj(n + "lockSprite", go)).gameObject;
			GameObject playLable = Label(n + "playLable", go, "PLAY").gameObject;
			if (challenge) {
				ChallengeMainLevelButton m = Add<ChallengeMainLevelButton>(go);
				m.mainLevelNo = i; m.lockSprite = lockSprite; m.playLable = playLable; m.scoreLable = Label(n + "scoreLable", go);
			} else {
				LevelBtnManager m = Add<LevelBtnManager>(go);
				m.mainLevelNo = i; m.lockSprite = lockSprite; m.playLable = playLable;
				m.achiveBatchLable = Label(n + "achiveBatchLable", go); m.batch = Add<UISprite>(Obj(n + "batch", go));
			}
		}
		return b;
	}
}
