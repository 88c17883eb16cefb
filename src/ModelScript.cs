/// <summary>
/// This class is used to manage the main game (Can be said the manager of all the script and the operation).
/// </summary>

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Runs one level of a checkpoint shooter. Awake reads the current level and saved player data,
/// then spawns the player, guns, throwables and airplane, and sets up the camera and level manager,
/// all behind a loading screen. Start wires the on-screen buttons and counters. Play walks through
/// an array of checkpoints, each with several switch positions the player can move between; every
/// kill event re-checks whether the current checkpoint's enemies are all dead, then runs to the
/// next checkpoint or, on the last one, ends in victory according to the level's target. Static
/// events from the player controller, target handler, enemy manager and screens are subscribed in
/// OnEnable and removed in OnDisable. Consumable counts live in the shared data object and are
/// updated through the objective calculator and saved through the serializer; Time.timeScale 0 acts
/// as the pause state for buy screens, the gun panel, pausing and failure.
/// </summary>
public class ModelScript : MonoBehaviour
{   
    #region GOOGLE ANALYTICS
    [HideInInspector] public GoogleAnalyticsV3 googleAnalytics;
    #endregion

    #region BUTTONS DECLARED
    /// <summary>
    /// Touch controls. Listeners are attached in AddListenerOnBnts during Start, and
    /// SetAllBtnsActivation shows or hides most of them together.
    /// </summary>
    public UIButton fireButton;
    public UIButton takeShootBtn;
    public UIButton reloadBtn;
    public UIButton bazookaBtn;
    public UIButton zoomBtn;
    public UIButton moveLeftBtn;
    public UIButton moveRightBtn;
    public UIButton swipeBtn;
    public UIButton grenadeBtn;
    public UIButton changeGunBtn;
    public UIButton airStrickBtn;
    public UIButton medicineBtn;
    /// <summary>
    /// Opens and closes the slide-out corner panel; the open or closed state is tracked through
    /// inArrow and outArrow.
    /// </summary>
    public UIButton cornerBtn;
    /// <summary>
    /// Shown by ActivateEnvironementWeaponBtn when the controller flags a stone or a mounted gun at
    /// the current position.
    /// </summary>
    public UIButton environmentWeaponBtn;
    public UIButton pauseBtn;
    #endregion 

    #region HEALTH BAR
    /// <summary>
    /// Its width is set to the health fraction times the background sprite's width in
    /// UpdatePlayerLifeBar.
    /// </summary>
    public UISprite lifeReaminingSprite;
    public UISprite lifeReaminingBGSprite;
    /// <summary>
    /// Aim pointer. It is hidden during sniper zoom, after all checkpoints are complete, on victory
    /// and on failure, and shown again on revive.
    /// </summary>
    public UISprite pointerSprite;
    #endregion

    #region LABLES
    /// <summary>
    /// Counter labels show the consumable counts from data; they are refreshed by SetLables and
    /// after each use.
    /// </summary>
    public UILabel grenadeLable;
    public UILabel bazookaLable;
    public UILabel airStrikeLable;
    public UILabel medicalLable;
    /// <summary>
    /// Shows "bullets in magazine / ammo" for the current gun.
    /// </summary>
    public UILabel noOfBulletsLable;
    #endregion

    #region TEXTURE
    public UITexture dangerScreen;
    /// <summary>
    /// Handed to the player's BloodEffect in InstantiateBloodEffect.
    /// </summary>
    public UITexture bloodSpot;
    #endregion

    #region CALCULATION VARIABLES
    /// <summary>
    /// Intermediate values for the health bar. backgroundWidthLife is read from the background
    /// sprite in SetLables, so it stays 0 until Start runs.
    /// </summary>
    private float lifePercent;
    private float lifeWidth;
    private float backgroundWidthLife;
    #endregion

    #region REFERENCE VARIABLES
    /// <summary>
    /// inArrow active means the corner panel is open; outArrow active means it is closed.
    /// </summary>
    public GameObject outArrow;
    public GameObject inArrow;
    public GameObject mainCameraGameObj;
    public GameObject uiCameraGameObj;
    /// <summary>
    /// Indexed by the level's starting-animation number minus one; a number of 0 means the level
    /// has no starting animation.
    /// </summary>
    public StartingAnimation[] startingAnimationPrefabList;
    public List<Transform> playerWeaponPrefabList;
    public BazookaManager bazookaPrefab;
    public Grenade grenadePrefab;
    public Stone stonePrefab;
    public Transform airPlanePrefab;
    /// <summary>
    /// Indexed by the object IDs that each checkpoint lists in GetObjectsToEnable.
    /// </summary>
    public GameObject[] environmentAssetList;

    public GameObject environmentWeaponBtnBackGround;
    public GameObject screens;
    public GameObject grenadeAlertGameObj;
    public GameObject healthGameObj;
    public GameObject sniperZoomGameObj;
    public GameObject loadingGameObj;
    /// <summary>
    /// Contents of the corner panel. It is shown on open and hidden only once the closing tween
    /// finishes.
    /// </summary>
    public GameObject cornerInsideBnt;
    public GameObject gunPanel;
    public GameObject uiGrid;
    /// <summary>
    /// Gun selection slots, filled in SetGunPanel from playerGuns in the same order.
    /// </summary>
    public GameObject[] gunPanelBtn;
    /// <summary>
    /// Taken from the target handler in SetTargetAndObjective. SetAllBtnsActivation, OnLevelFail
    /// and ShowVictoryScreen dereference it, so it must be set before any of them runs.
    /// </summary>
    GameObject tankAlertGameObj;

    public Transform mainParent;
    Transform player;
    Transform airPlane;
    /// <summary>
    /// Given to the bazooka as its target pointer.
    /// </summary>
    public Transform pointer;

    public GameObject victoryScreen;
    public GameObject dieScreen;
    public GameObject pauseScreen;
    public GameObject bazookaBuyScreen;
    public GameObject grenadeBuyScreen;
    public GameObject medicalBuyScreen;
    public GameObject airStrikeBuyScreen;

    /// <summary>
    /// Disabled while the player runs between checkpoints and re-enabled on arrival.
    /// </summary>
    public BoxCollider[] ToDisable_ColliderList;
    public VictoryScreen victoryScreenScript;

    PlayerCamera playerCamera;
    PlayerControlerScript playerControler;
    LevelManager levelManager;
    /// <summary>
    /// Parsed level description; supplies the checkpoints, the target, level numbers and the
    /// starting-animation settings.
    /// </summary>
    LevelScript level;
    Target target;
    /// <summary>
    /// Always equals checkPointArray[currentCheckPointNo]; InitializeLevel and MoveToNextCheckPoint
    /// update both together.
    /// </summary>
    CheckPointScript currentCheckPoint;
    CheckPointScript[] checkPointArray;
    BazookaManager bazooka;
    Grenade grenade;
    Stone stone;
    /// <summary>
    /// Shared player data object from CurrentData. SetLables re-reads it, so a store screen that
    /// changes it is picked up on return.
    /// </summary>
    Data data;
    PPSerialization serialization;
    LeaderboardData leaderBoardData;
    public AssetBundleDataInitializer bundelDataInitilizer;
    /// <summary>
    /// Created in Start, because it needs the player controller that Awake spawns.
    /// </summary>
    ModelObjectiveCalculater dataCalculater;
    public TargetHandler targetHandler;
    public TweenPosition tween;
    public PauseScreen pauseScreenScript;
    StartingAnimation startingAnimation;
    #endregion

    #region NORMAL VARIABLES
    /// <summary>
    /// Index into the current checkpoint's switch positions; it is reset to GetFirstSwitchPoint
    /// whenever the checkpoint changes. The same index is also used to pick a position in the next
    /// checkpoint, so that checkpoint needs at least as many positions.
    /// </summary>
    int currentSwitchPointNo;
    int currentCheckPointNo;
    /// <summary>
    /// Checkpoint count. The last checkpoint is at index count minus one.
    /// </summary>
    int totalNoOfCheckPoinsInLeve;
    int mainLevelNo;
    int levelNo;

    /// <summary>
    /// Camera zoom toggle. Every action that leaves aiming (grenade, reload, move, air strike, gun
    /// panel, checkpoint clear) clears it.
    /// </summary>
    bool isZoomed;
    /// <summary>
    /// Built from the values of PlayerPanelsGuns in their enumeration order; SetGunPanel maps slot
    /// i to entry i.
    /// </summary>
    List<GunStore> playerGuns;
    /// <summary>
    /// Set by the first tap, which leaves the loading screen.
    /// </summary>
    bool isGameStarted;
    /// <summary>
    /// Hash of the layer-qualified state name, computed once and passed to Animator.Play in
    /// PlayPointerAnimation.
    /// </summary>
    public static int pointerAnimationState = Animator.StringToHash("PointerLayer.PointerAnimation");
    
    #endregion

    #region BOOLEAN VARIABLES
    /// <summary>
    /// Cleared on revive in OnDoctorBtnClick.
    /// </summary>
    public bool isGameOver;
    /// <summary>
    /// Set in PlayerRunToNextCheckPoint so that the teammates for the new checkpoint are spawned
    /// once, on arrival.
    /// </summary>
    bool isTeamMateInitialized;
    /// <summary>
    /// True from an air strike launch until DeActivateAirPlane runs, or until arrival or revive.
    /// While it is set, moving between positions and restoring buttons on continue are blocked.
    /// </summary>
    bool isAirStrike;
    #endregion

    #region UICOLOR
    /// <summary>
    /// Grey tint for buttons whose item is out of stock; each channel is 128/255, about 0.502.
    /// </summary>
    Color color;
    #endregion

    #region EVENT
    /// <summary>
    /// The events below are static and raised directly, so at least one listener must be subscribed
    /// when they fire.
    /// </summary>
    public delegate void AllCPCompletedAction();
    public static event AllCPCompletedAction OnAllCPCompleted;

    public delegate void InitializeTargetAction();
    public static event InitializeTargetAction InitializeTarget;

    public delegate void SetAudio(bool isMute);
    public static event SetAudio MuteAudio;

    public delegate void DoctorButtonClicked();
    public static event DoctorButtonClicked OnDoctorButtonClicked;
    #endregion

    #region SWIPE
    /// <summary>
    /// Touch position recorded at TouchPhase.Began and compared at TouchPhase.Ended in Swipe.
    /// </summary>
    Vector2 startPosition;
    #endregion

    #region ANIMATOR
    public GameObject victoryTextGameObj;
    public Animator pointerAnimator;
    #endregion

    /// <summary>
    /// Once set, level failure and the pause screen's continue do nothing.
    /// </summary>
    bool isAllCpCompleted;
    /// <summary>
    /// Guards UpdateCheckPointStatus against re-entry while it is running. It is cleared at the end
    /// of every call.
    /// </summary>
    bool isUpdateRunning;
    bool isTargetCompleted;
    /// <summary>
    /// Set when a grenade throw starts. It is cleared by the controller's completion event, on
    /// arrival or on revive, and while set it blocks fire and bazooka.
    /// </summary>
    bool isPlayerThrowingGrenade;
    public UILabel text;
    /// <summary>
    /// True while the player moves between switch positions. It suppresses checkpoint checks until
    /// QQ clears it.
    /// </summary>
    bool isSwitch;
    #region START UPDATE METHODS
    /// <summary>
    /// Runs after every Awake, so playerControler and data already exist. Unity calls OnEnable
    /// before Start, when the calculator is still null, so Start calls the calculator's OnEnable
    /// itself.
    /// </summary>
    void Start()
    {
        AddListenerOnBnts();
        SetLables();
        // 128 / 255 gives about 0.502, a mid grey used for all out-of-stock tints.
        float v = GetRGBValue(128f);
        color = new Color(v, v, v);
        dataCalculater = new ModelObjectiveCalculater(playerControler);
        // color must be set first, because this call assigns it to the buttons that are out of
        // stock.
        CheckForButtonsEnabilation();
        dataCalculater.Start();
        dataCalculater.OnEnable();
    }

    /// <summary>
    /// The order matters. InitializeLevel fills data, the level and the checkpoints that every
    /// later step reads. InstantiatePlayer sets playerControler, which the blood effect, weapons,
    /// throwables and bazooka need for their anchors. The camera needs the player, and the level
    /// manager needs the player and the first checkpoint. The method ends with the game root hidden
    /// behind the loading screen.
    /// </summary>
    void Awake()
    {
        // Serializer used by SaveData.
        serialization = PPSerialization.GetInstance();
        InitializeLevel();
        InstantiatePlayer();
        InstantiateBloodEffect();
        InstantiatePlayerWeapons();
        InstantiateAirPlane();

        InstantiateStone();
        InstantiateGrenade();
        InstantiateBazooka();


        
        // Must follow InstantiatePlayer, because the camera follows the player transform.
        InitializeCamera();

        InitialiseLevelManager();
        SetGunPanel();

        InitializeStartingAnimation();
        // Passing false shows the loading screen and does not start the game.
        SetMainParent(false);
        AddLoadingBackgroundMusic();
        Game.isButton = false;
    }

    /// <summary>
    /// On the first enable the calculator is still null; Start enables it instead.
    /// </summary>
    void OnEnable()
    {
        AddDelegates();
        if (dataCalculater != null)
            dataCalculater.OnEnable();
    }

    void OnDisable()
    {
        RemoveDelegates();
        if (dataCalculater != null)
            dataCalculater.OnDisable();
    }

    /// <summary>
    /// Points the target handler at the next checkpoint's switch position with the current switch
    /// index. Example: at checkpoint 0, switch 1, it uses
    /// checkPointArray[1].GetSwitchPositions()[1]. A level therefore needs at least two
    /// checkpoints.
    /// </summary>
    void SetTargetAndObjective()
    {
        targetHandler.playerControler = playerControler;
        targetHandler.target = target;
        
        CheckPointScript nextCp = checkPointArray[currentCheckPointNo + 1];
        SwitchPositionScript nextSp = nextCp.GetSwitchPositions()[currentSwitchPointNo];
        targetHandler.SetBombTarget(nextSp);
        // Cached here for SetAllBtnsActivation, OnLevelFail and ShowVictoryScreen.
        tankAlertGameObj = targetHandler.tankAlertGameObj;
    }

    /// <summary>
    /// Loops the background music on the loading object at 0.1 times the music setting; a setting
    /// of 1 gives volume 0.1. The object gets its own AudioListener, so the music has a listener
    /// while the camera objects are switched off.
    /// </summary>
    void AddLoadingBackgroundMusic()
    {
        loadingGameObj.AddComponent<AudioListener>();
        AudioSource audio = loadingGameObj.AddComponent<AudioSource>();
        audio.clip = Resources.Load("Sounds/BGMusic/BgMusic") as AudioClip;
        audio.volume = 0.1f * data.Music;
        audio.loop = true;
        // ignoreListenerVolume keeps this source's level independent of AudioListener.volume.
        audio.ignoreListenerVolume = true;
        audio.Play();
    }

    /// <summary>
    /// Swaps the game root and the loading screen. When enabling a level that has no starting
    /// animation, the game starts at once; otherwise StartingAnimation.OnStartGame or a tap starts
    /// it.
    /// </summary>
    public void SetMainParent(bool isEnable)
    {
        mainParent.gameObject.SetActive(isEnable);
        loadingGameObj.gameObject.SetActive(!isEnable);
        if (isEnable && level.GetStartingAnimation() == 0)
        {
            StartGame();
        }
    }
    #endregion

    #region DELEGATE REFERENCE METHODS
    /// <summary>
    /// Every event here is static and outlives this instance, so each subscription needs a matching
    /// removal in RemoveDelegates.
    /// </summary>
    void AddDelegates()
    {
        //Player Weapon references
        PlayerControlerScript.OnGunReload += SetNoOfBulletsLableLable;
        PlayerControlerScript.PlayPointerAnimation += PlayPointerAnimation;
        PlayerWeapon.BulletFireAction += SetNoOfBulletsLableLable;

        //LevelFailScreen
        LevelFailScreen.OnDocBtnClicked += OnDoctorBtnClick;

        //AppStore references
        InGameStoreScreen.OnBackToGame += SetLables;

        //Bomb Target references
        TargetHandler.TimeOver += OnBombTargetTimeCompleted;
        TargetHandler.TargetCompleted += OnTargetCompleted;
        TargetHandler.SetCamera += SetCameraForTarget;

        //Enemy Kill references
        EnemyManager.OnEnemyKillByGun += EnemyKillByGun;
        EnemyManager.OnEnemyKillByBomb += EnemyKillByBomb;

        //Player clap references
        PlayerControlerScript.OnPlayerDie += LevelFailInvocation;
        PlayerControlerScript.OnPlayerHit += UpdatePlayerLifeBar;
        PlayerControlerScript.OnPlayerVictory += OnPlayerVictory;
        PlayerControlerScript.CameraOnTargetCompletion += CameraOnTargetCompletion;
        PlayerControlerScript.OnSwitchPosition += MoveCamera;
        PlayerControlerScript.OnPlayerReachedToDestination += OnPlayerReachedToDestination;
        PlayerControlerScript.OnPlayerReachedToDestinationAnimationCompleted += OnPlayerReachedToDestinationAnimationCompleted;
        PlayerControlerScript.OnGrenadeThrownCompletion += GrenadeThrown;
        PlayerControlerScript.OnGrenadeThrown += UpdateGrenadeCount;
        PlayerControlerScript.OnTakePose += PlayerPose;

        //Start Game references
        StartingAnimation.OnStartGame += StartGame;

        //Pause Screen references
        PauseScreen.OnContinueClick += OnContinueButtonClick;

        //Add references
        AddHandler.OnVideoCompletion += OnDoctorBtnClick;
    }

    void RemoveDelegates()
    {
        //Player Weapon references
        PlayerControlerScript.OnGunReload -= SetNoOfBulletsLableLable;
        PlayerControlerScript.PlayPointerAnimation -= PlayPointerAnimation;
        PlayerWeapon.BulletFireAction -= SetNoOfBulletsLableLable;

        //LevelFailScreen
        LevelFailScreen.OnDocBtnClicked -= OnDoctorBtnClick;

        //AppStore references
        InGameStoreScreen.OnBackToGame -= SetLables;

        //Bomb Target references
        TargetHandler.TimeOver -= OnBombTargetTimeCompleted;
        TargetHandler.TargetCompleted -= OnTargetCompleted;
        TargetHandler.SetCamera -= SetCameraForTarget;

        //Enemy Kill references
        EnemyManager.OnEnemyKillByGun -= EnemyKillByGun;
        EnemyManager.OnEnemyKillByBomb -= EnemyKillByBomb;

        //Player slap references
        PlayerControlerScript.OnPlayerDie -= LevelFailInvocation;
        PlayerControlerScript.OnPlayerHit -= UpdatePlayerLifeBar;
        PlayerControlerScript.OnPlayerVictory -= OnPlayerVictory;
        PlayerControlerScript.CameraOnTargetCompletion -= CameraOnTargetCompletion;
        PlayerControlerScript.OnSwitchPosition -= MoveCamera;
        PlayerControlerScript.OnPlayerReachedToDestination -= OnPlayerReachedToDestination;
        PlayerControlerScript.OnPlayerReachedToDestinationAnimationCompleted -= OnPlayerReachedToDestinationAnimationCompleted;
        PlayerControlerScript.OnGrenadeThrownCompletion -= GrenadeThrown;
        PlayerControlerScript.OnGrenadeThrown -= UpdateGrenadeCount;
        PlayerControlerScript.OnTakePose -= PlayerPose;

        //Start Game references
        StartingAnimation.OnStartGame -= StartGame;

        //Pause Screen references
        PauseScreen.OnContinueClick -= OnContinueButtonClick;

        //Add references
        AddHandler.OnVideoCompletion -= OnDoctorBtnClick;
    }

    /// <summary>
    /// Reads both numbers from the gun the weapon component currently holds, after firing and after
    /// reloading.
    /// </summary>
    void SetNoOfBulletsLableLable()
    {
        noOfBulletsLable.text = playerControler.playerWeapon.GetGun().currentNoOfBullets + " / " + playerControler.playerWeapon.GetGun().getItemAmmo();
    }

    /// <summary>
    /// Can run from SetMainParent, from the starting animation's event, or from a tap that skips
    /// the animation. It turns the cameras and enemies on, unmutes audio, and points the target
    /// handler at the next checkpoint.
    /// </summary>
    void StartGame()
    {
        mainCameraGameObj.SetActive(true);
        uiCameraGameObj.SetActive(true);
        levelManager.EnableEnemy(true);
        MuteAudio(false);
        targetHandler.gameObject.SetActive(true);
        SetTargetAndObjective();
    }
    #endregion

    #region INITIALIZATION METHODS
    #region Player Life
    /// <summary>
    /// Width is health divided by 100 plus the helmet bonus, times the background width. Example:
    /// helmet +50 and health 75 give 75 / 150 = 0.5; on a 300-wide background the bar becomes 150.
    /// Update calls this every frame, and hit and heal events call it as well.
    /// </summary>
    void UpdatePlayerLifeBar()
    {
        lifePercent = (playerControler.playerScript.int_Health) / (100f + data.PlayerCurrentHelmet.GetIncreasedHealth());
        lifeWidth = lifePercent * backgroundWidthLife;
        lifeReaminingSprite.width = (int)lifeWidth;
    }
    #endregion 

    void InitializeCamera()
    {
        // Camera.main must carry a PlayerCamera component.
        playerCamera = Camera.main.GetComponent<PlayerCamera>();
        playerCamera.target = player;
        playerCamera.Initialise();
        // Sets the pose icon and camera mode; it does nothing while the pose button is inactive.
        PlayerPose();
        playerCamera.SetZoomAmount(data.PlayerCurrentGun.getZoom());
    }

    /// <summary>
    /// Keeps both cameras off until StartGame. For levels with an animation, number n uses prefab n
    /// - 1; for example, 2 selects prefab index 1.
    /// </summary>
    void InitializeStartingAnimation()
    {
        mainCameraGameObj.SetActive(false);
        uiCameraGameObj.SetActive(false);
        if (level.GetStartingAnimation() == 0)
        {
            return;
        }
        startingAnimation = Instantiate(startingAnimationPrefabList[level.GetStartingAnimation() - 1]) as StartingAnimation;
        startingAnimation.transform.position = level.GetStartingAnimationPostion();
        startingAnimation.transform.eulerAngles = level.GetStartingAnimationAngle();
        startingAnimation.transform.parent = mainParent;
    }

    /// <summary>
    /// Loads the level and current data and resets progress to the first checkpoint at its first
    /// switch position.
    /// </summary>
    void InitializeLevel()
    {
        LevelJsonParsor levelJsonParser = LevelJsonParsor.getInstance();
        data = CurrentData.GetInstance().CurrentDataObj;
        leaderBoardData = CurrentData.GetInstance().GetCurrentLeaderboardData();
        // Slot order in the gun panel follows this list.
        playerGuns = new List<GunStore>(data.PlayerPanelsGuns.Values);
        level = levelJsonParser.getLevel();
        mainLevelNo = level.getMainLevelNo();
        levelNo = level.getLevelNo();
        target = level.getTarget();
        checkPointArray = level.getCheckPoints();
        currentCheckPointNo = 0;
        totalNoOfCheckPoinsInLeve = checkPointArray.Length;
        currentCheckPoint = checkPointArray[currentCheckPointNo];
        currentSwitchPointNo = currentCheckPoint.GetFirstSwitchPoint();
        Game.isGroundMap = level.GetIsGround();
        // A challenge map played earlier set this; the fail and pause screens read it.
        Game.isChallengeMap = false;
    }

    /// <summary>
    /// Spawns the player at the first switch position of the first checkpoint.
    /// </summary>
    void InstantiatePlayer()
    {
        bundelDataInitilizer.InstantiatePlayer(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo]);
        player = bundelDataInitilizer.playerTransform;
        playerControler = bundelDataInitilizer.pc;
    }

    public void InstantiateBloodEffect()
    {
        BloodEffect bloodEffect = player.GetComponent<BloodEffect>();
        bloodEffect.bloodSpot = bloodSpot;
        playerControler.bloodEffect = bloodEffect;
    }

    /// <summary>
    /// Inactive until an air strike; Update moves it only while it is active.
    /// </summary>
    void InstantiateAirPlane()
    {
        airPlane = Instantiate(airPlanePrefab) as Transform;
        airPlane.gameObject.SetActive(false);
        airPlane.parent = mainParent;
    }

    void InstantiateStone()
    {
        stone = Instantiate(stonePrefab) as Stone;
        ResetThrowableWeapon(stone);
        playerControler.stone = stone;
        stone.transform.parent = mainParent;
    }

    /// <summary>
    /// The grenade is marked as the player's, given a trigger collider and put on the PlayerGrenade
    /// layer, and it stays inactive until thrown.
    /// </summary>
    void InstantiateGrenade()
    {
        grenade = Instantiate(grenadePrefab) as Grenade;
        ResetThrowableWeapon(grenade);
        grenade.isThrownByPlayer = true;
        grenade.gameObj.SetActive(false);
        grenade.gameObj.GetComponent<Collider>().isTrigger = true;
        playerControler.grenade = grenade;
        grenade.gameObject.layer = LayerMask.NameToLayer("PlayerGrenade");
    }

    /// <summary>
    /// Spawns at the controller's bazooka anchor and is then parented under the weapon anchor.
    /// </summary>
    void InstantiateBazooka()
    {
        bazooka = Instantiate(bazookaPrefab, playerControler.bazookaInst.position,
          playerControler.bazookaInst.rotation) as BazookaManager;
        bazooka.transform.parent = playerControler.weaponInst;
        bazooka.InitialiseMissile();
        bazooka.targetPointer = pointer;
        playerControler.bazookaManager = bazooka;
    }

    /// <summary>
    /// Needs an object tagged LevelManager. The first checkpoint's enemies are created but disabled
    /// until StartGame, and the player is added to the level manager's enemy target list.
    /// </summary>
    void InitialiseLevelManager()
    {
        levelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
        levelManager.bundelDataInitilizer = bundelDataInitilizer;
        levelManager.enemyTargetList.Add(player);
        levelManager.InstantiateCheckPoint(currentCheckPoint, true);
        levelManager.EnableEnemy(false);
        levelManager.InstantiatePlayerTeamMates(true);
        levelManager.SetBombEnvironmentEffect();
        EnableEnvironmentAssets(currentCheckPoint.GetObjectsToEnable());
    }
    #endregion

    #region Button ONCLICK Event METHODS
    /// <summary>
    /// The UIEventListener properties are assigned with "=", so each replaces any earlier handler.
    /// The corner button instead adds to its onClick list.
    /// </summary>
    void AddListenerOnBnts()
    {
        //Fire Button
        UIEventListener.Get(fireButton.gameObject).onDrag = OnFireBtnDrag;
        UIEventListener.Get(fireButton.gameObject).onDragOut = OnFireBtnDragEnded;
        UIEventListener.Get(fireButton.gameObject).onPress = OnFireBtnPress;
        UIEventListener.Get(fireButton.gameObject).onClick = OnFireBtnClick;

        //Take Shoot Pose
        UIEventListener.Get(takeShootBtn.gameObject).onClick = OnTakePoseBtnClick;

        //Reload Btn
        UIEventListener.Get(reloadBtn.gameObject).onClick = OnReloadBtnClick;

        //Bazooka Btn
        UIEventListener.Get(bazookaBtn.gameObject).onClick = OnBazookaBtnClick;

        //Zoom
        UIEventListener.Get(zoomBtn.gameObject).onClick = OnZoomBtnClick;

        //Swipe
        UIEventListener.Get(moveLeftBtn.gameObject).onClick = OnMoveLeftBtnClick;
        UIEventListener.Get(moveRightBtn.gameObject).onClick = OnMoveRightBtnClick;
        UIEventListener.Get(swipeBtn.gameObject).onClick = onSwipeBtnClick;

        //Grenade
        UIEventListener.Get(grenadeBtn.gameObject).onClick = OnGrenadeBtnClick;

        //Gun
        UIEventListener.Get(changeGunBtn.gameObject).onClick = OnChangeGunBtnClick;

        //Airstrick
        UIEventListener.Get(airStrickBtn.gameObject).onClick = OnAirStrickBtnClick;

        //Doctor
        UIEventListener.Get(medicineBtn.gameObject).onClick = OnMedicineBtnClick;

        //Pause
        UIEventListener.Get(pauseBtn.gameObject).onClick = OnPauseBtnClick;

        //Environement
        UIEventListener.Get(environmentWeaponBtn.gameObject).onClick = OnEnvironmentWeaponBtnClick;

        EventDelegate.Add(cornerBtn.onClick, OnCornerBtnClick);
    }

    /// <summary>
    /// Slots beyond the number of owned guns get no listener, and their sprite and name are hidden.
    /// Example: 5 slots and 3 guns fill slots 0–2 and blank slots 3 and 4. The panel starts closed.
    /// </summary>
    void SetGunPanel()
    {
        for (int i = 0; i < gunPanelBtn.Length; i++)
        {
            if (i < data.PlayerPanelsGuns.Count)
            {
                UIEventListener.Get(gunPanelBtn[i]).onClick = OnNewGunSelected;
                GunStore gunObj = playerGuns[i];
                gunPanelBtn[i].GetComponent<Gun>().gunObj = gunObj;
                GameObject spriteObj = gunPanelBtn[i].transform.FindChild("Sprite").gameObject;
                UISprite sprite = spriteObj.GetComponent<UISprite>();
                sprite.spriteName = gunObj.GetImgName();

                GameObject lableName = gunPanelBtn[i].transform.FindChild("Name").gameObject;
                UILabel itemName = lableName.GetComponent<UILabel>();
                itemName.text = gunObj.GetItemName();
                UILocalize localize = lableName.GetComponent<UILocalize>();
                // The localization key is set alongside the plain name.
                localize.key = gunObj.GetLocalizationKey();
                continue;
            }
            gunPanelBtn[i].transform.FindChild("Sprite").gameObject.SetActive(false);
            gunPanelBtn[i].transform.FindChild("Name").gameObject.SetActive(false);
        }
        gunPanel.SetActive(false);
    }
    #endregion

    #region Lables
    /// <summary>
    /// Also subscribed to the store screen's return event. It re-reads data so purchases made there
    /// show up in the counters and button tints.
    /// </summary>
    public void SetLables()
    {
        data = CurrentData.GetInstance().CurrentDataObj;
        grenadeLable.text = data.Grenades + "";
        bazookaLable.text = data.Bazookas + "";
        airStrikeLable.text = data.AirStricks + "";
        medicalLable.text = data.MedicalKit + "";
        // Both sides show the gun's getItemAmmo value; the magazine count appears only after
        // SetNoOfBulletsLableLable runs.
        noOfBulletsLable.text = data.PlayerCurrentGun.getItemAmmo() + " / " + data.PlayerCurrentGun.getItemAmmo();
        CheckForButtonsEnabilation();
        // Captures the full bar width that UpdatePlayerLifeBar scales.
        backgroundWidthLife = lifeReaminingBGSprite.width;
    }
    #endregion

    /// <summary>
    /// Looks up a weapon prefab by gun-type index.
    /// </summary>
    Transform getGun(int gunType)
    {
        return playerWeaponPrefabList[gunType];
    }

    // Update is called once per frame
    void Update()
    {
        // A time scale of 0 is the pause state, so audio is paused with it. Audio resumes only
        // when the time scale is exactly 1.
        if (Time.timeScale == 0f)
        {
            if (!AudioListener.pause)
            {
                AudioListener.pause = true;
            }
        }
        else if (Time.timeScale == 1f && AudioListener.pause)
        {
            AudioListener.pause = false;
        }

        // Moves the active airplane along its own right axis at Game.AIRPLANE_SPEED units per
        // second.
        if (airPlane != null && airPlane.gameObject.activeSelf)
        {
            airPlane.Translate(Vector3.right * Time.deltaTime * Game.AIRPLANE_SPEED);
        }
        #region SWIPE
        Swipe();
        ActivateEnvironementWeaponBtn();
        #endregion
        // The R key advances straight to the next checkpoint through MoveToNextCheckPoint.
        if (Input.GetKeyDown(KeyCode.R))
        {
            MoveToNextCheckPoint();
        }

        #region ON MOUSE DOWN
        // The first tap leaves the loading screen: it shows the game and, when the level has a
        // starting animation, unmutes audio so the animation plays with sound. A later tap while
        // the animation is still active skips it: the game starts, and the animation is hidden and
        // destroyed after 1 s.
        if (Input.GetMouseButtonDown(0))
        {
            if (!isGameStarted)
            {
                if (level.GetStartingAnimation() > 0)
                {
                    MuteAudio(false);
                }

                SetMainParent(true);
                isGameStarted = true;
            }
            else if (level.GetStartingAnimation() > 0)
            {
                if (startingAnimation != null)
                {
                    if (startingAnimation.gameObject.activeSelf)
                    {
                        StartGame();
                        startingAnimation.gameObject.SetActive(false);
                        Destroy(startingAnimation.gameObject, 1f);
                    }
                }
            }
        }
        #endregion

        #region PLAYER LIFE
        // Refreshed every frame, so health changes from any source show up.
        UpdatePlayerLifeBar();
        #endregion
    }

    #region METHODS
    /// <summary>
    /// Handles arrival at a switch position or a new checkpoint. It re-enables colliders and the
    /// health display and applies the camera limits of the current position. Teammates for a newly
    /// reached checkpoint are spawned only once, gated by isTeamMateInitialized.
    /// </summary>
    void OnPlayerReachedToDestination()
    {
        playerControler.isPlayerReachedToDestination = false;
        SetEnvironmentCollider(true);
        if (!healthGameObj.activeInHierarchy)
        {
            healthGameObj.SetActive(true);
        }

        if(playerControler.activateEnvironmentGunBtn)
        {
            SetEnvironmentWeaponButton(true);
        }
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.RunCompleted);
        SetCameraTargetAngle();
        if (isTeamMateInitialized)
        {
            isTeamMateInitialized = false;
            levelManager.InstantiatePlayerTeamMates(false);
        }
        if (isAirStrike)
        {
            isAirStrike = false;
        }
    }
    /// <summary>
    /// After the arrival animation, controls come back 0.4 s later through QQ. This happens only
    /// while the level is still running and the controller is not already running on to the next
    /// checkpoint.
    /// </summary>
    void OnPlayerReachedToDestinationAnimationCompleted()
    {
        levelManager.SetButtonState(airStrickBtn, UIButtonColor.State.Normal, 0.1f);
        isPlayerThrowingGrenade = false;
        if (!isAllCpCompleted && !playerControler.runToNextCP)
        {
            Invoke("QQ", 0.4f);
        }
    }

    /// <summary>
    /// Restores controls, clears isSwitch, then re-checks the checkpoint. Enemies killed while the
    /// move blocked the check are counted here.
    /// </summary>
    void QQ()
    {
        SetFireBtnActivation(true);
        SetAllBtnsActivation();
        isSwitch = false;
        UpdateCheckPointStatus();
    }

    /// <summary>
    /// Turns every asset off, then turns on only the listed IDs. Example: [0, 2] leaves just assets
    /// 0 and 2 active. Each ID must be a valid index into environmentAssetList.
    /// </summary>
    void EnableEnvironmentAssets(int[] objEnableArray)
    {
        for (int i = 0; i < environmentAssetList.Length; i++)
        {
            environmentAssetList[i].SetActive(false);
        }

        foreach (int objID in objEnableArray)
        {
            environmentAssetList[objID].SetActive(true);
        }
    }

    /// <summary>
    /// Copies the current switch position's camera side and its minimum and maximum angles to the
    /// camera.
    /// </summary>
    void SetCamerasProperties()
    {
        playerCamera.isPlayerLeft = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCameraRight();
        playerCamera.SetCameraMinMaxAngle(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCameraMinAngle(),
            currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCameraMaxAngle());
    }

    void SetCameraForTarget()
    {
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Running);
    }

    /// <summary>
    /// Aims the camera at the current switch position's character angle.
    /// </summary>
    void SetCameraTargetAngle()
    {
        playerCamera.targetAngle = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCharacterAngle();
    }

    /// <summary>
    /// Sets the given angle and turns off touch look while the camera shows the completed target.
    /// </summary>
    void CameraOnTargetCompletion(float horizontalAngle)
    {
        playerCamera.targetAngle = horizontalAngle;
        playerCamera.canTouchScreen = false;
    }

    void OnPlayerVictory()
    {
        pointerSprite.gameObject.SetActive(false);
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Victory);
    }

    /// <summary>
    /// Leaves sniper view, stops firing, hides pause, and plays the victory animation with the
    /// matching camera.
    /// </summary>
    void PlayVictoryAnimation()
    {
        if (IsPlayerUsingSnipperGun())
        {
           SniperZoom(false);
        }
        playerControler.DisableFiring();
        pauseBtn.gameObject.SetActive(false);
        playerControler.PlayVictoryAnimation();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Victory);
    }

    /// <summary>
    /// Records a headshot, the gun type and the enemy type, then the totals, and finally checks
    /// whether the checkpoint is now clear.
    /// </summary>
    void EnemyKillByGun(EnemyType type,bool isHeadShot)
    {
        if (isHeadShot)
        {
            leaderBoardData.HeadShots++;
            PostAchivements.PostHeadShotData();
        }
        CheckForGuns();
        TypeOfEnemyKill(type);

        leaderBoardData.KilledEnemies++;
        data.EnemyKilled++;
        PostAchivements.PostEnemiesKillAchivements();
        UpdateCheckPointStatus();
    }

    /// <summary>
    /// Only these three enemy types have their own counters, but every type is passed to the type
    /// achievement post.
    /// </summary>
    void TypeOfEnemyKill(EnemyType type)
    {
        switch (type)
        {
            case EnemyType.NoHelemtNoJacket:
                {
                    leaderBoardData.KilledHavialdar++;
                    break;
                }
            case EnemyType.WithHelmetNoJacket:
                {

                    leaderBoardData.KilledNaik++;
                    break;
                }
            case EnemyType.WithHelmetWithJacket:
                {
                    leaderBoardData.KilledCommando++;
                    break;
                }
        }
        PostAchivements.PostTypeOfEnemiesKillAchivements(type);
    }

    /// <summary>
    /// The base-gun check comes first, so a kill counts for the sniper only when the gun is not the
    /// base gun.
    /// </summary>
    void CheckForGuns()
    {
        if(IsPlayerUsingBaseGun())
        {
            leaderBoardData.EnemiesKilledBuyBaseGun++;
            PostAchivements.PostBaseGunKillAchivements();
            
        }
        else if(IsPlayerUsingSnipperGun())
        {
            leaderBoardData.EnemiesKilledBuySnipper++;
            PostAchivements.PostSnipperKillAchivements();
        }
    }

    /// <summary>
    /// Compares the key of the gun the player script holds with one fixed item key.
    /// </summary>
    bool IsPlayerUsingBaseGun()
    {
        return playerControler.playerScript.getGun().GetItemKey() == "Ishapore 2A1";
    }

    /// <summary>
    /// Any gun whose zoom is above 15 counts as a sniper: zoom 20 counts, 15 does not. It reads
    /// data.PlayerCurrentGun rather than the held weapon.
    /// </summary>
    bool IsPlayerUsingSnipperGun()
    {
        return (data.PlayerCurrentGun.getZoom() > 15);
    }

    /// <summary>
    /// Records the enemy type and the bomb type, then the totals, then checks the checkpoint, the
    /// same way as a gun kill.
    /// </summary>
    void EnemyKillByBomb(EnemyType enemyType, TypeOfAntiTank antiTankType)
    {
        TypeOfEnemyKill(enemyType);

        switch(antiTankType)
        {
            case TypeOfAntiTank.AIR_STRIKE:
                {
                    leaderBoardData.AirStrikeKill++;
                    PostAchivements.PostAirStrikeKillAchivements();
                    break;
                }
            case TypeOfAntiTank.BAZOOKA:
                {
                    leaderBoardData.BazookaKill++;
                    PostAchivements.PostBazookaKillAchivements();
                    break;
                }
            case TypeOfAntiTank.HAND_GRENADE:
                {
                    leaderBoardData.GrenadeKill++;
                    PostAchivements.PostGrenadeKillAchivements();
                    break;
                }
        }
        leaderBoardData.KilledEnemies++;
        data.EnemyKilled++;
        PostAchivements.PostEnemiesKillAchivements();
        UpdateCheckPointStatus();
    }

    /// <summary>
    /// Skipped during re-entry or while switching positions. When no enemy of the current
    /// checkpoint is alive, zoom is reset. On the last checkpoint, a level without a destroy-cannon
    /// target marks everything complete and raises OnAllCPCompleted. Then, if there is no target or
    /// the target is done, victory plays. With no target both steps run. A destroy-cannon target
    /// that is not yet done waits for OnTargetCompleted. Any other checkpoint moves on to the next
    /// one.
    /// </summary>
    void UpdateCheckPointStatus()
    {
        if (isUpdateRunning || isSwitch)
        {
            return;
        }
        if (IsCurrentCheckPointCompleted())
        {
            isUpdateRunning = true;
            isZoomed = false;

            if (playerControler.isPlayerInShootPose)
            {
                playerCamera.Zooming(isZoomed);
            }
           if(IsPlayerUsingSnipperGun())
            {
                SniperZoom(false);
            }
            

            if ((IsCurrentCheckPointIsLastCheckPoint()))
            {
                if (level.getTarget() == null || level.getTarget().GetTargetType() != TypeOfTarget.DESTROY_CANNON)
                {
                    isAllCpCompleted = true;
                    targetHandler.isAllCPCompleted = true;
                    pointerSprite.gameObject.SetActive(false);
                    SetAllBtnsActivation(false);
                    playerControler.isAllCpCompleted = true;
                    OnAllCPCompleted();
                }
                if (level.getTarget() == null || isTargetCompleted)
                {
                    isAllCpCompleted = true;
                    targetHandler.isAllCPCompleted = true;
                    pointerSprite.gameObject.SetActive(false);
                    SetAllBtnsActivation(false);
                    playerControler.isTargetCompleted = true;
                    PlayVictoryAnimation();
                }
            }
            else
            {
                MoveToNextCheckPoint();
            }
            
        }
        // Reset on every exit, so the guard covers only re-entry during this call.
        isUpdateRunning = false;
    }

    /// <summary>
    /// Shows the victory screen only when the current checkpoint's enemies are also all dead.
    /// Completion data is calculated before the screen opens.
    /// </summary>
    void OnTargetCompleted()
    {
        isTargetCompleted = true;
        if (IsCurrentCheckPointCompleted())
        {
            playerControler.playerSound.StopAudio();
            dataCalculater.OnGameCompletionCalculateData(level, mainLevelNo, levelNo);
            ShowVictoryScreen();
            playerCamera.StopSound();
        }
    }

    /// <summary>
    /// Running out of time on a bomb target fails the level the same way as dying.
    /// </summary>
    void OnBombTargetTimeCompleted()
    {
        LevelFailInvocation();
    }

    bool isPlayerReachedAnimationCompleted()
    {
        return playerControler.isPlayerReachedAinamtionCompleted;
    }

    /// <summary>
    /// True when no enemy reports itself alive. A checkpoint with no enemies counts as completed.
    /// </summary>
    bool IsCurrentCheckPointCompleted()
    {
        foreach (EnemyScript character in currentCheckPoint.GetEnemies())
        {
            if (character.CharacterAliveStatus)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Example: with 4 checkpoints the last one is index 3.
    /// </summary>
    bool IsCurrentCheckPointIsLastCheckPoint()
    {
        return currentCheckPointNo == totalNoOfCheckPoinsInLeve - 1;
    }

    void OnDestroy()
    {
    }

    #region Fire
    /// <summary>
    /// Gives the camera the ID of the touch that is dragging on the fire button.
    /// </summary>
    void OnFireBtnDrag(GameObject gameObj, Vector2 pos)
    {
        playerCamera.buttonFingerID = UICamera.currentTouchID;
    }

    void OnFireBtnDragEnded(GameObject gameObj)
    {

    }

    /// <summary>
    /// Ignored during a grenade throw. Pressing stores the touch ID, and releasing sets it to -1.
    /// The pressed state goes to the controller for held fire, and the pose icon and camera are
    /// synced unless a mounted gun is in use.
    /// </summary>
    void OnFireBtnPress(GameObject obj, bool onPress)
    {
        if (isPlayerThrowingGrenade)
        {
            return;
        }
        if (onPress)
        {
            playerCamera.buttonFingerID = UICamera.currentTouchID;
        }
        else
        {
            playerCamera.buttonFingerID = -1;
        }
        playerControler.Fire(onPress);
        if (!playerControler.isPlayerUsingEnvironmentGun)
        {
            PlayerPose();
        }
    }

    /// <summary>
    /// Acts only while the bazooka is equipped and no grenade is being thrown. With zero bazookas
    /// it opens the buy screen and stops time. Otherwise it records one use, saves and fires, and
    /// the fire button is disabled until EnableFireBtn runs 1.5 s later.
    /// </summary>
    void OnFireBtnClick(GameObject obj)
    {
        if(isPlayerThrowingGrenade)
        {
            return;
        }
        if (!playerControler.isPlayerUsingBazooka)
        {
            return;
        }
        if (data.Bazookas == 0)
        {
            bazookaBuyScreen.SetActive(true);
            Time.timeScale = 0;
            return;
        }
        if (data.Bazookas > 0)
        {
            dataCalculater.BazookaUsed();
            bazookaLable.text = data.Bazookas + "";
            SaveData();
        }
        playerControler.Fire();
        if (playerControler.isPlayerUsingBazooka)
        {
            levelManager.SetButtonState(fireButton, UIButtonColor.State.Disabled, 0.1f);
            Invoke("EnableFireBtn", 1.5f);
        }
        if (!playerControler.isPlayerUsingEnvironmentGun)
        {
            PlayerPose();
        }
    }

    void EnableFireBtn()
    {
        levelManager.SetButtonState(fireButton, UIButtonColor.State.Normal, 0.1f);
    }

    #endregion
    /// <summary>
    /// Cancelling first keeps at most one pending auto-close. Opening schedules AutoTweenReverse
    /// after 5 s. The medicine, bazooka and air-strike handlers also call this, so they flip the
    /// panel as well.
    /// </summary>
    void OnCornerBtnClick()
    {
        CancelInvoke("AutoTweenReverse");
        if (inArrow.activeInHierarchy)
        {
            inArrow.SetActive(false);
            outArrow.SetActive(true);
        }
        else
        {
            Invoke("AutoTweenReverse", 5);
            inArrow.SetActive(true);
            cornerInsideBnt.SetActive(true);
            outArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the panel by playing the tween backward. OnTweenFinish then hides the inner content
    /// if the panel was not reopened meanwhile.
    /// </summary>
    void AutoTweenReverse()
    {
        EventDelegate.Add(tween.onFinished, OnTweenFinish);
        inArrow.SetActive(false);
        outArrow.SetActive(true);
        tween.PlayReverse();
    }

    void OnTweenFinish()
    {
        if (!inArrow.activeInHierarchy)
        {
            cornerInsideBnt.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the corner panel's arrow state when a tween finishes: an open panel is hidden, and a
    /// closed one shows its inArrow.
    /// </summary>
    public void OnAnimFinishedHandler(UITweener tweener)
    {
        if (inArrow.activeInHierarchy)
        {
            cornerInsideBnt.SetActive(false);
            inArrow.SetActive(false);
        }
        else
        {
            inArrow.SetActive(true);
        }
    }

    #region Grenade
    /// <summary>
    /// With no grenades it opens the buy screen and stops time. Otherwise it disables the grenade
    /// and reload buttons until EnableGrenadeButton runs 5 s later, resets and throws the grenade,
    /// tints fire grey, and sets isPlayerThrowingGrenade until GrenadeThrown clears it. The count
    /// itself is updated by UpdateGrenadeCount when the controller reports the throw.
    /// </summary>
    void OnGrenadeBtnClick(GameObject obj)
    {
        if (data.Grenades <= 0)
        {
            grenadeBuyScreen.SetActive(true);
            Time.timeScale = 0;
            return;
        }
        
        if (data.Grenades > 0)
            {
            if (data.Grenades == 0)
            {
                SetGrenadeBtnActivation(false);
            }
            levelManager.SetButtonState(grenadeBtn, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
            playerControler.DisableFiring();
            Invoke("EnableGrenadeButton", 5f);
            if (!grenade.gameObj.activeInHierarchy)
            {
                ResetThrowableWeapon(grenade);
                playerControler.DisableFiring();
                playerControler.ThrowGrenade();
            }
            ResetThrowableWeapon(grenade);
            playerControler.ThrowGrenade();
            SetFireBtnActivation(false);
            isPlayerThrowingGrenade = true;
            if (zoomBtn.state == UIButtonColor.State.Disabled)
            {
                levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
            }
            isZoomed = false;
            if (playerControler.isPlayerInShootPose)
            {
                playerCamera.Zooming(isZoomed);
            }
           if(IsPlayerUsingSnipperGun())
            {
                SniperZoom(false);
            }
            
        }
    }

    /// <summary>
    /// Controller callback at the end of a throw; fire and bazooka work again.
    /// </summary>
    void GrenadeThrown()
    {
        isPlayerThrowingGrenade = false;
        SetFireBtnActivation(true);
    }

    void UpdateGrenadeCount()
    {
        dataCalculater.GrenadeUsed();
        grenadeLable.text = data.Grenades + "";
    }

    /// <summary>
    /// Saves the whole CurrentData singleton under the key "current_data_tag".
    /// </summary>
    void SaveData()
    {
        serialization.Save("current_data_tag", CurrentData.GetInstance());
    }

    /// <summary>
    /// Sends the given string as the form field "data" in a POST request. The request runs on its
    /// own and its result is not read here.
    /// </summary>
    void UploadData(string data)
    {
            string url = "https://websrv.game-sync.example/setdata.php";
            WWWForm form = new WWWForm();
            form.AddField("data", data);
            WWW w = new WWW(url, form);
    }

    /// <summary>
    /// When the app goes to the background, the data is saved locally first and then the JSON of
    /// changes is uploaded.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            SaveData();
            UploadData(SaveChangesInJsonFile.GetInstance().MakeChangesInJsonFile());
        }
    }

    void EnableGrenadeButton()
    {
        levelManager.SetButtonState(grenadeBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
    }
    #endregion

    #region Posture
    /// <summary>
    /// Toggles the shooting stance through the controller, re-enables zoom and reload, and leaves
    /// sniper view.
    /// </summary>
    void OnTakePoseBtnClick(GameObject obj)
    {
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
        playerControler.TakeShootPose();
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.5f);
       if(IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        
    }

    /// <summary>
    /// Syncs the pose icon and camera mode with the controller's stance: a horizontal flip and the
    /// shooting camera when aiming, a vertical flip and the idle camera otherwise. Nothing changes
    /// while the pose button is hidden.
    /// </summary>
    void PlayerPose()
    {
        if(!takeShootBtn.gameObject.activeInHierarchy)
        {
            return;
        }
        UISprite sprt = takeShootBtn.gameObject.transform.GetComponentInChildren<UISprite>();
        if (playerControler.isPlayerInShootPose)
        {
            sprt.flip = (UIBasicSprite.Flip.Horizontally);
            SetCamerasProperties();
            playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Shooting);
        }
        else
        {
            sprt.flip = (UIBasicSprite.Flip.Vertically);
            SetCamerasProperties();
            playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Idle);
        }
    }
    #endregion

    #region Reload
    /// <summary>
    /// Reloads, sets the reload button to Disabled and then Normal, leaves sniper view, and drops
    /// camera zoom when aiming.
    /// </summary>
    void OnReloadBtnClick(GameObject obj)
    {
        playerControler.reloadGun();
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 2f);
       if(IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        
        isZoomed = false;
        if (playerControler.isPlayerInShootPose)
        {
            playerCamera.Zooming(isZoomed);
        }
    }
    #endregion

    #region Doctor
    /// <summary>
    /// With no kits it opens the buy screen and stops time. Otherwise it uses one kit and sets
    /// health to full, 100 plus the helmet bonus; a +25 helmet gives 125. It then saves and posts
    /// the achievement.
    /// </summary>
    void OnMedicineBtnClick(GameObject obj)
    {
        OnCornerBtnClick();
        if (data.MedicalKit == 0)
        {
            medicalBuyScreen.SetActive(true);
            Time.timeScale = 0;
            return;
        }
        if (data.MedicalKit > 0)
        {
            dataCalculater.MedicalUsed();
            medicalLable.text = data.MedicalKit + "";
            if (data.MedicalKit == 0)
            {
                SetMedicineBtnActivation(false);
            }
            playerControler.playerScript.int_Health = 100 + data.PlayerCurrentHelmet.GetIncreasedHealth();
            UpdatePlayerLifeBar();
            if (zoomBtn.state == UIButtonColor.State.Disabled)
            {
                levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
            }
           if(IsPlayerUsingSnipperGun())
            {
                SniperZoom(false);
            }
           
            SaveData();
            PostAchivements.PostMedicalKitAchivements();
        }

    }
    #endregion

    #region Left-Right
    /// <summary>
    /// Blocked while firing, during an air strike, or while a checkpoint check runs, and at
    /// position 0 there is nothing to the left. The old position's angle is read before the index
    /// changes and passed with direction 1. isSwitch then blocks checkpoint checks until QQ.
    /// </summary>
    void OnMoveLeftBtnClick(GameObject go)
    {
        if (playerControler.IsPlayerFiring() || isAirStrike ||isUpdateRunning)
        {
            return;
        }
        if (currentSwitchPointNo <= 0)
        {
            return;
        }
        isSwitch = true;
        moveLeftBtn.gameObject.SetActive(false);
        moveRightBtn.gameObject.SetActive(false);
        float angle = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCharacterAngle();
        playerControler.activateEnvironmentGunBtn = false;
        SetEnvironmentWeaponButton(false);
        currentSwitchPointNo--;
        playerControler.SwitchPosition(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo], 1, angle);
        playerCamera.isTargetShooting = playerControler.isPlayerInShootPose;
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        SetAllBtnsActivation(false);
        CancelInvoke("AutoTweenReverse");
        AutoTweenReverse();
       if(IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        
        isZoomed = false;
        if (grenadeAlertGameObj.activeSelf)
        {
            grenadeAlertGameObj.SetActive(false);
        }
    }

    /// <summary>
    /// Controller callback during a position switch; it applies the new position's limits and angle
    /// to the camera.
    /// </summary>
    void MoveCamera()
    {
        SetCamerasProperties();
        SetCameraTargetAngle();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.SwitchingPosition);
    }

    /// <summary>
    /// Mirror of the left move with direction -1. The last valid index is Length - 1, so nothing
    /// happens there.
    /// </summary>
    void OnMoveRightBtnClick(GameObject go)
    {
        if (playerControler.IsPlayerFiring() ||  isAirStrike || isUpdateRunning)
        {
            return;
        }
        if (currentSwitchPointNo >= currentCheckPoint.GetSwitchPositions().Length - 1)
        {
            return;
        }
        isSwitch = true;
        moveLeftBtn.gameObject.SetActive(false);
        moveRightBtn.gameObject.SetActive(false);
        float angle = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCharacterAngle();
        playerControler.activateEnvironmentGunBtn = false;
        SetEnvironmentWeaponButton(false);
        currentSwitchPointNo++;
        playerControler.SwitchPosition(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo], -1, angle);
        playerCamera.isTargetShooting = playerControler.isPlayerInShootPose;
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        SetAllBtnsActivation(false);
        CancelInvoke("AutoTweenReverse");
        AutoTweenReverse();
        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }

        isZoomed = false;
        if (grenadeAlertGameObj.activeSelf)
        {
            grenadeAlertGameObj.SetActive(false);
        }
    }
    #endregion

    #region Bazooka
    /// <summary>
    /// Ignored during a grenade throw. Equipping happens only when the bazooka is not already held;
    /// with zero bazookas that opens the buy screen instead. Leaving sniper view and resetting
    /// camera zoom run in either case.
    /// </summary>
    void OnBazookaBtnClick(GameObject obj)
    {
        if(isPlayerThrowingGrenade)
        {
            return;
        }
        OnCornerBtnClick();
        if (!playerControler.isPlayerUsingBazooka)
        {
            if (data.Bazookas == 0)
            {
                bazookaBuyScreen.SetActive(true);
                Time.timeScale = 0;
                return;
            }
            playerControler.TakeBazooka();
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(fireButton, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(fireButton, UIButtonColor.State.Normal, 0.8f);
            isZoomed = false;
            PlayerPose();
        }
       if(IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Disabled, 0.5f);
        }
        playerCamera.Zooming(false);
    }
    #endregion

    #region Airstrike
    /// <summary>
    /// With none left it opens the buy screen. Otherwise the plane is placed 40 units up and 2
    /// units back on z from the player, heading at the checkpoint's air-strike angle, and its sound
    /// restarts. The pending deactivation is cancelled and rescheduled, so the plane lasts 10 s
    /// from the latest launch.
    /// </summary>
    void OnAirStrickBtnClick(GameObject obj)
    {
        OnCornerBtnClick();
        if (data.AirStricks == 0)
        {
            airStrikeBuyScreen.SetActive(true);
            Time.timeScale = 0;
            return;
        }
        if (data.AirStricks > 0)
        {
            isAirStrike = true;
            dataCalculater.AirStrickUsed();
            airStrikeLable.text = data.AirStricks + "";
            airPlane.position = new Vector3(player.position.x, 40f, player.position.z - 2);
            airPlane.eulerAngles = new Vector3(0, currentCheckPoint.GetAirStrick().GetAngle(), 0);
            airPlane.gameObject.SetActive(true);
            AudioSource sound = airPlane.GetComponent<AudioSource>();
            sound.Stop();
            sound.Play();
            levelManager.TriggerAirStrike();
            CancelInvoke("DeActivateAirPlane");
            Invoke("DeActivateAirPlane", 10);

            if(IsPlayerUsingSnipperGun())
            {
                SniperZoom(false);
            }
           
            isZoomed = false;
            if (playerControler.isPlayerInShootPose)
            {
                playerCamera.Zooming(isZoomed);
            }
            levelManager.SetButtonState(airStrickBtn, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 3f);
            SaveData();
        }
    }

    /// <summary>
    /// Ends the air strike; the level manager handles the plane and the air-strike button.
    /// </summary>
    void DeActivateAirPlane()
    {
        levelManager.DisableAirPlane(airPlane, airStrickBtn, 0.1f);
        isAirStrike = false;
    }
    #endregion

    #region Ebvironment Weapon
    /// <summary>
    /// The stone has priority over the mounted gun. Stones are counted per switch position: above 1
    /// the count drops, and the last stone hides the button. Otherwise each press toggles the
    /// mounted gun. It needs an object tagged MachineGun, which the camera follows while the
    /// player's own weapon and meshes are hidden.
    /// </summary>
    public void OnEnvironmentWeaponBtnClick(GameObject obj)
    {
        if (playerControler.activateStoneBtn)
        {
            ResetThrowableWeapon(stone);
            if (currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].NoOfStones > 1)
            {
                currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].NoOfStones -= 1;
            }
            else
            {
                environmentWeaponBtn.gameObject.SetActive(false);
                playerControler.activateStoneBtn = false;
            }
            playerControler.ThrowStone();
        } 
        
        else if (playerControler.activateEnvironmentGunBtn)
        {
            isMachineGun =  !isMachineGun;
            playerControler.isPlayerUsingEnvironmentGun = isMachineGun;
            playerControler.isPlayerInShootPose = isMachineGun;
            Transform machineGun = GameObject.FindGameObjectWithTag("MachineGun").transform;
            if (isMachineGun)
            {
                playerCamera.target = machineGun;
                playerControler.currentWeaponTransForm.gameObject.SetActive(false);
            }
            else
            {
                playerControler.currentWeaponTransForm.gameObject.SetActive(true);
                playerCamera.target = player;
            }
            
            SetPlayerMeshActivation(!isMachineGun);
            playerCamera.SetGunOffset(isMachineGun);
            playerControler.TakeShootPose();
            PlayerPose();
            SetAllBtnsActivation(!isMachineGun);
            // The fire button stays visible even when the other buttons are hidden for the mounted
            // gun.
            fireButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows or hides the player's gun, body, bag and bottle meshes and every head part. Each head
    /// object must carry a MeshRenderer.
    /// </summary>
    void SetPlayerMeshActivation(bool isEnable)
    {
        playerControler.gunMesh.enabled = isEnable;
        playerControler.bodyMesh.enabled = isEnable;
        playerControler.bagMesh.enabled = isEnable;
        playerControler.bottleMesh.enabled = isEnable;
        for (int i = 0; i < playerControler.headGameObj.Length; i++)
        {
            playerControler.headGameObj[i].GetComponent<MeshRenderer>().enabled = isEnable;
        }
    }
    #endregion

    #region Player Gun
    /// <summary>
    /// Opens or closes the gun panel. Either way it mutes audio, hides the controls, resets zoom
    /// and stops time; OnNewGunSelected sets time back to 1.
    /// </summary>
    void OnChangeGunBtnClick(GameObject obj)
    {
        
        if (gunPanel.activeInHierarchy)
        {
            gunPanel.SetActive(false);
        }
        else
        {
            gunPanel.SetActive(true);
        }
        MuteAudio(true);
        SetAllBtnsActivation(false);
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
        isZoomed = false;
        if (playerControler.isPlayerInShootPose)
        {
            playerCamera.Zooming(isZoomed);
        }

        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// Picking any gun but a rifle clears isOnlyRifleUsed for the level. The choice is saved before
    /// the controller switches weapons.
    /// </summary>
    void OnNewGunSelected(GameObject obj)
    {
        Gun g = obj.GetComponent<Gun>();
        gunPanel.SetActive(false);
        data.PlayerCurrentGun = g.gunObj;
        if (g.gunObj.GetGunType() != GunType.Rifle)
        {
            dataCalculater.isOnlyRifleUsed = false;
        }
        SaveData();
        playerControler.ChangeGun(g.gunObj);
        // Refreshes the counters and tints for the newly chosen gun.
        SetLables();
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        MuteAudio(false);
        // Resumes the time that OnChangeGunBtnClick stopped.
        Time.timeScale = 1;
        SetAllBtnsActivation(true);

        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
    }

    void EnablePlayerGun()
    {
        playerControler.currentWeaponTransForm.gameObject.SetActive(true);
    }
    #endregion

    #region Zoom
    /// <summary>
    /// Toggled by each mounted-gun press in OnEnvironmentWeaponBtnClick.
    /// </summary>
    bool isMachineGun;
    /// <summary>
    /// Outside the shooting stance, the first press takes the stance and zooms only if the stance
    /// was actually taken. Inside it, each press toggles zoom. Sniper guns also switch the
    /// full-screen scope overlay.
    /// </summary>
    void OnZoomBtnClick(GameObject obj)
    {
        if (!playerControler.isPlayerInShootPose)
        {
            playerControler.TakeShootPose();
            isZoomed = playerControler.isPlayerInShootPose;
            PlayerPose();
        }
        else
        {
            isZoomed = !isZoomed;
        }
       if(IsPlayerUsingSnipperGun())
        {
            SniperZoom(isZoomed);
        }
        
        playerCamera.Zooming(isZoomed);
    }
    #endregion

    #region Pause
    /// <summary>
    /// Ignored when time is already stopped or the gun panel is open. It hides the controls, stops
    /// firing, freezes time, and shows the level's objective on the pause screen.
    /// </summary>
    void OnPauseBtnClick(GameObject obj)
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (gunPanel.activeInHierarchy)
        {
            return;
        }
        SetAllBtnsActivation(false);
        playerControler.DisableFiring();
        Time.timeScale = 0;
        pauseScreenScript.SetObjectiveLable(level);
        pauseScreen.SetActive(true);
    }

    /// <summary>
    /// Restores the controls only when the level is still running, no air strike is active, and the
    /// player is neither running nor switching.
    /// </summary>
    void OnContinueButtonClick()
    {
        playerCamera.buttonFingerID = -1;
        if (isAllCpCompleted || isAirStrike)
        {
            return;
        }
        if (!playerControler.IsPlayerRunning() && !playerControler.IsPlayerSwitching())
        {
            SetAllBtnsActivation(true);
        }
    }
    #endregion

    #region Sniper Zoom
    /// <summary>
    /// Runs the zoom change as a coroutine so that hiding the player meshes can wait.
    /// </summary>
    void SniperZoom(bool isZoom)
    {
        StartCoroutine(WaitAndZoomSniper(isZoom));
    }

    /// <summary>
    /// The zoom button is disabled throughout. Zooming in shows the overlay and hides the pointer
    /// at once, then hides the player meshes after 0.5 s. Zooming out reverses this with no delay,
    /// and the button becomes Normal again at the end.
    /// </summary>
    IEnumerator WaitAndZoomSniper(bool isZoom)
    {
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Disabled, 0.1f);
        float time = 0;
        sniperZoomGameObj.SetActive(isZoom);
        pointerSprite.gameObject.SetActive(!isZoom);
        if(isZoom)
        {
            time = 0.5f;
        }
        else
        {
            time = 0f;
        }
        yield return new WaitForSeconds(time);
        SetPlayerMeshActivation(!isZoom);
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
    }
    #endregion

    #region MoveToNextCheckPoint
    /// <summary>
    /// Advances the checkpoint index, so callers must not be on the last checkpoint already. The
    /// run starts 1 s later in PlayerRunToNextCheckPoint. If the new checkpoint is the last,
    /// InitializeTarget is raised. Otherwise a defuse-bomb target gets the switch position of the
    /// checkpoint after it.
    /// </summary>
    void MoveToNextCheckPoint()
    {
        currentCheckPointNo++;
        currentCheckPoint = checkPointArray[currentCheckPointNo];
        currentSwitchPointNo = currentCheckPoint.GetFirstSwitchPoint();
        CancelInvoke("AutoTweenReverse");
        AutoTweenReverse();
        SetAllBtnsActivation(false);
        Invoke("PlayerRunToNextCheckPoint", 1f);
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        if (IsCurrentCheckPointIsLastCheckPoint())
        {
            InitializeTarget();
        }
        else
        {
            if (target != null && target.GetTargetType() == TypeOfTarget.DIFFUSE_BOMB)
            {
                CheckPointScript nextCp = checkPointArray[currentCheckPointNo + 1];
                SwitchPositionScript nextSp = nextCp.GetSwitchPositions()[currentSwitchPointNo];
                targetHandler.playerNextSp = nextSp;
            }
        }
    }

    /// <summary>
    /// Passing false creates a later checkpoint, unlike the true passed for the first one.
    /// </summary>
    void InitialiseNextCheckPoint()
    {
        levelManager.InstantiateCheckPoint(currentCheckPoint, false);
    }

    /// <summary>
    /// Starts the run to the new checkpoint's current switch position. Bodies are cleared before
    /// the player is added to the enemy target list and the new enemies are created. Colliders stay
    /// off until arrival, and isTeamMateInitialized makes the arrival handler spawn teammates.
    /// </summary>
    void PlayerRunToNextCheckPoint()
    {
        healthGameObj.SetActive(false);
        playerControler.RunToNextCheckPoint(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo]);
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Running);
        playerCamera.buttonFingerID = -1;
        levelManager.DestroyBodies();
        levelManager.enemyTargetList.Add(player);
        InitialiseNextCheckPoint();
        isTeamMateInitialized = true;
        SetEnvironmentCollider(false);
        EnableEnvironmentAssets(currentCheckPoint.GetObjectsToEnable());
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
       if(IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        
    }

    /// <summary>
    /// Shows all controls and also returns zoom and reload to their normal state.
    /// </summary>
    void SetAllBtnsActivation()
    {
        SetAllBtnsActivation(true);
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
    }

    /// <summary>
    /// Also clears the controller's arrival flags and always hides both alerts. When showing, the
    /// move buttons appear only if a neighbouring position exists; with 3 positions at index 0,
    /// only right appears.
    /// </summary>
    void SetAllBtnsActivation(bool b)
    {
        playerControler.isPlayerReachedToDestination = false;
        playerControler.isPlayerReachedAinamtionCompleted = false;
        grenadeBtn.gameObject.SetActive(b);
        fireButton.gameObject.SetActive(b);
        zoomBtn.gameObject.SetActive(b);
        takeShootBtn.gameObject.SetActive(b);
        reloadBtn.gameObject.SetActive(b);
        changeGunBtn.gameObject.SetActive(b);
        cornerBtn.gameObject.SetActive(b);
        grenadeAlertGameObj.SetActive(false);
        tankAlertGameObj.SetActive(false);
        if (!b)
        {
            moveLeftBtn.gameObject.SetActive(b);
        }
        else if (currentSwitchPointNo > 0)
        {
            moveLeftBtn.gameObject.SetActive(b);
        }
        if (!b)
        {
            moveRightBtn.gameObject.SetActive(b);
        }
        else if (currentSwitchPointNo < currentCheckPoint.GetSwitchPositions().Length - 1)
        {
            moveRightBtn.gameObject.SetActive(b);
        }
    }
    #endregion
    #region OnSwipe
    void onSwipeBtnClick(GameObject obj)
    {
        JumpPlayer();
    }

    /// <summary>
    /// Jumps only when the controller is not already jumping, and hides the swipe button until the
    /// controller raises a swipe flag again.
    /// </summary>
    void JumpPlayer()
    {
        if (!playerControler.IsJump)
        {
            playerControler.JumpClicked();
            swipeBtn.gameObject.SetActive(false);
            playerControler.isSwipeUpActive = false;
            playerControler.IsJump = true;
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Creates the guns under the controller's weapon parent at its weapon anchor, then lets the
    /// controller set up the first one.
    /// </summary>
    void InstantiatePlayerWeapons()
    {
        bundelDataInitilizer.InitializeGuns(playerControler.weaponParent,
            playerControler.weaponInst.position, playerControler.weaponInst.rotation);
        playerControler.playerWeaponList = bundelDataInitilizer.GetGuns();
        playerControler.initalizeGun();
    }

    /// <summary>
    /// The swipe button is visible while either swipe flag is set. Only the first touch is read,
    /// and a touch that ends higher than it began triggers a jump; a downward swipe does nothing.
    /// Example: begin y 200 and end y 350 gives a distance of 150 and sign +1, so the player jumps.
    /// </summary>
    void Swipe()
    {
        if (!playerControler.isSwipeUpActive && !playerControler.isSwipeDownActive)
        {
            if (swipeBtn.gameObject.activeSelf)
            {
                swipeBtn.gameObject.SetActive(false);
            }
            return;
        }

        if (playerControler.isSwipeUpActive)
        {
            swipeBtn.gameObject.SetActive(true);
        }
        else if (playerControler.isSwipeDownActive)
        {
            swipeBtn.gameObject.SetActive(true);
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPosition = touch.position; break;
                case TouchPhase.Ended:
                    // Only the vertical distance counts; horizontal movement is ignored.
                    float swipeDist = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPosition.y, 0)).magnitude;
                    if (swipeDist > 0)
                    {
                        float swipeValue = Mathf.Sign(touch.position.y - startPosition.y);
                        if (swipeValue > 0)
                        {
                            /* Jump Code */
                            JumpPlayer();
                        }
                        else if (swipeValue < 0)
                        {
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Runs every frame but acts only when a stone or mounted gun is flagged and the button is
    /// still hidden. It then sets the background sprite and shows the button.
    /// </summary>
    void ActivateEnvironementWeaponBtn()
    {
        if ((!playerControler.activateStoneBtn && !playerControler.activateEnvironmentGunBtn) || environmentWeaponBtn.gameObject.activeInHierarchy)
        {
            return;
        }
        UISprite sprt = environmentWeaponBtnBackGround.GetComponent<UISprite>();

        String partName = "Fall_But_16";

        if (playerControler.activateStoneBtn)
        {
            partName = "Fall_But_16";
        }
        else if (playerControler.activateEnvironmentGunBtn)
        {
            partName = "Fall_But_16";
        }
        sprt.spriteName = partName;
        environmentWeaponBtn.gameObject.SetActive(true);
    }

    void SetEnvironmentWeaponButton(bool isEnable)
    {
        environmentWeaponBtn.gameObject.SetActive(isEnable);
    }

    /// <summary>
    /// A stone goes to the controller's left-hand anchor. Any other throwable has its renderer
    /// turned on and goes to the grenade anchor. Both are parented under the grenade parent, made
    /// kinematic and deactivated until thrown.
    /// </summary>
    void ResetThrowableWeapon(ThrowableWeapons weapon)
    {
        if (weapon is Stone)
        {
            weapon.trans.position = playerControler.grenadeLeftInst.position;
            weapon.trans.rotation = playerControler.grenadeLeftInst.rotation;
        }
        else
        {
            weapon.gameObj.GetComponent<Renderer>().enabled = true;
            weapon.trans.position = playerControler.grenadeInst.position;
            weapon.trans.rotation = playerControler.grenadeInst.rotation;
        }
        weapon.trans.parent = playerControler.grenadeParent;
        weapon.rBody.isKinematic = true;
        weapon.gameObject.SetActive(false);
    }

    #endregion

    #region LevelFail
    /// <summary>
    /// Ignored once all checkpoints are complete. Otherwise the pointer and controls are hidden and
    /// the fail screen follows 1 s later.
    /// </summary>
    void LevelFailInvocation()
    {
        if (isAllCpCompleted)
        {
            return;
        }
        pointerSprite.gameObject.SetActive(false);
        SetAllBtnsActivation(false);
        Invoke("OnLevelFail", 1f);
    }

    /// <summary>
    /// Revives the player, from the fail screen's doctor button or when an ad video completes. It
    /// restores full health, the controls and the camera, and clears the grenade and air-strike
    /// flags. A defuse-bomb target is re-armed with the next checkpoint's position, or the current
    /// one's when on the last checkpoint. Time resumes, and the checkpoint is re-checked 0.8 s
    /// later.
    /// </summary>
    void OnDoctorBtnClick()
    {
        leaderBoardData.UsedMiedicalKit++;
        OnDoctorButtonClicked();
        SetFireBtnActivation(true);
        isAirStrike = false;
        isPlayerThrowingGrenade = false;
        if (playerControler.isPlayerUsingBazooka)
        {
            zoomBtn.gameObject.SetActive(true);
            reloadBtn.gameObject.SetActive(true);
        }
        if (level.getTarget() != null && level.getTarget().GetTargetType() == TypeOfTarget.DIFFUSE_BOMB)
        {
            targetHandler.isBombBlast = false;
            CheckPointScript nextCp;
            if (IsCurrentCheckPointIsLastCheckPoint())
            {
                nextCp = checkPointArray[currentCheckPointNo];
            }
            else
            {
                nextCp = checkPointArray[currentCheckPointNo + 1];
            }
            SwitchPositionScript nextSp = nextCp.GetSwitchPositions()[currentSwitchPointNo];
            targetHandler.OnDoctorBtnClick(nextSp, 1f);
        }
        playerControler.DisableFiring();
        SetAllBtnsActivation(true);
        healthGameObj.SetActive(true);
        UISprite sprt = takeShootBtn.gameObject.transform.GetComponentInChildren<UISprite>();
        sprt.flip = (UIBasicSprite.Flip.Vertically);
        playerControler.playerScript.int_Health = 100 + data.PlayerCurrentHelmet.GetIncreasedHealth();
        playerControler.playerScript.CharacterAliveStatus = true;
        UpdatePlayerLifeBar();
        playerControler.SetPlayerPose();
        if (!pointerSprite.gameObject.activeSelf)
        {
            pointerSprite.gameObject.SetActive(true);
        }
        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        
        isGameOver = false;
        MuteAudio(false);
        Time.timeScale = 1;
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Idle);
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        isTargetCompleted = false;
        Invoke("UpdateCheckPointStatus", 0.8f);
        if (dieScreen.activeSelf)
        {
            dieScreen.SetActive(false);
        }
    }

    /// <summary>
    /// Mutes audio, hides the tank alert, shows the die screen, and stops time.
    /// </summary>
    void OnLevelFail()
    {
        MuteAudio(true);
        if (tankAlertGameObj.activeSelf)
        {
            tankAlertGameObj.SetActive(false);
        }
        screens.SetActive(true);
        dieScreen.SetActive(true);
        Time.timeScale = 0f;
    }
    #endregion

    #region ShowVictoryScreen

    /// <summary>
    /// Hides the tank alert, then hands the level to the victory screen before showing it.
    /// </summary>
    void ShowVictoryScreen()
    {
        if (tankAlertGameObj.activeSelf)
        {
            tankAlertGameObj.SetActive(false);
        }
        victoryScreenScript.level = level;
        victoryScreenScript.SetScreen();
        victoryScreen.SetActive(true);
    }

    /// <summary>
    /// Returns 1 only when every entry is true, otherwise 0. An empty array also gives 0. Example:
    /// [true, true, false] stops at the false entry and returns 0.
    /// </summary>
    int CalculateRewardCoin(bool[] stars)
    {
        bool isAll = false;
        int res = 0;
        for (int i = 0; i < stars.Length; i++)
        {
            if (stars[i] == false)
            {
                isAll = false;
                break;
            }
            isAll = true;
        }

        if (isAll)
        {
            res = 1;
        }
        return res;
    }
    #endregion

    /// <summary>
    /// Converts a 0–255 channel value to Unity's 0–1 range.
    /// </summary>
    float GetRGBValue(float f)
    {
        return f / 255f;
    }

    /// <summary>
    /// Tints each consumable button grey when its count is 0 and restores the default colour
    /// otherwise. The move buttons are hidden at the first and last positions.
    /// </summary>
    void CheckForButtonsEnabilation()
    {
        if (data.MedicalKit > 0)
        {
            medicineBtn.ResetDefaultColor();
        }
        else
        {
            medicineBtn.defaultColor = color;
        }

        if (data.Grenades > 0)
        {
            grenadeBtn.ResetDefaultColor();
        }
        else
        {
            grenadeBtn.defaultColor = color;
        }

        if (data.Bazookas > 0)
        {
            bazookaBtn.ResetDefaultColor();
        }
        else
        {
            bazookaBtn.defaultColor = color;
        }

        if (data.AirStricks > 0)
        {
            airStrickBtn.ResetDefaultColor();
        }
        else
        {
            airStrickBtn.defaultColor = color;
        }

        if (currentSwitchPointNo == 0)
        {
            moveLeftBtn.gameObject.SetActive(false);
        }

        if (currentSwitchPointNo == currentCheckPoint.GetSwitchPositions().Length - 1)
        {
            moveRightBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The tint follows the grenade count in data.
    /// </summary>
    void SetGrenadeBtnActivation(bool isEnable)
    {
        if (data.Grenades > 0)
        {
            grenadeBtn.ResetDefaultColor();
        }
        else
        {
            grenadeBtn.defaultColor = color;
        }
    }

    /// <summary>
    /// Only the tint changes; the button stays active either way.
    /// </summary>
    void SetFireBtnActivation(bool isEnable)
    {
        if(isEnable)
        {
            fireButton.ResetDefaultColor();
        }
        else
        {
            fireButton.defaultColor = color;
        }
    }

    void SetBazookaBtnActivation(bool isEnable)
    {
        if (isEnable)
        {
            bazookaBtn.ResetDefaultColor();
        }
        else
        {
            bazookaBtn.defaultColor = color;
        }
    }

    void SetMedicineBtnActivation(bool isEnable)
    {
        if (isEnable)
        {
            medicineBtn.ResetDefaultColor();
        }
        else
        {
            medicineBtn.defaultColor = color;
        }
    }

    void SetAirStrickeBtnActivation(bool isEnable)
    {
        if (isEnable)
        {
            airStrickBtn.ResetDefaultColor();
        }
        else
        {
            airStrickBtn.defaultColor = color;
        }
    }

    /// <summary>
    /// Turns every collider in ToDisable_ColliderList on or off.
    /// </summary>
    void SetEnvironmentCollider(bool isEnable)
    {
        for (int i = 0; i < ToDisable_ColliderList.Length; i++)
        {
            ToDisable_ColliderList[i].enabled = isEnable;
        }
    }

    void PlayPointerAnimation()
    {
        pointerAnimator.Play(pointerAnimationState);
    }

    /// <summary>
    /// Public, so other scripts can recolour the aim pointer.
    /// </summary>
    public void SetPointerColor(Color color)
    {
        pointerSprite.color = color;
    }
    #endregion
}
