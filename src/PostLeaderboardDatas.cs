/*
 * Sends scores to leaderboards through PlayGameServices.submitScore, with each method fixed to one
 * ID from LeaderboardIDs. The coin, dollar and head-shot methods read the value from a Data
 * object, while the medal, challenge and event-wave methods take the number directly. Nothing is
 * stored or compared here; each call submits whatever value it is given.
 */
using UnityEngine;

public class PostLeaderboardDatas
{
	
	/// <summary>
	/// Holds no state; every method is static, so no instance is needed.
	/// </summary>
	public PostLeaderboardDatas ()
	{}
	
	/// <summary>
	/// Submits data.Coins as it stands at call time. A null data throws NullReferenceException
	/// before anything is sent, and the same holds for the two Data methods below.
	/// </summary>
	public static void PostCoinsDataOnLeadeeboard(Data data){
		PlayGameServices.submitScore(LeaderboardIDs.COIN_LB_ID, data.Coins);
	}

	public static void PostDollorsDataOnLeadeeboard(Data data){
		PlayGameServices.submitScore(LeaderboardIDs.DOLLOR_LB_ID, data.Dollar);
	}

	public static void PostHeadShotsDataOnLeaderboard(Data data){
		PlayGameServices.submitScore(LeaderboardIDs.HEAD_SHOT_LB_ID, data.HeadShot);
	}
	
	/// <summary>
	/// Unlike the three methods above, medals arrive as a plain int rather than being read from
	/// Data.
	/// </summary>
	public static void PostMedalsDataOnLeadeeboard(int medals){
		PlayGameServices.submitScore(LeaderboardIDs.MEDELS_LB_ID, medals);
	}
	
	/// <summary>
	/// Challenge levels one to five each have a dedicated method; the level is set by the method
	/// name, not passed as an argument.
	/// </summary>
	public static void PostChallengeLevelOneDataOnLeadeeboard(int score){
		PlayGameServices.submitScore(LeaderboardIDs.CHALLENGE_1_LB_ID, score);
	}
	
	public static void PostChallengeLevelTwoDataOnLeadeeboard(int score){
		PlayGameServices.submitScore(LeaderboardIDs.CHALLENGE_2_LB_ID, score);
	}
	
	public static void PostChallengeLevelThreeDataOnLeadeeboard(int score){
		PlayGameServices.submitScore(LeaderboardIDs.CHALLENGE_3_LB_ID, score);
	}
	
	public static void PostChallengeLevelFourDataOnLeadeeboard(int score){
		PlayGameServices.submitScore(LeaderboardIDs.CHALLENGE_4_LB_ID, score);
	}
	
	public static void PostChallengeLevelFiveDataOnLeadeeboard(int score){
		PlayGameServices.submitScore(LeaderboardIDs.CHALLENGE_5_LB_ID, score);
	}
	
	//	============SUB LEVELS============
	
	public static void PostChallangeSubleveDataOnLeadeeboard(int level, int score){
		// level is zero-based and the board number is always level + 1: 0 posts to
		// EVENT_WAVE1_LB_ID, 9 to EVENT_WAVE10_LB_ID and 39 to EVENT_WAVE40_LB_ID.
		switch (level) {
		case 0:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE1_LB_ID, score);
			break;
		case 1:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE2_LB_ID, score);	
			break;
		case 2:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE3_LB_ID, score);		
			break;
		case 3:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE4_LB_ID, score);	
			break;
		case 4:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE5_LB_ID, score);
			break;
		case 5:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE6_LB_ID, score);	
			break;
		case 6:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE7_LB_ID, score);		
			break;
		case 7:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE8_LB_ID, score);	
			break;
		case 8:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE9_LB_ID, score);
			break;
		case 9:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE10_LB_ID, score);	
			break;
		// Example: passing level 10 submits to the eleventh event board.
		case 10:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE11_LB_ID, score);		
			break;
		case 11:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE12_LB_ID, score);	
			break;
		case 12:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE13_LB_ID, score);
			break;
		case 13:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE14_LB_ID, score);	
			break;
		case 14:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE15_LB_ID, score);		
			break;
		case 15:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE16_LB_ID, score);	
			break;
		case 16:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE17_LB_ID, score);
			break;
		case 17:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE18_LB_ID, score);	
			break;
		case 18:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE19_LB_ID, score);		
			break;
		case 19:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE20_LB_ID, score);	
			break;
		// Level 20 starts the third block of ten boards, EVENT_WAVE21 to EVENT_WAVE30.
		case 20:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE21_LB_ID, score);
			break;
		case 21:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE22_LB_ID, score);	
			break;
		case 22:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE23_LB_ID, score);		
			break;
		case 23:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE24_LB_ID, score);	
			break;
		case 24:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE25_LB_ID, score);
			break;
		case 25:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE26_LB_ID, score);	
			break;
		case 26:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE27_LB_ID, score);		
			break;
		case 27:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE28_LB_ID, score);	
			break;
		case 28:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE29_LB_ID, score);
			break;
		case 29:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE30_LB_ID, score);	
			break;
		// Level 30 starts the last block, which ends at level 39.
		case 30:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE31_LB_ID, score);		
			break;
		case 31:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE32_LB_ID, score);	
			break;
		case 32:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE33_LB_ID, score);
			break;
		case 33:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE34_LB_ID, score);	
			break;
		case 34:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE35_LB_ID, score);		
			break;
		case 35:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE36_LB_ID, score);	
			break;
		case 36:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE37_LB_ID, score);
			break;
		case 37:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE38_LB_ID, score);	
			break;
		case 38:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE39_LB_ID, score);		
			break;
		case 39:
			PlayGameServices.submitScore(LeaderboardIDs.EVENT_WAVE40_LB_ID, score);
			break;
		// A negative level, or one of 40 or above, matches no case and submits nothing, with no
		// error raised, so a score for such a level is lost without notice.
		default:
			break;
		
		
		}
	}
}
