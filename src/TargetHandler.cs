/*
 * Drives the level target once the level starts, handling cannon, hostage and bomb targets.
 * InitializeTarget spawns the enemy tank after a delay or places hostages. CompleteTarget raises
 * SetCamera and sends the player running to the bomb or hostage destination once all checkpoints
 * are done. OnTargetCompleted hides the tank alert and raises TargetCompleted. For a bomb,
 * SetBombTarget loads the countdown and Update ticks it each frame. At zero, BlastBomb raises
 * TimeOver and spawns the bomb at playerNextSp, while OnDoctorBtnClick adds time and restarts the
 * countdown.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This is single interface to handle each type of target.
/// this class controls each kind of target and accordingly 
/// opreations are performed by this class.
/// </summary>
public class TargetHandler : MonoBehaviour
{
	
    /// <summary>
    /// Delegate for the bomb timer running out.
    /// </summary>
    public delegate void OnTargetTimeCompletion ();
	
    /// <summary>
    /// Delegate for target completion and camera setting.
    /// </summary>
    public delegate void TargetCompletionAction ();

    /// <summary>
    /// Occurs when on target fail action event is happended.
    /// 目标发生的时候，行动事件是
    /// </summary>
    public static event OnTargetTimeCompletion TimeOver;

    /// <summary>
    /// Occurs when target is completed event is happended.
    /// 目标事件时，是完成
    /// </summary>
    public static event TargetCompletionAction TargetCompleted;

    /// <summary>
    /// Occurs when set camera event is happended.
    /// 当事件发生时，是设置相机
    /// </summary>
    public static event TargetCompletionAction SetCamera;

    /// <summary>
    /// The player controler.玩家controler
    /// </summary>
    public PlayerControlerScript playerControler;
	
    /// <summary>
    /// The target.目标
    /// </summary>
    public Target target;
	
    /// <summary>
    /// The enemy tank shooting player prefab.敌坦克射击预制件球员
    /// </summary>
    public EnemyTankShootingPlayer enemyTankShootingPlayerPrefab;
	
    /// <summary>
    /// The tank alert game object.坦克警报游戏对象
    /// </summary>
    public GameObject tankAlertGameObj;
	
    /// <summary>
    /// The hostage prefab list.人质预制件清单
    /// </summary>
    public GameObject[] hostagePrefabList;
	
    /// <summary>
    /// The bomb prefab.预制件炸弹
    /// </summary>
    public GameObject bombPrefab;
	
    /// <summary>
    /// The player next sp.球员s.p下
    /// </summary>
    public SwitchPositionScript playerNextSp;
    public GameObject timerObj;
    public UILabel timer;

    /// <summary>
    /// Cleared when the countdown reaches zero so Update stops ticking and the blast fires once;
    /// OnDoctorBtnClick sets it again.
    /// </summary>
    private bool isTimerEnable = true;
    /// <summary>
    /// Seconds left on the bomb countdown.
    /// </summary>
    private float gameTime;
    public bool isBombBlast;
    public bool isAllCPCompleted;
	
    /// <summary>
    /// Subscribes the events.
    /// 订阅事件。
    /// </summary>
    void OnEnable ()
    {
        // Each handler added here is removed in OnDisable, so a disabled handler receives none of
        // these events.
        ModelScript.OnAllCPCompleted += CompleteTarget;
        ModelScript.InitializeTarget += InitializeTarget;
        PlayerControlerScript.OnTargetCompleted += OnTargetCompleted;
        // A destroyed cannon reports completion through the same handler as the player controller.
        EnemyTankShootingPlayer.OnCannonDestroyed += OnTargetCompleted;
    }
	
    /// <summary>
    /// Unsubscribes the from events.
    /// 退订事件。
    /// </summary>
    void OnDisable ()
    {
        ModelScript.OnAllCPCompleted -= CompleteTarget;
        ModelScript.InitializeTarget -= InitializeTarget;
        PlayerControlerScript.OnTargetCompleted -= OnTargetCompleted;
        EnemyTankShootingPlayer.OnCannonDestroyed -= OnTargetCompleted;
    }
	
    /// <summary>
    /// this function updates every frame by unity engine
    /// this function call others function to update some features.
    /// 此功能更新每一帧的统一引擎
    /// 这个函数调用其他功能更新一些功能
    /// </summary>
    void Update ()
    {
        // Only a bomb target uses the countdown; other target types return without touching the
        // timer.
        if (target == null || !isTimerEnable)
            return;

        if (target.GetTargetType () == TypeOfTarget.DIFFUSE_BOMB) {
            UpdateGameTimer ();
        }        
    }

    public void SetBombTarget (SwitchPositionScript sp)
    {
        if (target == null)
            return;
		
        if (target.GetTargetType () != TypeOfTarget.DIFFUSE_BOMB)
            return;
		
        playerNextSp = sp;
        timerObj.SetActive (true);

        // Loads the full countdown from the bomb target; calling this again restarts the timer
        // from that value.
        gameTime = ((DiffuseBombTarget)target).GetTargetTime ();
    }

    public void OnDoctorBtnClick (SwitchPositionScript sp, float time)
    {
        isBombBlast = false;
        playerNextSp = sp;
        // time is in minutes: 1.5 adds 90 seconds to whatever remains, even when the countdown had
        // already reached zero.
        gameTime += (time * 60);
        isTimerEnable = true;
        timer.color = new Color (255, 255, 255, 255);
    }


    /// <summary>
    /// TTh function initialize the cannon option
    /// we call another function to initialize the the cooridnate of the cannon
    /// 初始化的炮首选项
    /// 我们调用另一个函数来初始化的炮的位置的函数
    /// </summary>
    /// <param name='target'>T目标</param>
    void InitializeCannon (CannonTarget target)
    {
        StartCoroutine (WaitAndInitializeCannon (target));
    }

    void InitializeHostages (SaveHostageTarget target)
    {
        for (int i = 0; i < target.GetHostages ().Length; i++) {
            InitHostage (target.GetHostages () [i]);
        }
    }

    void InitHostage (Hostage obj)
    {
        GameObject prefab;
        // Hostage types 1 and 2 share the second prefab; type 0 and any other type use the first.
        switch (obj.GetHostageType ()) {
        case 0:
            prefab = hostagePrefabList [0];
            break;
        case 1:
            prefab = hostagePrefabList [1];
            break;
        case 2:
            prefab = hostagePrefabList [1];
            break;
        default:
            prefab = hostagePrefabList [0];
            break;
        }
		
        GameObject hostage = Instantiate (prefab) as GameObject;
        hostage.transform.position = obj.GetPosition ();
        // Keeps the prefab's tilt on x and z and takes only the heading from the hostage data.
        hostage.transform.eulerAngles = new Vector3 (prefab.transform.eulerAngles.x, obj.GetAngle (), prefab.transform.eulerAngles.z);
    }

    /// <summary>
    /// Initializes the target it is to be called when level is being intialized.
    /// The target intialize the target it it target is destroy cannon option
    /// or save hostageea option.
    /// 初始化的目标，这是调用时，关卡初始化。目标目标是只要目标是摧毁炮或挽救hostageea选项。
    /// </summary>
    void InitializeTarget ()
    {
        if (target == null) 
            return;

        switch (target.GetTargetType ()) {
        case TypeOfTarget.DESTROY_CANNON:
            InitializeCannon ((CannonTarget)target);
            break;
        case TypeOfTarget.SAVE_HOSTAGES:
            InitializeHostages ((SaveHostageTarget)target);
            break;
        }
    }
	
    /// <summary>
    /// Raises the target completed event.执行目标完成事件
    /// </summary>
    void OnTargetCompleted ()
    {
        if (tankAlertGameObj.activeSelf) {
            tankAlertGameObj.SetActive (false);
        }
        TargetCompleted ();
    }

    /// <summary>
    /// Completes the target.完成目标
    /// </summary>
    void CompleteTarget ()
    {
        if (target == null)
            return;

        // A cannon target needs nothing here, because its completion arrives through
        // OnCannonDestroyed. The other two types turn the camera first and then run the player to
        // the target point.
        switch (target.GetTargetType ()) {
        case TypeOfTarget.DESTROY_CANNON:
            break;
        case TypeOfTarget.DIFFUSE_BOMB:
            SetCamera ();
            playerControler.TargetRun (((DiffuseBombTarget)target).GetPosition (), TypeOfTarget.DIFFUSE_BOMB);
            break;
        case TypeOfTarget.SAVE_HOSTAGES:
            SetCamera ();
            playerControler.TargetRun (((SaveHostageTarget)target).GetDestinationPosition (), TypeOfTarget.SAVE_HOSTAGES);
            break;
        }
    }
	
    /// <summary>
    /// Waits the and initialize cannon.
    /// 等待并初始化炮
    /// </summary>
    /// <returns>返回.</returns>
    /// <param name='target'>目标</param>
    IEnumerator WaitAndInitializeCannon (CannonTarget target)
    {
        // The tank appears five seconds after initialisation. It then aims at the player, takes
        // its start position and heading, and is handed its final position.
        yield return new WaitForSeconds (5);
        EnemyTankShootingPlayer enemyTank = Instantiate (enemyTankShootingPlayerPrefab) as EnemyTankShootingPlayer;
        enemyTank.aimTarget = playerControler.playerTransform;
        enemyTank.transform.position = target.getTankInitialPosition ();
        enemyTank.transform.eulerAngles = new Vector3 (0, target.GetAngle (), 0);
        enemyTank.tankAlertGameObj = tankAlertGameObj;
        enemyTank.rigidbody.tag = "Cannon";
        enemyTank.Initialise (target.getTankFinalPosition ());
    }

    void UpdateGameTimer ()
    {
        // Once isAllCPCompleted is set, the countdown freezes at its current value.
        if (isAllCPCompleted) return;

        gameTime -= Time.deltaTime;
        if (gameTime < 0)
            gameTime = 0;

        // Example: 75.37 seconds gives min 1, sec 15 and ms (int)7537 % 100 = 37, shown as 01 : 15
        // : 37.
        int min = (int)(gameTime / 60);
        int sec = (int)(gameTime % 60);
        int ms = (int)(gameTime * 100) % 100;

        timer.text = min.ToString ("00") + " : " + sec.ToString ("00") + " : " + ms.ToString ("00");

        if (gameTime < 10) {
            // The green check means the red colour is assigned only on the first frame under ten
            // seconds; after that only the alpha pulses.
            if (timer.color.g > 0f) {
                timer.color = new Color (255, 0, 0, 255);
            }
            timer.color = new Color (timer.color.r, timer.color.g, timer.color.b, PingPong (Time.time, 0.2f, 1f));

            // At zero the alpha is restored to full and the timer disabled before BlastBomb runs,
            // so the blast is triggered only once per countdown.
            if (gameTime <= 0f) {
                timer.color = new Color (timer.color.r, timer.color.g, timer.color.b, 1f);
                isTimerEnable = false;
                BlastBomb ();
            }
        }
    }

    float PingPong (float time, float min, float max)
    {
        // Mathf.PingPong runs between 0 and max - min; adding min shifts this to between 0.2 and 1
        // for the arguments used above.
        return Mathf.PingPong (time, max - min) + min;
    }

    void BlastBomb ()
    {
        // The guard is repeated here so that a countdown ending after the checkpoints are done
        // never blasts.
        if (isAllCPCompleted) return;

        isBombBlast = true; 
        TimeOver (); 

        // The bomb appears at the switch position last passed to SetBombTarget or
        // OnDoctorBtnClick.
        GameObject bomb = Instantiate (bombPrefab, playerNextSp.GetPosition (), bombPrefab.transform.rotation) as GameObject;
    }
}
