/*
 * Builds the player's runtime objects: a pool of inactive bullets, one inactive gun per
 * asset-bundle entry keyed by store gun name, the player from a Resources prefab, and enemies
 * chosen by type and subtype. InitializeGuns reads the current Data before it fills the bullet
 * pool, because each bullet takes its power from the current gun in that data. Every gun gets the
 * same bullet list and pointer, so all guns draw from one pool. GetGuns returns the key-to-gun map
 * that Init fills.
 */
#region Header
using System.Collections.Generic;
using UnityEngine;
#endregion

public class AssetBundleDataInitializer : MonoBehaviour
{
	#region Propeties
    /// <summary>
    /// Fixed size of the bullet pool that all guns share.
    /// </summary>
    private const int NO_OF_BULLETS = 15;

	private List<string> key;
	private string[] assetBundleKey;

	public GameObject[] gunsPrefab;
	public PlayerBullet playerBulletPrefab;
	public Transform pointer;

	private Data data;
	
	public PlayerControlerScript pc;
	public Transform playerTransform;

	private PrefabBundle bundle;
	private AssetBundleItemNameListParser parsor;
	
	private Dictionary<string, Transform> playerWeaponList = new Dictionary<string, Transform>();
	private List<PlayerBullet> bulletList = new List<PlayerBullet>();
	#endregion
	#region Public Methods
	public void InitializeGuns(Transform parent, Vector3 position, Quaternion rotation)
	{
		data = CurrentData.GetInstance().CurrentDataObj;
		assetBundleKey = MainFileJsonParser.GetInstance().GetGunData().GetPrefabData().GetItemsList();
		key = new List<string>(StoreJsonParsor.GetInstance().GetListOfGuns().Keys);
		GameObject[] gunObjs = gunsPrefab;
		InitialiseBullets();
		// assetBundleKey sets the count, so the store gun keys and gunsPrefab need at least as
		// many entries; entry i is paired with key i and prefab i by position.
		for(int i = 0; i < assetBundleKey.Length; i++)
		{
			Init (assetBundleKey[i], key[i],gunObjs[i], parent, pointer, position, rotation);
		}
	}

	private void Init(string name, string key,GameObject gameObj, Transform parent, Transform pointer, Vector3 position, Quaternion rotation)
	{ 
		//Instantiation of gun prefab
		gameObj = (GameObject)Instantiate (gameObj, position, rotation);
			
		Transform gun = gameObj.transform;
		gun.parent = parent;
		gameObj.SetActive(false);
		
		PlayerWeapon playerWeapon = gun.GetComponent<PlayerWeapon>();
		playerWeapon.bulletList = bulletList;
		playerWeapon.targetPointer = pointer;
		// Dictionary.Add throws on a repeated key, so each store gun key has to be unique and
		// InitializeGuns can run only once per instance.
		playerWeaponList.Add(key, gun);
		playerWeapon.gameObject.layer = LayerMask.NameToLayer("Player");
	}
	
	/// <summary>
	/// Depends on data already being assigned, as InitializeGuns does before calling it; power is
	/// copied from the current gun once, when the bullet is created.
	/// </summary>
	public void InitialiseBullets()
	{
		for(int i = 0; i < NO_OF_BULLETS; i++)
		{
			PlayerBullet playerBullet = (PlayerBullet)Instantiate (playerBulletPrefab);
			playerBullet.gameObject.layer = LayerMask.NameToLayer("PlayerBullet");
			playerBullet.power = data.PlayerCurrentGun.getItemPower();
			playerBullet.gameObject.SetActive(false);
			bulletList.Add(playerBullet);
		}
	}
	
		
	public void InstantiatePlayer(SwitchPositionScript sp)
	{
		data = CurrentData.GetInstance().CurrentDataObj;
		
		GameObject objLoad = Resources.Load("Prefabs/CharacterFinal/Player/Player_New") as GameObject;
		GameObject player = (GameObject)Instantiate(objLoad);
		
		playerTransform = player.transform;
		playerTransform.position = sp.GetPosition();
		// Only the Y rotation comes from the switch position; X and Z keep the prefab's values.
		playerTransform.eulerAngles = new Vector3(playerTransform.eulerAngles.x, sp.GetCharacterAngle(), playerTransform.eulerAngles.z);
		pc = playerTransform.GetComponent<PlayerControlerScript>();
		PlayerScript playerScript = new PlayerScript();
		// Health starts from PlayerScript's default and adds the current helmet's bonus.
		playerScript.int_Health += data.PlayerCurrentHelmet.GetIncreasedHealth();
		pc.playerScript = playerScript;
		pc.switchPositionScript = sp;
		pc.targetPointer = pointer;
		// init runs last so the controller already has its script, switch position and pointer.
		pc.init();
	}

	public GameObject InitiateEnemy(EnemyScript enemyScript)
	{
		int enemycastenumber = (int)enemyScript.GetEnemyType()-1;
		int enemyLevelMinus1 = enemyScript.getEnemySubType()-1;
		
		GameObject[] enemy1 = new GameObject[3];
		GameObject[] enemy2 = new GameObject[3];
		GameObject[] enemy3 = new GameObject[3];
		
		for(int i=0;i<enemy1.Length; i++)
			enemy1[i] = Resources.Load("Prefabs/CharacterFinal/EnemyNew/Enemy_1/Enemy_1_"+(i+1)) as GameObject;
		
		for(int i=0;i<enemy2.Length; i++)
			enemy2[i] = Resources.Load("Prefabs/CharacterFinal/EnemyNew/Enemy_2/Enemy_2_"+(i+1)) as GameObject;
		
		for(int i=0;i<enemy3.Length; i++)
			enemy3[i] = Resources.Load("Prefabs/CharacterFinal/EnemyNew/Enemy_3/Enemy_3_"+(i+1)) as GameObject;
		
		GameObject chosenEnemy = null;
		// Type and subtype are 1-based, hence the minus one: type 2 with subtype 3 gives case 1
		// and enemy2[2], the Enemy_2_3 prefab. Any other type index falls back to the Enemy_1
		// family; a subtype outside 1 to 3 is outside the arrays' range.
		switch(enemycastenumber)
		{
		case 0:
		default: chosenEnemy = enemy1[enemyLevelMinus1]; break;
		case 1: chosenEnemy = enemy2[enemyLevelMinus1]; break;
		case 2: chosenEnemy = enemy3[enemyLevelMinus1]; break;
		}
		return (GameObject)Instantiate(chosenEnemy, enemyScript.getInitialPosition(), Quaternion.identity);

	}

	public Dictionary<string, Transform> GetGuns()
	{
		return playerWeaponList;
	}	
	#endregion
}
