/*
 * Turns gameplay events into achievement calls on PlayGameServices, using IDs from LeaderboardIDs.
 * Most methods fire a fixed group of incrementAchievement calls with a step of 1, so one event
 * advances every ID in its group at once. PostMedalsAchivements instead steps by the medal count
 * it is given. The base-defence, rank and helmet methods call unlockAchievement, choosing the IDs
 * from an enum value or from the completed main levels held in CurrentData. Nothing is cached or
 * checked here, so callers decide when and how often an event is posted.
 */
using UnityEngine;

public class PostAchivements
{

	
	/// <summary>
	/// Holds no state; every method is static, so no instance is needed.
	/// </summary>
	public PostAchivements (){
	
	}
	
//	 ==========================POST GRENADE KILL ACHIVEMENTS==========================	
	public static void PostGrenadeKillAchivements(){
		// Each call adds one step to all four IDs, so calling it once per kill keeps their counts
		// equal to the kills posted.
		PlayGameServices.incrementAchievement(LeaderboardIDs.COMBATANT_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.OBLITERATION_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.ACTION_BLAST_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.ENEMY_EXTERMINATOR_AI_ID, 1);
	}
	
//	 ==========================POST BAZOOKA KILL ACHIVEMENTS==========================	
	public static void PostBazookaKillAchivements(){
		PlayGameServices.incrementAchievement(LeaderboardIDs.JUST_GETTING_STARTED_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.SHOOT_TO_THRILL_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.FEAST_YOUR_EYES_AI_ID, 1);
	}
	
//	 ==========================POST AIRSTRIKE KILL ACHIVEMENTS==========================	
	public static void PostAirStrikeKillAchivements(){
		PlayGameServices.incrementAchievement(LeaderboardIDs.BIRDIE_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.FLYING_ACE_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.ANY_MEANS_NECESSARY_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.DEATH_FROM_ABOVE_AI_ID, 1);
	}
	
//	 ==========================POST MEDICAL KIT KILL ACHIVEMENTS==========================	
	public static void PostMedicalKitAchivements(){
		PlayGameServices.incrementAchievement(LeaderboardIDs.EMERGENCY_CARE_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.FIRST_AID_KIT_AI_ID, 1);
		PlayGameServices.incrementAchievement (LeaderboardIDs.GET_A_DOCTOR_AI_ID, 1);
	}
	
//	 ==========================POST HEAD SHOT ACHIVEMENTS==========================
	public static void PostHeadShotAchivements(LeaderboardData data){
		
		PlayGameServices.incrementAchievement(LeaderboardIDs.HEAD_SHOOTER_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.SKULL_CUTTER_AI_ID, 1);
	}	

//	 ==========================POST MEDALS ACHIVEMENTS==========================
	public static void PostMedalsAchivements(int medals){
		// Steps by medals rather than 1: a call with 250 advances each of the six IDs by 250.
		// Passing 0 leaves the counts unchanged.
		PlayGameServices.incrementAchievement(LeaderboardIDs.BADGE_AI_ID, medals);
		PlayGameServices.incrementAchievement(LeaderboardIDs.GOLDEN_TOUCH_AI_ID, medals);
		PlayGameServices.incrementAchievement(LeaderboardIDs.SILVER_STAR_AI_ID, medals);
		PlayGameServices.incrementAchievement(LeaderboardIDs.OVER_ACHIVER_AI_ID, medals);
		PlayGameServices.incrementAchievement(LeaderboardIDs.MEDAL_MASTER_CHIEF_AI_ID, medals);
		PlayGameServices.incrementAchievement(LeaderboardIDs.WAR_HERO_AI_ID, medals);
	}

//	 ==========================POST GUNS PURCHASED ACHIVEMENTS==========================
	public static void PostGunPurchasedAchivements(){
		// One call per purchase steps both IDs, so buying five guns means five calls.
		PlayGameServices.incrementAchievement(LeaderboardIDs.YOU_HAVE_EARNED_IT_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.ARSENAL_AI_ID, 1);			
	}
	
//	==========================POST BASE DEFENCE==========================
	public static void PostBaseDefenceAchivements(){
		// Reads the leaderboard snapshot from the CurrentData singleton, and the country flag
		// picks which level-to-camp mapping is applied.
		CurrentData currentData = CurrentData.GetInstance();
		LeaderboardData data =  currentData.GetCurrentLeaderboardData();
		if(currentData.SelectedCountryIndia){
			PostIndiaBasedefenceData(data);
		}else{
			PostPakistanBasedefenceData(data);
		}
	}
	
	private static void PostIndiaBasedefenceData(LeaderboardData data){
		// Indices 0 to 4 are read without a length check, so CompletedMainLevels needs at least
		// five entries or IndexOutOfRangeException is thrown. Every completed level is unlocked
		// again on each call, not only a level just finished.
		bool[] completedMainLevels = data.CompletedMainLevels;
		if(completedMainLevels[0]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.AKHNOOR_AI_ID, true);
		}
		if(completedMainLevels[1]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.RUNN_OF_KUTCH_AI_ID, true);
		}
		if(completedMainLevels[2]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.ASAL_UTTAR_AI_ID, true);
		}
		if(completedMainLevels[3]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.JAMMU_AI_ID, true);
		}
		if(completedMainLevels[4]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.SIALKOT_AI_ID, true);
		}

	}
	
	
	/// <summary>
	/// The Pakistan side maps the camps to different level indices than the India side.
	/// </summary>
	private static void PostPakistanBasedefenceData(LeaderboardData data){
		// Example: with only CompletedMainLevels[4] true, this unlocks AKHNOOR, while the India
		// method would unlock SIALKOT for the same array.
		bool[] completedMainLevels = data.CompletedMainLevels;
		if(completedMainLevels[4]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.AKHNOOR_AI_ID, true);
		}
		if(completedMainLevels[2]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.RUNN_OF_KUTCH_AI_ID, true);
		}
		if(completedMainLevels[3]){
		PlayGameServices.unlockAchievement(LeaderboardIDs.ASAL_UTTAR_AI_ID, true);
		}
		if(completedMainLevels[1]){
			PlayGameServices.unlockAchievement(LeaderboardIDs.JAMMU_AI_ID, true);
		}
		if(completedMainLevels[0]){
			PlayGameServices.unlockAchievement(LeaderboardIDs.SIALKOT_AI_ID, true);
		}
	}
    
//	 ==========================POST SUBLEVELS COMPLETED ACHIEVEMENTS==========================
	public static void PostSubLevelsCompleted(){
        
		// SIALKOT_AI_ID is stepped here as well as unlocked by the base-defence methods, so it
		// advances on every call of this method.
		PlayGameServices.incrementAchievement(LeaderboardIDs.SIALKOT_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.MISSION_COMPLETE_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.ADVANCED_SOLIDER_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.WARRIOR_AI_ID, 1);
	}	
	
//	 ==========================HEAD-SHOT COMPLETED ACHIEVEMENTS==========================	
	public static void PostHeadShotData(){
		// Steps the same two IDs as PostHeadShotAchivements, so calling both for one head shot
		// adds two steps to each.
		PlayGameServices.incrementAchievement(LeaderboardIDs.HEAD_SHOOTER_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.SKULL_CUTTER_AI_ID, 1);

	}
	
//	 ==========================WAVE COMPLETED ACHIEVEMENTS==========================
	public static void PostWavesCompletedData(){
		// Each call counts as one won wave for all four wave IDs.
		PlayGameServices.incrementAchievement(LeaderboardIDs.ENDURANCE_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.MAKE_YOUR_MARK_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.YOU_R_GETTING_GOOD_AI_ID, 1);
		PlayGameServices.incrementAchievement(LeaderboardIDs.GUTS_N_GLORY_AI_ID, 1);
		
	}	
	
//	 ==========================POST RANK ACHIVEMENTS==========================
	public static void PostRankData(TypeOfPost post){
		// These are separate ifs, not else-if, but post holds one value, so at most one unlock
		// fires; any other TypeOfPost value unlocks nothing.
		if(post == TypeOfPost.LUITENENT){
			PlayGameServices.unlockAchievement(LeaderboardIDs.LUITENENT_POST_AI_ID, true);
		}
		if(post == TypeOfPost.COMMANDO){
			PlayGameServices.unlockAchievement(LeaderboardIDs.COMMANDO_POST_AI_ID, true);
		}
		if(post == TypeOfPost.MAJOR){
			PlayGameServices.unlockAchievement(LeaderboardIDs.MAJOR_POST_AI_ID, true);
		}
	}
//	 ==========================POST TANK DESTROYED ACHIVEMENTS==========================	
	public static void PostDestroyedTankData(){
			// A single destroyed tank gives one step to all four tank IDs.
			PlayGameServices.incrementAchievement(LeaderboardIDs.BURN_BABY_BURN_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.TANK_FIGHT_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.TONS_OF_FUN_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.MAKE_IT_GO_BOOM_AI_ID, 1);
	}

//	 ==========================POST HELMET ACHIEVEMENTS==========================	
	public static void PostHelmetData(TypeOfHelmet helmet){
		
		// HELMET_A unlocks STEEL_AIRBORNE_TROOP, HELMET_B unlocks M1_HELMET and HELMET_C unlocks
		// BRODIE_HELMET; helmet values not tested here unlock nothing.
		if(helmet == TypeOfHelmet.HELMET_A){
			PlayGameServices.unlockAchievement(LeaderboardIDs.STEEL_AIRBORNE_TROOP_AI_ID, true);
		}
		if(helmet == TypeOfHelmet.HELMET_B){
			PlayGameServices.unlockAchievement(LeaderboardIDs.M1_HELMET_AI_ID, true);
		}
		if(helmet == TypeOfHelmet.HELMET_C){

			PlayGameServices.unlockAchievement(LeaderboardIDs.BRODIE_HELMET_AI_ID, true);
		}
		// Both hat values lead to the same BERET_CAP ID.
		if(helmet == TypeOfHelmet.GREEN_HAT || helmet == TypeOfHelmet.RED_HAT){
			PlayGameServices.unlockAchievement(LeaderboardIDs.BERET_CAP_AI_ID, true);
		}
		
	}
	
	
	
//	 ==========================POST SNIPER KILL ACHIEVEMENTS==========================	
	public static void PostSnipperKillAchivements(){
		
			// Sniper kill: three IDs get one step each. EXTERMINATOR_AI_ID is not stepped here;
			// the base-gun method steps it.
			PlayGameServices.incrementAchievement(LeaderboardIDs.HIT_THE_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.SHOW_DOWN_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.SITTING_DUCK_AI_ID, 1);		
	}	
	
//	 ==========================POST BASEGUN KILL ACHIEVEMENTS==========================	
	public static void PostBaseGunKillAchivements(){
			
			// Base-gun kill: these three IDs get one step each per call.
			PlayGameServices.incrementAchievement(LeaderboardIDs.HAT_TRICK_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.FIRE_AND_FORGET_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.EXTERMINATOR_AI_ID, 1);			
	}	

//	 ==========================POST ENEMIES KILL ACHIEVEMENTS==========================	
	public static void PostEnemiesKillAchivements(){
			// Takes no enemy type and steps this trio on every call. Type-specific IDs are posted
			// separately by PostTypeOfEnemiesKillAchivements, so a caller wanting both must call
			// both.
			PlayGameServices.incrementAchievement(LeaderboardIDs.APPRENTICE_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.ASSASIN_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.GOT_THE_KILLSHOT_AI_ID, 1);		
	}

//	 ==========================POST TYPE OF ENEMIES KILL ACHIEVEMENTS==========================	
	public static void PostTypeOfEnemiesKillAchivements(EnemyType type){
		// Only the three listed EnemyType values post anything, and each steps its own trio of IDs
		// by 1.
		switch (type) {
		case EnemyType.NoHelemtNoJacket:
			PlayGameServices.incrementAchievement(LeaderboardIDs.RANGER_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.VANGUARD_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.MAN_AT_ARMS_KILLER_AI_ID, 1);
			break;
				
		case EnemyType.WithHelmetNoJacket:
			PlayGameServices.incrementAchievement(LeaderboardIDs.TRUE_SOLDIER_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.GUNSLINGER_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.TROOPER_AI_ID, 1);
			break;
				
		case EnemyType.WithHelmetWithJacket:
			PlayGameServices.incrementAchievement(LeaderboardIDs.PROFESSIONAL_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.HIGH_COMMANDER_AI_ID, 1);
			PlayGameServices.incrementAchievement(LeaderboardIDs.HERO_AI_ID, 1);
			break;

		// Any other EnemyType ends here and posts nothing, so a new enemy type needs its own case
		// before its kills count.
		default:
			break;
		}

	}
}
