/// <summary>
/// Holds the string IDs that the posting code passes to PlayGameServices: leaderboard IDs for
/// running totals, five challenge levels and forty event waves, and achievement IDs grouped by the
/// event that advances them. PostLeaderboardDatas reads the LB_ID constants when submitting scores,
/// and PostAchivements reads the AI_ID constants when incrementing or unlocking achievements.
/// Because these are const strings, their values are compiled into every caller, so changing one
/// needs a rebuild of the code that uses it.
/// </summary>
public class LeaderboardIDs
{
	/// <summary>
	/// These four boards each get one value per submit from PostLeaderboardDatas; coins, dollars
	/// and head shots come from a Data object, while medals come as a plain int.
	/// </summary>
	public  const string HEAD_SHOT_LB_ID	= "YOUR_HEAD_SHOT_LB_ID" ;
	public  const string MEDELS_LB_ID       = "YOUR_MEDELS_LB_ID" ;
	public  const string COIN_LB_ID         = "YOUR_COIN_LB_ID" ;
	public  const string DOLLOR_LB_ID       = "YOUR_DOLLOR_LB_ID" ;

	/// <summary>
	/// Each challenge board has its own submit method in PostLeaderboardDatas that takes the score
	/// directly; the level is fixed by which method is called.
	/// </summary>
	public  const string CHALLENGE_1_LB_ID  = "YOUR_CHALLENGE_1_LB_ID" ;
	public  const string CHALLENGE_2_LB_ID  = "YOUR_CHALLENGE_2_LB_ID" ;
	public  const string CHALLENGE_3_LB_ID  = "YOUR_CHALLENGE_3_LB_ID" ;
	public  const string CHALLENGE_4_LB_ID  = "YOUR_CHALLENGE_4_LB_ID" ;
	public  const string CHALLENGE_5_LB_ID  = "YOUR_CHALLENGE_5_LB_ID" ;
	
	/// <summary>
	/// EVENT_WAVE1 to EVENT_WAVE40 are chosen by PostChallangeSubleveDataOnLeadeeboard from a
	/// zero-based level index. Index 0 posts to EVENT_WAVE1 and index 39 to EVENT_WAVE40, so adding
	/// a board here also needs a new case there.
	/// </summary>
	public  const string EVENT_WAVE1_LB_ID  = "YOUR_EVENT_WAVE1_LB_ID" ;
	public  const string EVENT_WAVE2_LB_ID  = "YOUR_EVENT_WAVE2_LB_ID" ;
	public  const string EVENT_WAVE3_LB_ID  = "YOUR_EVENT_WAVE3_LB_ID" ;
	public const string  EVENT_WAVE4_LB_ID  = "YOUR_EVENT_WAVE4_LB_ID" ;
	public const string  EVENT_WAVE5_LB_ID  = "YOUR_EVENT_WAVE5_LB_ID" ;
	public const string  EVENT_WAVE6_LB_ID  = "YOUR_EVENT_WAVE6_LB_ID" ;
	public  const string EVENT_WAVE7_LB_ID  = "YOUR_EVENT_WAVE7_LB_ID" ;
	public  const string EVENT_WAVE8_LB_ID  = "YOUR_EVENT_WAVE8_LB_ID" ;
	public  const string EVENT_WAVE9_LB_ID  = "YOUR_EVENT_WAVE9_LB_ID" ;
	public const string  EVENT_WAVE10_LB_ID = "YOUR_EVENT_WAVE10_LB_ID" ;
	
	/// <summary>
	/// Level indices 10 to 19 select this block.
	/// </summary>
	public const string  EVENT_WAVE11_LB_ID = "YOUR_EVENT_WAVE11_LB_ID" ;
	public const string  EVENT_WAVE12_LB_ID = "YOUR_EVENT_WAVE12_LB_ID" ;
	public const string  EVENT_WAVE13_LB_ID = "YOUR_EVENT_WAVE13_LB_ID" ;
	public const string  EVENT_WAVE14_LB_ID = "YOUR_EVENT_WAVE14_LB_ID" ;
	public const string  EVENT_WAVE15_LB_ID = "YOUR_EVENT_WAVE15_LB_ID" ;
	public const string  EVENT_WAVE16_LB_ID = "YOUR_EVENT_WAVE16_LB_ID" ;
	public const string  EVENT_WAVE17_LB_ID = "YOUR_EVENT_WAVE17_LB_ID" ;
	public const string  EVENT_WAVE18_LB_ID = "YOUR_EVENT_WAVE18_LB_ID" ;
	public const string  EVENT_WAVE19_LB_ID = "YOUR_EVENT_WAVE19_LB_ID" ;
	public const string  EVENT_WAVE20_LB_ID = "YOUR_EVENT_WAVE20_LB_ID" ;
	
	/// <summary>
	/// Level indices 20 to 29 select this block.
	/// </summary>
	public  const string EVENT_WAVE21_LB_ID = "YOUR_EVENT_WAVE21_LB_ID" ;
	public  const string EVENT_WAVE22_LB_ID = "YOUR_EVENT_WAVE22_LB_ID" ;
	public  const string EVENT_WAVE23_LB_ID = "YOUR_EVENT_WAVE23_LB_ID" ;
	public  const string EVENT_WAVE24_LB_ID = "YOUR_EVENT_WAVE24_LB_ID" ;
	public  const string EVENT_WAVE25_LB_ID = "YOUR_EVENT_WAVE25_LB_ID" ;
	public  const string EVENT_WAVE26_LB_ID = "YOUR_EVENT_WAVE26_LB_ID" ;
	public  const string EVENT_WAVE27_LB_ID = "YOUR_EVENT_WAVE27_LB_ID" ;
	public  const string EVENT_WAVE28_LB_ID = "YOUR_EVENT_WAVE28_LB_ID" ;
	public  const string EVENT_WAVE29_LB_ID = "YOUR_EVENT_WAVE29_LB_ID" ;
	public const string  EVENT_WAVE30_LB_ID = "YOUR_EVENT_WAVE30_LB_ID" ;
	
	/// <summary>
	/// Level indices 30 to 39 select this block; nothing posts past EVENT_WAVE40.
	/// </summary>
	public  const string EVENT_WAVE31_LB_ID = "YOUR_EVENT_WAVE31_LB_ID" ;
	public const string  EVENT_WAVE32_LB_ID = "YOUR_EVENT_WAVE32_LB_ID" ;
	public const string  EVENT_WAVE33_LB_ID = "YOUR_EVENT_WAVE33_LB_ID" ;
	public const string  EVENT_WAVE34_LB_ID = "YOUR_EVENT_WAVE34_LB_ID" ;
	public  const string EVENT_WAVE35_LB_ID = "YOUR_EVENT_WAVE35_LB_ID" ;
	public const string  EVENT_WAVE36_LB_ID = "YOUR_EVENT_WAVE36_LB_ID" ;
	public  const string EVENT_WAVE37_LB_ID = "YOUR_EVENT_WAVE37_LB_ID" ;
	public  const string EVENT_WAVE38_LB_ID = "YOUR_EVENT_WAVE38_LB_ID" ;
	public  const string EVENT_WAVE39_LB_ID = "YOUR_EVENT_WAVE39_LB_ID" ;
	public  const string EVENT_WAVE40_LB_ID = "YOUR_EVENT_WAVE40_LB_ID" ;
	
	/// <summary>
	/// PostGrenadeKillAchivements gives all four of these IDs one step per call.
	/// </summary>
	public  const string COMBATANT_AI_ID				= "YOUR_COMBATANT_AI_ID" ;
	public  const string OBLITERATION_AI_ID				= "YOUR_OBLITERATION_AI_ID" ;
	public  const string ACTION_BLAST_AI_ID				= "YOUR_ACTION_BLAST_AI_ID" ;
	/// <summary>
	/// This is the last of the grenade group; EXTERMINATOR_AI_ID further down is a separate ID used
	/// for base-gun kills.
	/// </summary>
	public  const string ENEMY_EXTERMINATOR_AI_ID		= "YOUR_ENEMY_EXTERMINATOR_AI_ID" ;
				
	//Use Bazooka over 150 enemies
	public  const string JUST_GETTING_STARTED_AI_ID		= "YOUR_JUST_GETTING_STARTED_AI_ID" ;
	/// <summary>
	/// Together with JUST_GETTING_STARTED_AI_ID above, these two get one step each from
	/// PostBazookaKillAchivements.
	/// </summary>
	public  const string SHOOT_TO_THRILL_AI_ID			= "YOUR_SHOOT_TO_THRILL_AI_ID" ;
	public  const string FEAST_YOUR_EYES_AI_ID			= "YOUR_FEAST_YOUR_EYES_AI_ID" ;
				
	/// <summary>
	/// PostAirStrikeKillAchivements gives all four of these IDs one step per call.
	/// </summary>
	public  const string BIRDIE_AI_ID					= "YOUR_BIRDIE_AI_ID" ;
	public  const string FLYING_ACE_AI_ID				= "YOUR_FLYING_ACE_AI_ID" ;
	public  const string ANY_MEANS_NECESSARY_AI_ID		= "YOUR_ANY_MEANS_NECESSARY_AI_ID" ;
	public  const string DEATH_FROM_ABOVE_AI_ID			= "YOUR_DEATH_FROM_ABOVE_AI_ID" ;
			
	//Use resurrection over 50 times.
	public  const string EMERGENCY_CARE_AI_ID			= "YOUR_EMERGENCY_CARE_AI_ID" ;
	/// <summary>
	/// Together with EMERGENCY_CARE_AI_ID above, these get one step each from
	/// PostMedicalKitAchivements.
	/// </summary>
	public  const string FIRST_AID_KIT_AI_ID				= "YOUR_FIRST_AID_KIT_AI_ID" ;
	public  const string GET_A_DOCTOR_AI_ID				= "YOUR_GET_A_DOCTOR_AI_ID" ;
				
	//Win 10,000 Medals
	public  const string BADGE_AI_ID						= "YOUR_BADGE_AI_ID" ;
	/// <summary>
	/// Together with BADGE_AI_ID, these are stepped by the medal count passed to
	/// PostMedalsAchivements, not by 1.
	/// </summary>
	public  const string GOLDEN_TOUCH_AI_ID				= "YOUR_GOLDEN_TOUCH_AI_ID" ;
	public  const string SILVER_STAR_AI_ID				= "YOUR_SILVER_STAR_AI_ID" ;
	public  const string OVER_ACHIVER_AI_ID				= "YOUR_OVER_ACHIVER_AI_ID" ;
				
	//Win 100,000 Medals
	public  const string MEDAL_MASTER_CHIEF_AI_ID		= "YOUR_MEDAL_MASTER_CHIEF_AI_ID" ;
	/// <summary>
	/// WAR_HERO and MEDAL_MASTER_CHIEF join the four above, so each medal call advances six IDs by
	/// the same amount.
	/// </summary>
	public  const string WAR_HERO_AI_ID					= "YOUR_WAR_HERO_AI_ID" ;
	/// <summary>
	/// This one is not in the medal call; PostGunPurchasedAchivements steps it together with
	/// ARSENAL_AI_ID once per call.
	/// </summary>
	public  const string YOU_HAVE_EARNED_IT_AI_ID		= "YOUR_YOU_HAVE_EARNED_IT_AI_ID" ;
				
	//Purchase 5 weapons
	public  const string ARSENAL_AI_ID					= "YOUR_ARSENAL_AI_ID" ;
				
	//Base Camp
	public  const string AKHNOOR_AI_ID					= "YOUR_AKHNOOR_AI_ID" ;
	/// <summary>
	/// The five camp IDs are unlocked from the completed main levels. Which level index unlocks
	/// which camp depends on the selected country: for example, AKHNOOR is read from index 0 on the
	/// India side and index 4 on the Pakistan side.
	/// </summary>
	public  const string RUNN_OF_KUTCH_AI_ID				= "YOUR_RUNN_OF_KUTCH_AI_ID" ;
	public const string  JAMMU_AI_ID						= "YOUR_JAMMU_AI_ID" ;
	public	const string ASAL_UTTAR_AI_ID				= "YOUR_ASAL_UTTAR_AI_ID" ;
	/// <summary>
	/// Besides the base-defence unlock, SIALKOT also gets a step of 1 from PostSubLevelsCompleted.
	/// </summary>
	public	const string SIALKOT_AI_ID					= "YOUR_SIALKOT_AI_ID" ;
				
	//100 Head Shot
	public	const string HARD_HITTER_AI_ID				= "YOUR_HARD_HITTER_AI_ID" ;
				
	//Complete all subleves in main level (Main Levels)
	public	const string MISSION_COMPLETE_AI_ID = 		"YOUR_MISSION_COMPLETE_AI_ID" ;
	
	//Complete all subleves of main level (challenge event levels)
	public	const string ADVANCED_SOLIDER_AI_ID = 		"YOUR_ADVANCED_SOLIDER_AI_ID" ;
				
	//Win 20 Waves to complete main levels (any main levels)
	public	const string WARRIOR_AI_ID = 				"YOUR_WARRIOR_AI_ID" ;
				
	//Complete 50 Waves to complete main levels (any main levels)
	public	const string HEAD_SHOOTER_AI_ID	= 			"YOUR_HEAD_SHOOTER_AI_ID" ;
				
	//100 head-shot
	public	const string SKULL_CUTTER_AI_ID =     		"YOUR_SKULL_CUTTER_AI_ID" ;
				
	//Win 70 waves any main levels
	public	const string ENDURANCE_AI_ID =        		"YOUR_ENDURANCE_AI_ID" ;
				
	//Win 100 Waves any main
	public	const string MAKE_YOUR_MARK_AI_ID =   		"YOUR_MAKE_YOUR_MARK_AI_ID" ;
				
	//Win 150 waves any main levels
	public	const string YOU_R_GETTING_GOOD_AI_ID= 		"YOUR_YOU_R_GETTING_GOOD_AI_ID" ;
				
	//Win 200 waves
	public	const string GUTS_N_GLORY_AI_ID =    		"YOUR_GUTS_N_GLORY_AI_ID" ;
	
	//Rank up LIEUTENANT
	public	const string LUITENENT_POST_AI_ID =  		"YOUR_LUITENENT_POST_AI_ID" ;

	//Rank up COMMANDO
	public	const string COMMANDO_POST_AI_ID =   		"YOUR_COMMANDO_POST_AI_ID" ;
				
	//Rank up MAJOR
	public	const string MAJOR_POST_AI_ID =      		"YOUR_MAJOR_POST_AI_ID" ;
				
	//Destroy tank 25
	public	const string BURN_BABY_BURN_AI_ID =  		"YOUR_BURN_BABY_BURN_AI_ID" ;
				
	//Destroy tank 75
	public	const string TANK_FIGHT_AI_ID =      		"YOUR_TANK_FIGHT_AI_ID" ;
				
	//Destroy tank 100
	public	const string TONS_OF_FUN_AI_ID =     		"YOUR_TONS_OF_FUN_AI_ID" ;

	//Destroy tank 500
	public	const string MAKE_IT_GO_BOOM_AI_ID =     	"YOUR_MAKE_IT_GO_BOOM_AI_ID" ;
				
	//Rank up AIRBORNE TROOP
	public	const string STEEL_AIRBORNE_TROOP_AI_ID =   "YOUR_STEEL_AIRBORNE_TROOP_AI_ID" ;
		
	//Use M1 helmet, Brodie & Beret Cap
	public	const string M1_HELMET_AI_ID =          	"YOUR_M1_HELMET_AI_ID" ;
	/// <summary>
	/// In PostHelmetData, M1_HELMET goes with HELMET_B, BRODIE_HELMET with HELMET_C, and BERET_CAP
	/// with either GREEN_HAT or RED_HAT; STEEL_AIRBORNE_TROOP above goes with HELMET_A.
	/// </summary>
	public	const string BRODIE_HELMET_AI_ID =      	"YOUR_BRODIE_HELMET_AI_ID" ;
	public	const string BERET_CAP_AI_ID =          	"YOUR_BERET_CAP_AI_ID" ;
				
	//Kill 20 snipers
	public	const string SHOW_DOWN_AI_ID =    			"YOUR_SHOW_DOWN_AI_ID" ;
				
	//Kill 500 snipers
	public	const string HIT_THE_AI_ID =         		"YOUR_HIT_THE_AI_ID" ;
				
	/// <summary>
	/// This ID is stepped by PostBaseGunKillAchivements alongside HAT_TRICK and FIRE_AND_FORGET.
	/// </summary>
	public	const string EXTERMINATOR_AI_ID =   		"YOUR_EXTERMINATOR_AI_ID" ;
				
	//Kill 50 basegun guys
	public	const string HAT_TRICK_AI_ID =     			"YOUR_HAT_TRICK_AI_ID" ;
				
	//Kill 500 basegun guys
	public	const string FIRE_AND_FORGET_AI_ID =   		"YOUR_FIRE_AND_FORGET_AI_ID" ;
				
	//Kill 50 snipers without helmet
	public	const string SITTING_DUCK_AI_ID =       	"YOUR_SITTING_DUCK_AI_ID" ;
				
	//Kill 20 enemies with helmet and no jacket
	public	const string TRUE_SOLDIER_AI_ID =       	"YOUR_TRUE_SOLDIER_AI_ID" ;
				
	//Kill 50 enemies with helmet
	public	const string GUNSLINGER_AI_ID =        		"YOUR_GUNSLINGER_AI_ID" ;
				
	//Kill 200 enemies with helmet
	public	const string TROOPER_AI_ID =          		"YOUR_TROOPER_AI_ID" ;
				
	/// <summary>
	/// PostTypeOfEnemiesKillAchivements steps RANGER, VANGUARD and MAN_AT_ARMS_KILLER for
	/// NoHelemtNoJacket kills. TRUE_SOLDIER, GUNSLINGER and TROOPER above are stepped for
	/// WithHelmetNoJacket kills.
	/// </summary>
	public	const string RANGER_AI_ID =          		"YOUR_RANGER_AI_ID" ;
				
	public	const string VANGUARD_AI_ID =       		"YOUR_VANGUARD_AI_ID" ;
				
	public	const string MAN_AT_ARMS_KILLER_AI_ID =   	"YOUR_MAN_AT_ARMS_KILLER_AI_ID" ;
				
	/// <summary>
	/// PROFESSIONAL, HIGH_COMMANDER and HERO are stepped together for WithHelmetWithJacket kills.
	/// </summary>
	public	const string PROFESSIONAL_AI_ID =  			"YOUR_PROFESSIONAL_AI_ID" ;

	public	const string HIGH_COMMANDER_AI_ID =  		"YOUR_HIGH_COMMANDER_AI_ID" ;
				
	/// <summary>
	/// The three IDs after this one are stepped together by PostEnemiesKillAchivements, which does
	/// not look at enemy type.
	/// </summary>
	public	const string HERO_AI_ID =            		"YOUR_HERO_AI_ID" ;
				
	//Kill 10 drones
	public	const string APPRENTICE_AI_ID =      		"YOUR_APPRENTICE_AI_ID" ;
				
	//Kill 50 drones
	public	const string ASSASIN_AI_ID =          		"YOUR_ASSASIN_AI_ID" ;
				
	//Kill 100 drones
	public	const string GOT_THE_KILLSHOT_AI_ID =   	"YOUR_GOT_THE_KILLSHOT_AI_ID" ;
}
