/*
 * Holds the game's shared tuning values and cross-scene state in one class that is never
 * instantiated. Const fields fix speeds, radii, damage, rewards, tags and screen ids. Public
 * static fields act as mutable flags and counters that any script can read or write. Static fields
 * keep their values across scene loads until some code resets them, so flags such as isGameOver or
 * IS_TIME_TO_SHOW_REWARD_SCREEN stay set until some script clears them.
 */
using UnityEngine;
/// <summary>
/// GAME STATIC Variables and Constants
/// </summary>
public class Game {
	/// <summary>
	/// These are mutable static flags shared by all scripts, and their initial values here apply
	/// only when the class is first used, not at each level start.
	/// </summary>
	public static bool isGroundMap = false;
	public static bool isButton = false; // check is input from button or from swipe
	public static bool isGameOver = false;
	public static bool isChallengeMap = false;


	/// <summary>
	/// Const values are compiled into every place that reads them, so changing one here needs a
	/// rebuild of every script that uses it, unlike the static fields.
	/// </summary>
	public const int PLAYER_MAX_NO_GUNS = 5;
	public const int INITIAL_HEALTH = 100;
	public const int ENEMY_HEAD_SHOT = 1;
	public const int ENEMY_BODY_SHOT = 2;
	public const int NO_OF_RIFLE_BULLETS = 3;
	public const int NO_OF_MACHINE_BULLETS = 10;
	public const int NO_OF_TANK_BULLETS = 3;
	public const float TURRET_ROTATION_SPEED = 8f;
	public const float DISABLE_BULLET_TIME = 3f;
	public const float MISSILE_DISABLE_TIME = 10f;
	public const float BULLET_SPEED = 90f;
	public const float DAMAGE_TIME = .2f;
	public const float ENEMY_LOOK_ROTATION_SPEED = 5f;
	public const float GRENADE_FORCE = 1;
	public const float EXPLOSION_POWER = 20; // for rigidbody component attached
	public const float GRENADE_EXPLOSION_RADIUS = 4;
	public const float AIRSTRIKE_EXPLOSION_RADIUS = 10;
	public const float EXPLOSION_LIFT = 5;
	public const float MISSILE_EXPLOSION_RADIUS = 5;
	public const float AIRPLANE_SPEED = 50f;
	public const float TANK_SPEED = 2f;
	public const float TANK_MOVEMENT_SPEED = 3f;
	public const float TANK_ROTATION_SPEED = 10f;
	public const float TANK_CAM_MOVEMENT_SPEED = 10f;
	public const float TANK_STOP_SPEED = 50f;
	public const float PLAYER_TANK_MASS = 5f;
	public const float PLAYER_TANK_NEW_MASS = 35f;
	public const float ENEMY_TANK_HEALTH_REDUCE = 34;
	public const float PLAYER_TANK_HEALTH_REDUCE = 10;
	public const float TEAMMATE_TANK_HEALTH_REDUCE = 10;
	public const float TANK_SHIELD_TIME = 30;
	public const int MEDICAL_KIT_POWER = 100;
	public const float BULLET_EFFECT_SPEED = 100;
	public const int OBJECT_DESTROY_COUNT = 4;
	
	// for ground bullet
	public static float disableMuzzleTime = 0.1f;
	
	public const float CAMERA_ZOOMING_CHARACTER = 15 ;
	public const float CAMERA_ZOOMING_TANK = 30 ;
	public const int GUN_MAX_ZOOM = 15 ;
	public const float SENSITIVITY_FACTOR = 50.0f;

	
	/// <summary>
	/// The quaternion (x 0, y 1, z 0, w 0) is a half turn about the Y axis; it is a static field,
	/// not a constant, so any script can reassign it for all readers.
	/// </summary>
	public static Quaternion ENEMY_ROTATION = new Quaternion(0f,1f,0f,0f); 


	
	public const int LEVEL_SCREEN = 1 ;
	public const int SETTING_SCREEN = 2;
	public const int CHALLENGE_SCREEN = 3;
	/// <summary>
	/// Holds a screen id matching LEVEL_SCREEN, SETTING_SCREEN or CHALLENGE_SCREEN above; its
	/// default of 0 matches none of them.
	/// </summary>
	public static int SCREEN_TO_CHANGE;
	public static TypeOfScreen SCREEN_TO_GO_BACK_FROM_STORE;

	public static bool IS_ASSET_LOADED = false;
	public static bool IS_DATA_LODAED_FROM_SERVER = false;
	
	
	public static bool IS_TIME_TO_SHOW_REWARD_SCREEN = false;
	/// <summary>
	/// The default reward is 10 grenades; both fields are static, so a value set in one scene is
	/// still there in the next until it is overwritten.
	/// </summary>
	public static TypeOfReward REWARD_TYPE = TypeOfReward.GRENADE;
	public static int REWARD_QUANTITY = 10;
	public static string STORY_KEY;

	//New Tag for Desert Camping Story Mode
	public const string ENEMY_TAG = "AI_Enemy";
	public const string WATCH_TOWER_TAG = "WatchTower";
	public const string ANIMAL_TAG = "Animal";
	public const string ANIMAL_TRIGGER = "AnimalTrigger";
	
	// Public Use
	public static int HEADSHOT_SCORE = 10;
	public static int ENEMY_1_SCORE = 10;
	public static int ENEMY_2_SCORE = 15;
	public static int ENEMY_3_SCORE = 20;

	// ADD Variable
	public static string UNITY_AD_ID = string.Empty;
	public static string AD_ID;
	public static bool AD_STATUS;
	public static string GET_COINS_AD_ID;

		//Batch Variables
	public const string BATCH_TEXTURE = "Medal_A";
	public static bool IS_FIRST_PLAY = true;
	public static string GET_FREE_VIDEO_ADD_ID = string.Empty;
	public static bool AUTH_VALIDATION = false;

	public const int VICTORY_REWARD = 50;
	public const int HEALTH_REWARD = 50;
	public const int HEAD_SHOT_REWARD = 50;
	public const int GRENADE_REWARD = 50;
	public const int BAZOOKA_REWARD = 50;
	public const int TIME_REWARD = 50;
	public const int TARGET_COMPLETION_REWARD = 50;

	public static int AD_COUNT = 0;
	public static bool isMenuScreenActive = false;
	public static bool isChatWindowActive = false;
	public static int VIDEO_AD_COUNT = 0;
	public static int COUNT = 0;
}
