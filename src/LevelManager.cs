/*
 * Builds and tears down the combatants of each checkpoint and brokers targeting between enemies
 * and the player's team-mates. InstantiateCheckPoint runs first: it stores the checkpoint, spawns
 * enemies and queues air-strike and ground-bomb effects. InstantiatePlayerTeamMates then spawns
 * team-mates that pick targets from the enemies already registered. Both sides request targets and
 * report losses through static events, and DestroyBodies empties everything for the next
 * checkpoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : Manager {

	CurrentData currentData;
	/// <summary>
	/// Set in Awake, so if several LevelManagers exist, the last one to wake is the one other
	/// scripts reach.
	/// </summary>
	public static LevelManager instance;
	
	CheckPointScript currentCheckPoint;
	public AssetBundleDataInitializer bundelDataInitilizer;
	

	EnemyScript[] enemies;
    public Material enemyMaterial;
    public Texture[] enemyTexture;

	public Transform playerTeamMatePrefab;
	PlayerTeamMateScript[] playerTeamMates;
	
	public Material playerAIMaterial;

	/// <summary>
	/// enemyTargetList holds what enemies may shoot (team-mates and virtual team-mates);
	/// playerTargetList holds what team-mates may shoot (spawned enemies).
	/// </summary>
	public List<EnemyManager> enemyList = new List<EnemyManager> ();
	public List<Transform> enemyTargetList = new List<Transform> ();
	List<PlayerTeamMateManager> playerTeamMateList = new List<PlayerTeamMateManager> ();
	public List<Transform> playerTargetList = new List<Transform> ();
	List<Transform> otherTeamMateList = new List<Transform> ();

    public GameObject grenadeAlertGameObj;

    public EnemyUI enemyUI;
    

	// Singleton implementation
	void Awake(){
		instance = this;
		useGUILayout = false;
	}


	void OnEnable(){
		// Static events outlive this instance, so every handler added here is removed in OnDisable
		// to stop calls into a disabled or destroyed manager.
		EnemyManager.GetEnemyShootTarget += GetEnemyShootTarget;
		EnemyManager.OnRemovePlayerTarget += RemovePlayerTarget;
		EnemyManager.OnEnemyDie += OnEnemyDie;
		PlayerTeamMateManager.GetShootTarget += GetPlayerShootTarget;
		PlayerTeamMateManager.OnRemoveEnemyTarget += RemoveEnemyTarget;
	}

	void OnDisable(){
		EnemyManager.GetEnemyShootTarget -= GetEnemyShootTarget;
		EnemyManager.OnRemovePlayerTarget -= RemovePlayerTarget;
		EnemyManager.OnEnemyDie -= OnEnemyDie;
		PlayerTeamMateManager.GetShootTarget -= GetPlayerShootTarget;
		PlayerTeamMateManager.OnRemoveEnemyTarget -= RemoveEnemyTarget;
	}
	
	void Start () {
		currentData = CurrentData.GetInstance ();
        // When true, the enemies get enemyTexture[1] and the player AI gets [0]; when false, the
        // reverse. enemyTexture needs at least two entries, and the change reaches every renderer
        // sharing either material.
        if (currentData.SelectedCountryIndia)
        {
            enemyMaterial.mainTexture = enemyTexture[1];
            playerAIMaterial.mainTexture = enemyTexture[0];
        }
        else
        {
            enemyMaterial.mainTexture = enemyTexture[0];
            playerAIMaterial.mainTexture = enemyTexture[1];

        }
	}

	public void InstantiateCheckPoint(CheckPointScript checkPoint, bool isFirstCheckPoint){
		// save current check point
		currentCheckPoint = checkPoint;
		// get enemies, players 

		enemies = currentCheckPoint.GetEnemies ();
		playerTeamMates = currentCheckPoint.GetPlayerTeamMates ();
		currentCheckPoint.ResetEnemy();
		// The lists are appended to, not replaced, so entries from an earlier checkpoint stay
		// unless DestroyBodies ran in between.
		for (int i = 0; i < enemies.Length; i++) {
			InstantiateEnemy(enemies[i], isFirstCheckPoint);

        }

        InitialiseAirStrikeEffect();
        SetBombGroundPosition();
	}

	public void InstantiatePlayerTeamMates (bool isFirstCheckPoint)
	{
		// Relies on InstantiateCheckPoint having set playerTeamMates and currentCheckPoint; before
		// that call both fields are null.
		for (int i = 0; i < playerTeamMates.Length; i++) {
			InstantiateTeamMate(playerTeamMates[i], isFirstCheckPoint);
		}

		// Each virtual team-mate is an empty GameObject at a random point in the checkpoint's box;
		// for example, min (0,0,0) and max (10,0,4) give x in 0–10, y 0 and z in 0–4. It only
		// serves as an enemy target.
		for (int i = 0; i < currentCheckPoint.GetVirtualPlayerTeamMateCount(); i++) {
			GameObject obj = new GameObject();
			obj.transform.position = RandomPosition(currentCheckPoint.GetVirtualTeamMateMinPos(), currentCheckPoint.GetVirtualTeamMateMaxPos());
			obj.name = "NewTeamMate_" + i;
			enemyTargetList.Add(obj.transform);
			otherTeamMateList.Add(obj.transform);
		}
			
	}

    protected override void InitialiseAirStrikeEffect()
    {
        for (int i = 0; i < currentCheckPoint.GetAirStrick().GetPosition().Length; i++)
        {
            // Uses the water prefab unless Game.isGroundMap is set, and every effect starts
            // inactive until Manager.EnableAirStrikeEffect switches it on and applies damage.
            if (!Game.isGroundMap)
            {
                InstantiateAirStrikeEffect(airStrikeWaterPrefab, currentCheckPoint.GetAirStrick().GetPosition()[i]);
            }
            else
            {
                InstantiateAirStrikeEffect(airStrikeGroundPrefab, currentCheckPoint.GetAirStrick().GetPosition()[i]);
            }
        }
    }

    protected override void SetBombGroundPosition()
    {
        // Assumes the max-position array is at least as long as the min array; each pair becomes
        // one Effects entry appended to bombGroundEffectList.
        int totalPos = currentCheckPoint.getEffect().getGroundBombMinPos().Length;

        Vector3[] minPos = new Vector3[totalPos];
        Vector3[] maxPos = new Vector3[totalPos];

        for (int i = 0; i < totalPos; i++)
        {
            minPos[i] = currentCheckPoint.getEffect().getGroundBombMinPos()[i];
            maxPos[i] = currentCheckPoint.getEffect().getGroundBombMaxPos()[i];

            Effects effect = new Effects();
            effect.minPos = minPos[i];
            effect.maxPos = maxPos[i];

       		bombGroundEffectList.Add(effect);
        }
    }

	void InstantiateEnemy(EnemyScript enemyScript, bool isFirstCheckPoint)
    {
        GameObject mainObj = bundelDataInitilizer.InitiateEnemy(enemyScript);

        EnemyManager enemyManager = mainObj.GetComponent<EnemyManager>();

		// A health bar and a head-shot label are created for each enemy under the shared UI
		// parent, hidden, and handed to its EnemyManager.
		GameObject healthBarobj = (GameObject)Instantiate (enemyUI.healthBarGameObjPrefab);
		healthBarobj.transform.parent = enemyUI.uiParent;
		healthBarobj.transform.localPosition = Vector3.zero;
		healthBarobj.transform.localScale = Vector3.one;
		healthBarobj.gameObject.SetActive (false);
		enemyManager.healthBarGameObj = healthBarobj;
		enemyManager.grenadeAlertGameObj = grenadeAlertGameObj;
        enemyManager.Initialise(enemyScript, isFirstCheckPoint);
        enemyManager.enemies = enemies;
        enemyList.Add(enemyManager);

		enemyManager.enemies = enemies;

		playerTargetList.Add(mainObj.transform);
       
        UILabel labelObj = (UILabel)Instantiate(enemyUI.headShotLabel);
        labelObj.transform.parent = enemyUI.uiParent;
        labelObj.transform.localPosition = Vector3.zero;
        labelObj.transform.localScale = Vector3.one;
        labelObj.gameObject.SetActive(false);
        enemyManager.headShotLabel = labelObj;
        enemyManager.UICamera = enemyUI.uiCamera;

	}
	
	void InstantiateTeamMate(PlayerTeamMateScript playerTeamMateScript, bool isFirstCheckPoint)
    {
		Transform trans = Instantiate( playerTeamMatePrefab, playerTeamMateScript.getInitialPosition(), playerTeamMatePrefab.rotation) as Transform;
		
		PlayerTeamMateManager playerTeamMateManager = trans.GetComponent<PlayerTeamMateManager>();
		playerTeamMateManager.playerTeamMateScript = playerTeamMateScript;
		// Picks a random enemy from playerTargetList, so if no enemy has been registered yet, the
		// team-mate starts with a null target.
		playerTeamMateManager.shootTarget = GetPlayerShootTarget();

		playerTeamMateManager.Initialise(playerTeamMateScript, isFirstCheckPoint);

		playerTeamMateList.Add (playerTeamMateManager);

		enemyTargetList.Add(trans);
	}



	public void EnableEnemy(bool isEnable){
		for (int i = 0; i < enemyList.Count; i++) {
			enemyList[i].gameObject.SetActive(isEnable);
		}
	}
	
	
	Transform GetTarget(List<Transform> targetList){
		if (targetList.Count > 0) {
			// Integer Random.Range excludes the upper bound, so with Count 3 the index is 0, 1 or
			// 2; an empty list yields null.
			return targetList [Random.Range(0, targetList.Count)];
		}
		return null;
	}
	
	void RemoveTransformFromList(List<Transform> transList,  Transform trans){
		if (transList.Contains(trans)) {
			transList.Remove(trans);
		}
	}


	#region SHOOT
	Transform GetEnemyShootTarget(){
		return GetTarget (enemyTargetList);
	}

	Transform GetPlayerShootTarget(){
		return GetTarget (playerTargetList);
	}
	#region REMOVE TARGET
	/// <summary>
	/// Called when a team-mate is lost: removes it from the enemies' candidates, clears any enemy
	/// shootTarget pointing at it, and drops PlayerTeamMate-tagged transforms from
	/// playerTeamMateList.
	/// </summary>
	void RemoveEnemyTarget (Transform removeTrans)
	{
		RemoveTransformFromList (enemyTargetList, removeTrans);
		
		for (int i = 0; i < enemyList.Count; i++) {
			if(enemyList [i].shootTarget == removeTrans){
				enemyList [i].shootTarget = null;
			}
		}
		// Remove Team Mate
		if(removeTrans.tag == "PlayerTeamMate") {
			PlayerTeamMateManager pm = removeTrans.GetComponent<PlayerTeamMateManager>();
			if(playerTeamMateList.Contains(pm)) {
				playerTeamMateList.Remove(pm);
			}
		}
		
	}
	
	/// <summary>
	/// Works like RemoveEnemyTarget for the enemy side; only transforms tagged AI_Enemy leave
	/// enemyList.
	/// </summary>
	void RemovePlayerTarget (Transform removeTrans)
	{
		RemoveTransformFromList (playerTargetList, removeTrans);
		
		for (int i = 0; i < playerTeamMateList.Count; i++) {
			if(playerTeamMateList [i].shootTarget == removeTrans){
				playerTeamMateList [i].shootTarget = null;
			}
		}
		// Remove Enemy
		if(removeTrans.tag == "AI_Enemy") {
			EnemyManager em = removeTrans.GetComponent<EnemyManager>();
			if(enemyList.Contains(em)) {
				enemyList.Remove(em);
			}
		}
	}
	#endregion
	#endregion



	public void TriggerAirStrike(){
		// The delay comes from the checkpoint's air-strike time, and the invoked method is
		// Manager.EnableAirStrikeEffect.
		Invoke ("EnableAirStrikeEffect", currentCheckPoint.GetAirStrick ().GetTime ());
	}




	public void DestroyBodies(){
		for (int i = 0; i < enemyList.Count; i++) {
			if(enemyList[i].gameObject != null){
				enemyList[i].DesrtoyCharacter();
			}
		}

		for (int i = 0; i < otherTeamMateList.Count; i++) {
			if(otherTeamMateList[i].gameObject){
				Destroy(otherTeamMateList[i].gameObject);
			}
		}

		// The lists are replaced rather than cleared, so any holder of an old list reference keeps
		// the old entries.
		enemyTargetList = new List<Transform>();
		enemyList = new List<EnemyManager>();
		playerTargetList = new List<Transform> ();
		otherTeamMateList =  new List<Transform>();
        CancelInvoke("EnableBombGroundEffect");

		airStrikeEffectList = new List<Transform>();
		bombGroundEffectList = new List<Effects>();
		// Team-mates are destroyed two seconds later in DestroyTeamMates, so playerTeamMateList
		// stays populated until then.
		Invoke("DestroyTeamMates", 2);

    }

	void DestroyTeamMates(){
		for (int i = 0; i < playerTeamMateList.Count; i++) {
			if(playerTeamMateList[i].gameObject){
				playerTeamMateList[i].DesrtoyCharacter();
			}
			
		}
		playerTeamMateList = new List<PlayerTeamMateManager>();
	}
	void OnEnemyDie ()
	{
		// Once two or fewer enemies remain in enemyList, every remaining one is switched to target
		// the player; with three or more, nothing changes.
		if (enemyList.Count > 2) {
			return;
		}
		for (int i = 0; i < enemyList.Count; i++) {
			enemyList[i].enemyScript.isTargetPlayer = true;
		}
	}
}
