using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This Manager is used to Manage the Logic that Runs in the Chellenge Level Scene.
/// </summary>
public class ChallengeModeManager : MonoBehaviour
{
    /// <summary>
    /// This variable stores the Challenge Level Number and the SubLevel Number whereas the Player is currently in the scene.
    /// </summary>
    ChallengeLevelScript challengeLevel;
    CheckPointScript[] checkPointArray;
    CheckPointScript currentCheckPoint;
    List<GunStore> playerGuns;
    int currentWaveNo;
    int currentSwitchPointNo;
    bool isZoomed;
    bool isGameStarted;
    public bool isGameOver;
    Vector2 startPosition;
    Color color;
    Data data;
    LeaderboardData leaderBoardData;
    public AssetBundleDataInitializer bundelDataInitilizer;
    public LevelManager levelManager;
    PlayerControlerScript playerControler;
    public ChallengeVictoryScreen victoryScreenScript;
    PlayerCamera playerCamera;
    Manager manager;
    Target target;
    BazookaManager bazooka;
    Grenade grenade;
    Stone stone;
    Cannon cannon;
    public TweenPosition tween;
    public PauseScreen pauseScreenScript;
    ChallengeModeCalculator dataCalculator;

    public List<Transform> playerWeaponPrefabList;
    public Transform airPlanePrefab;
    public BazookaManager bazookaPrefab;
    public Grenade grenadePrefab;
    public Stone stonePrefab;
    public Transform mainParentTrans;
    public Transform pointer;
    Transform playerTrans;
    Transform airPlaneTrans;
    public GameObject loadingGameObj;
    public GameObject mainCameraGameObj;
    public GameObject uiCameraGameObj;
    public GameObject inArrow;
    public GameObject outArrow;
    public GameObject screens;
    public GameObject grenadeAlertGameObj;
    public GameObject healthGameObj;
    public GameObject sniperZoomGameObj;
    public GameObject cornerInsideBnt;
    public GameObject victoryScreen;
    public GameObject dieScreen;
    public GameObject pauseScreen;
    public GameObject bazookaBuyScreen;
    public GameObject grenadeBuyScreen;
    public GameObject medicalBuyScreen;
    public GameObject airStrikeBuyScreen;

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
    public UIButton cornerBtn;
    public UIButton environmentWeaponBtn;
    public UIButton pauseBtn;

    public UILabel grenadeLable;
    public UILabel bazookaLable;
    public UILabel airStrikeLable;
    public UILabel medicalLable;
    public UILabel noOfBulletsLable;
    public UILabel scoreLabel;
    public UITexture bloodSpot;
    public UITexture dangerScreen;
    public UISprite lifeRemainigSprite;
    public UISprite lifeRemainingBGSprite;
    public UISprite pointerSprite;
    public GameObject scoreGameObj;
    public GameObject gunPanel;
    public GameObject uiGrid;
    public GameObject[] gunPanelBtn;
    float lifePercent;
    float lifeWidth;
    float backgroundWidthLife;
    public GameObject victoryTextGameObj;
    public Animator pointerAnimator;
    PPSerialization serialization;
    bool isLastWaveCompleted;
    bool isOut = false;
    bool isPlayerThrowingGrenade = false;
    public delegate void DoctorButtonClicked();
    public delegate void SetAudio(bool isMute);
    public static event SetAudio MuteAudio;
    public static event DoctorButtonClicked OnDoctorButtonClicked;
    #region GENERAL


    public static int pointerAnimationState = Animator.StringToHash("PointerLayer.PointerAnimation");
    /// <summary>
    /// Awake builds the whole scene before the first frame. The order matters: InitialiseLevel sets
    /// currentCheckPoint and currentSwitchPointNo, which InitialisePlayer reads. InitialisePlayer
    /// sets playerTrans, which InitializeCamera and InitialiseLevelManager read.
    /// SetMainParent(false) hides the gameplay root and shows the loading object before its audio
    /// is added.
    /// </summary>
    void Awake()
    {
        serialization = PPSerialization.GetInstance();
        InitialiseLevel();
        InitialisePlayer();
        InitializeCamera();
        SetGunPanel();
        SetMainParent(false);
        InitCamera();
        InitialiseLevelManager();
        AddLoadingBackgroundMusic();
        InitialiseUI();
        SetLables();
        float tempColorScale = GetRGBValue(128);
        color = new Color(tempColorScale, tempColorScale, tempColorScale);
        CheckForButtonsEnabilation();
        dataCalculator = new ChallengeModeCalculator();
        Game.isButton = false;
    }

    /// <summary>
    /// This Methos Initialises challengeLevel variable with its appropriate data.
    /// </summary>
    void InitialiseLevel()
    {
        // Reads The Json File and Instantitates the level Data.
        ChallengeLevelJsonParsor challengeLevelJsonParser = ChallengeLevelJsonParsor.GetInstance();
        // data and leaderBoardData are shared objects from CurrentData. Counters changed here
        // change the same objects that SaveData serializes.
        data = CurrentData.GetInstance().CurrentDataObj;
        leaderBoardData = CurrentData.GetInstance().GetCurrentLeaderboardData();
        // The panel guns are copied into a list so SetGunPanel can index them by button position.
        // Their order follows the dictionary's value enumeration.
        playerGuns = new List<GunStore>(data.PlayerPanelsGuns.Values);
        challengeLevel = challengeLevelJsonParser.getChallengeLevel();
        checkPointArray = challengeLevel.getCheckPoints();
        // Waves are counted from 1, so IsCurrentWaveIsLastWave compares currentWaveNo directly
        // with getNoOfWaves(). A level with 3 waves ends when currentWaveNo reaches 3.
        currentWaveNo = 1;
        // Every wave uses the first checkpoint. InitialiseNextWave resets to index 0 as well, so
        // the player always fights from the same spot.
        currentCheckPoint = checkPointArray[0];
        currentSwitchPointNo = currentCheckPoint.GetFirstSwitchPoint();
    }

    /// <summary>
    /// This Method Add Loading AudioClips on the LoadingGameObj.
    /// </summary>
    void AddLoadingBackgroundMusic()
    {
        // Initialize AudioListener and AudioSource Component of LoadingGameObj.
        loadingGameObj.AddComponent<AudioListener>();
        // The loading object gets its own AudioListener and AudioSource. Background music can then
        // be heard while the main camera, which is disabled in InitCamera, has none active.
        AudioSource audioSource = loadingGameObj.AddComponent<AudioSource>();

        // Take Referebce Of BgMusic AudioClip.
        AudioClip audioClip = Resources.Load("Sounds/BGMusic/BgMusic") as AudioClip;
        audioSource.clip = audioClip;
        // data.Music scales the volume. For example, a setting of 1 gives 0.1 and a setting of 0
        // mutes the track.
        audioSource.volume = 0.1f * data.Music;
        // set Bgmusic on Loop.
        audioSource.loop = true;
        // ignoreListenerVolume keeps this track at its own volume regardless of
        // AudioListener.volume. Pausing through AudioListener.pause in Update still stops it.
        audioSource.ignoreListenerVolume = true;
        audioSource.Play();
    }

    /// <summary>
    /// This Method is used to enable and disable mainParent Game Object Active Status.
    /// </summary>
    /// <param name="isEnable">Main Parent isActive Status</param>
    public void SetMainParent(bool isEnable)
    {
        // The gameplay root and the loading object are always opposite, so exactly one of them is
        // active.
        mainParentTrans.gameObject.SetActive(isEnable);
        loadingGameObj.gameObject.SetActive(!isEnable);
        if (isEnable)
        {
            // StartGame only runs when the gameplay root is shown. Calling SetMainParent(false)
            // never starts enemies.
            StartGame();
        }
    }
    #endregion GENERAL

    #region ActionEvents

    /// <summary>
    /// This MEthod Binds Unity Events to SetNoOfBulletsLableLable,PlayPointerAnimation,SetNoOfBulletsLableLable,OnDoctorBtnClick,SetLables,EnemyKillByGun,EnemyKillByBomb,
    /// LevelFailInvocation,UpdatePlayerLifeBar,OnPlayerVictory,MoveCamera,OnPlayerReachedToDestination,OnPlayerReachedToDestinationAnimationCompleted
    /// GrenadeThrown,UpdateGrenadeCount,PlayerPose,OnVictoryAchieved,OnHeadShot,OnContinueButtonClick.
    /// </summary>
    void OnEnable()
    {
        // Every handler added here must be removed in OnDisable. These are static events, so a
        // destroyed manager that stays subscribed would still be invoked on the next level.
        PlayerControlerScript.OnGunReload += SetNoOfBulletsLableLable;
        PlayerControlerScript.PlayPointerAnimation += PlayPointerAnimation;
        PlayerWeapon.BulletFireAction += SetNoOfBulletsLableLable;
        LevelFailScreen.OnDocBtnClicked += OnDoctorBtnClick;
        InGameStoreScreen.OnBackToGame += SetLables;
        EnemyManager.OnEnemyKillByGun += EnemyKillByGun;
        EnemyManager.OnEnemyKillByBomb += EnemyKillByBomb;
        PlayerControlerScript.OnPlayerDie += LevelFailInvocation;
        PlayerControlerScript.OnPlayerHit += UpdatePlayerLifeBar;
        PlayerControlerScript.OnPlayerVictory += OnPlayerVictory;
        PlayerControlerScript.OnSwitchPosition += MoveCamera;
        PlayerControlerScript.OnPlayerReachedToDestination += OnPlayerReachedToDestination;
        PlayerControlerScript.OnPlayerReachedToDestinationAnimationCompleted += OnPlayerReachedToDestinationAnimationCompleted;
        PlayerControlerScript.OnGrenadeThrownCompletion += GrenadeThrown;
        PlayerControlerScript.OnGrenadeThrown += UpdateGrenadeCount;
        PlayerControlerScript.OnTakePose += PlayerPose;
        TargetHandler.TargetCompleted += OnVictoryAchieved;
        PlayerBullet.OnHeadShot += OnHeadShot;
        PauseScreen.OnContinueClick += OnContinueButtonClick;
        AddHandler.OnVideoCompletion += OnDoctorBtnClick;
    }

    /// <summary>
    /// This Method Removes  Unity Events Subscribed in OnEnable().
    /// </summary>
    void OnDisable()
    {
        // This list must mirror OnEnable exactly, one removal for each addition.
        PlayerControlerScript.OnGunReload -= SetNoOfBulletsLableLable;
        PlayerControlerScript.PlayPointerAnimation -= PlayPointerAnimation;
        PlayerWeapon.BulletFireAction -= SetNoOfBulletsLableLable;
        LevelFailScreen.OnDocBtnClicked -= OnDoctorBtnClick;
        InGameStoreScreen.OnBackToGame -= SetLables;
        EnemyManager.OnEnemyKillByGun -= EnemyKillByGun;
        EnemyManager.OnEnemyKillByBomb -= EnemyKillByBomb;
        PlayerControlerScript.OnPlayerDie -= LevelFailInvocation;
        PlayerControlerScript.OnPlayerHit -= UpdatePlayerLifeBar;
        PlayerControlerScript.OnPlayerVictory -= OnPlayerVictory;
        PlayerControlerScript.OnSwitchPosition -= MoveCamera;
        PlayerControlerScript.OnPlayerReachedToDestination -= OnPlayerReachedToDestination;
        PlayerControlerScript.OnPlayerReachedToDestinationAnimationCompleted -= OnPlayerReachedToDestinationAnimationCompleted;
        PlayerControlerScript.OnGrenadeThrownCompletion -= GrenadeThrown;
        PlayerControlerScript.OnGrenadeThrown -= UpdateGrenadeCount;
        PlayerControlerScript.OnTakePose -= PlayerPose;
        TargetHandler.TargetCompleted -= OnVictoryAchieved;
        PlayerBullet.OnHeadShot -= OnHeadShot;
        PauseScreen.OnContinueClick -= OnContinueButtonClick;
        AddHandler.OnVideoCompletion -= OnDoctorBtnClick;
    }
    #endregion
    #region ButtonClicks

    #region Awake Functions

    /// <summary>
    /// This method is used to Subscribe for button clicks.
    /// </summary>
    void InitialiseUI()
    {
        // The fire button uses three NGUI callbacks. Press drives continuous fire and tracks the
        // finger. Click fires the bazooka. Drag keeps the camera from treating the fire finger as
        // a look swipe.
        UIEventListener.Get(fireButton.gameObject).onDrag = OnFireBtnDrag;
        UIEventListener.Get(fireButton.gameObject).onPress = OnFireBtnPress;
        UIEventListener.Get(fireButton.gameObject).onClick = OnFireBtnClick;
        UIEventListener.Get(takeShootBtn.gameObject).onClick = OnTakePoseBtnClick;
        UIEventListener.Get(reloadBtn.gameObject).onClick = OnReloadBtnClick;
        UIEventListener.Get(bazookaBtn.gameObject).onClick = OnBazookaBtnClick;
        UIEventListener.Get(zoomBtn.gameObject).onClick = OnZoomBtnClick;
        UIEventListener.Get(moveLeftBtn.gameObject).onClick = OnMoveLeftBtnClick;
        UIEventListener.Get(moveRightBtn.gameObject).onClick = OnMoveRightBtnClick;
        UIEventListener.Get(grenadeBtn.gameObject).onClick = OnGrenadeBtnClick;
        UIEventListener.Get(changeGunBtn.gameObject).onClick = OnChangeGunBtnClick;
        UIEventListener.Get(airStrickBtn.gameObject).onClick = OnAirStrickBtnClick;
        UIEventListener.Get(medicineBtn.gameObject).onClick = OnMedicineBtnClick;
        UIEventListener.Get(pauseBtn.gameObject).onClick = OnPauseBtnClick;
        // The corner button is wired through its onClick EventDelegate list rather than
        // UIEventListener, so it is added to, not assigned.
        EventDelegate.Add(cornerBtn.onClick, OnCornerBtnClick);
    }

    #endregion Awake Functions

    /// <summary>
    /// This method is used to set text on Bullet label to display current no of bullet the player has.
    /// </summary>
    void SetNoOfBulletsLableLable()
    {
        // This shows the loaded rounds and the reserve ammo, for example "5 / 30".
        noOfBulletsLable.text = playerControler.playerWeapon.GetGun().currentNoOfBullets + " / " + playerControler.playerWeapon.GetGun().getItemAmmo();
    }

    /// <summary>
    /// This method is used to Activate camaralist and audiosource on waveStart.
    /// </summary>
    void StartGame()
    {
        mainCameraGameObj.SetActive(true);
        uiCameraGameObj.SetActive(true);
        levelManager.EnableEnemy(true);
        // MuteAudio is a static event with no null check. At least one subscriber must exist
        // before the game starts.
        MuteAudio(false);
    }

    /// <summary>
    /// This method is used to update the life of the player.
    /// </summary>
    void UpdatePlayerLifeBar()
    {
        // Health is shown against the maximum, which is 100 plus the helmet bonus. With a bonus of
        // 25 and 75 health, the percent is 75 / 125 = 0.6.
        lifePercent = playerControler.playerScript.int_Health / (100f + data.PlayerCurrentHelmet.GetIncreasedHealth());
        // 332 is the full bar width in pixels. At 0.6 the bar is 199 pixels wide after truncation
        // to int.
        backgroundWidthLife = 332;
        lifeWidth = lifePercent * backgroundWidthLife;
        lifeRemainigSprite.width = (int)lifeWidth;
    }


    #endregion ButtonClick

    #region INITIALISATIONS

    /// <summary>
    /// This method is used to Intialise palyer and set the player to its current position.
    /// </summary>
    void InitialisePlayer()
    {
        // The player spawns at the switch position chosen in InitialiseLevel, which is the
        // checkpoint's first switch point.
        bundelDataInitilizer.InstantiatePlayer(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo]);
        playerTrans = bundelDataInitilizer.playerTransform;
        playerControler = bundelDataInitilizer.pc;
        InstantiateBloodEffect();
        InstantiatePlayerWeapons();
        InstantiateAirPlane();
        InstantiateStone();
        InstantiateGrenade();
        InstantiateBazooka();
    }


    /// <summary>
    /// TThis Method Sets Blood Effect to Player.
    /// </summary>
    void InstantiateBloodEffect()
    {
        BloodEffect bloodEffect = playerTrans.GetComponent<BloodEffect>();
        bloodEffect.bloodSpot = bloodSpot;
        playerControler.bloodEffect = bloodEffect;
    }

    /// <summary>
    /// This method is used to Active Air Plane in the Level.
    /// </summary>
    void InstantiateAirPlane()
    {
        // The plane is created once and reused by every air strike. It stays hidden until
        // OnAirStrickBtnClick places and activates it.
        airPlaneTrans = Instantiate(airPlanePrefab) as Transform;
        airPlaneTrans.gameObject.SetActive(false);
        airPlaneTrans.parent = mainParentTrans;
    }

    /// <summary>
    /// This Methd is used to reset and Active Stone.
    /// </summary>
    void InstantiateStone()
    {
        stone = Instantiate(stonePrefab) as Stone;
        // ResetThrowableWeapon parents the stone to the player's grenade parent. The following
        // reparent to mainParentTrans then overrides that parent.
        ResetThrowableWeapon(stone);
        playerControler.stone = stone;
        stone.transform.parent = mainParentTrans;
    }

    /// <summary>
    /// This method is used to reset and Enable Grenade.
    /// </summary>
    void InstantiateGrenade()
    {
        grenade = Instantiate(grenadePrefab) as Grenade;
        ResetThrowableWeapon(grenade);
        // isThrownByPlayer and the PlayerGrenade layer separate this grenade from enemy grenades
        // for collisions and damage.
        grenade.isThrownByPlayer = true;
        grenade.gameObj.SetActive(false);
        // A trigger collider keeps the grenade from physically pushing things while it is carried.
        grenade.gameObj.GetComponent<Collider>().isTrigger = true;
        playerControler.grenade = grenade;
        grenade.gameObject.layer = LayerMask.NameToLayer("PlayerGrenade");
    }

    /// <summary>
    /// This method is used to Active Bazook.
    /// </summary>
    void InstantiateBazooka()
    {
        // The bazooka is spawned at the player's bazooka anchor and then parented under the weapon
        // anchor, so it follows the player's aim.
        bazooka = Instantiate(bazookaPrefab, playerControler.bazookaInst.position, playerControler.bazookaInst.rotation) as BazookaManager;
        bazooka.transform.parent = playerControler.weaponInst;
        bazooka.InitialiseMissile();
        bazooka.targetPointer = pointer;
        playerControler.bazookaManager = bazooka;
    }

    /// <summary>
    /// This method is used to Initialise Level Manager.
    /// </summary>
    void InitialiseLevelManager()
    {
        levelManager.bundelDataInitilizer = bundelDataInitilizer;
        // The player transform is registered as a target for enemies. This must happen after
        // InitialisePlayer has set playerTrans.
        levelManager.enemyTargetList.Add(playerTrans);
        // The true flag is used for the first spawn. InitialiseNextEnemies passes false for later
        // waves.
        levelManager.InstantiateCheckPoint(currentCheckPoint, true);
        // Enemies stay inactive until StartGame calls EnableEnemy(true) when the player taps past
        // the intro.
        levelManager.EnableEnemy(false);
        levelManager.SetBombEnvironmentEffect();
    }

    /// <summary>
    /// This method is used to set camera to start Position.
    /// </summary>
    void InitializeCamera()
    {
        playerCamera = Camera.main.gameObject.GetComponent<PlayerCamera>();
        playerCamera.target = playerTrans;
        playerCamera.Initialise();      
        // PlayerPose needs playerCamera to be set, so it must come after the target and Initialise
        // calls.
        PlayerPose();
        // The starting zoom comes from the saved current gun. A gun with zoom over 15 is treated
        // as a sniper elsewhere.
        playerCamera.SetZoomAmount(data.PlayerCurrentGun.getZoom());
    }

    /// <summary>
    /// This method is used to Init camera.
    /// </summary>
    void InitCamera()
    {
        // Both cameras stay off while the loading screen shows. StartGame turns them back on.
        mainCameraGameObj.SetActive(false);
        uiCameraGameObj.SetActive(false);
    }


    /// <summary>
    /// This method is used to reset Throbale Weapon.
    /// </summary>
    /// <param name="weapon">Throwable Weapon</param>
    void ResetThrowableWeapon(ThrowableWeapons weapon)
    {
        // Stones sit at the left-hand anchor. Grenades sit at the right-hand anchor and get their
        // renderer re-enabled, since a previous throw may have hidden it.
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
        // A kinematic, inactive weapon stays attached to the hand without physics until it is
        // thrown.
        weapon.rBody.isKinematic = true;
        weapon.gameObject.SetActive(false);
    }

    /// <summary>
    /// This method is used to set casrame,camera preperties and their Poses.
    /// </summary>
    void PlayerPose()
    {
        // The take-shoot icon is flipped horizontally while in shoot pose and vertically while
        // idle. OnDoctorBtnClick forces the vertical flip directly.
        UISprite takeShootSprite = takeShootBtn.gameObject.transform.GetComponentInChildren<UISprite>();
        if (playerControler.isPlayerInShootPose)
        {
            takeShootSprite.flip = UIBasicSprite.Flip.Horizontally;
            // The camera limits must be set from the current switch point before SetCamera, so the
            // new pose uses this position's angles.
            SetCamerasProperties();
            playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Shooting);
        }
        else
        {
            takeShootSprite.flip = UIBasicSprite.Flip.Vertically;
            SetCamerasProperties();
            playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Idle);
        }
    }
    #endregion INITIALISATIONS

    #region GUN PANEL

    /// <summary>
    /// This method is used to Initialises Gun Panal with play gun Lists.
    /// </summary>
    void SetGunPanel()
    {
        // There are always gunPanelBtn.Length slots. Slots beyond the owned guns get no click
        // handler and have their sprite and name hidden.
        for (int i = 0; i < gunPanelBtn.Length; i++)
        {
            if (i < data.PlayerPanelsGuns.Count)
            {
                UIEventListener.Get(gunPanelBtn[i]).onClick = OnNewGunSelected;
                // playerGuns[i] is assumed to line up with PlayerPanelsGuns.Count. Both come from
                // the same dictionary in InitialiseLevel.
                GunStore gun = playerGuns[i];
                gunPanelBtn[i].GetComponent<Gun>().gunObj = gun;
                GameObject gunSpriteGameObj = gunPanelBtn[i].transform.FindChild("Sprite").gameObject;
                UISprite tempGunSprite = gunSpriteGameObj.GetComponent<UISprite>();
                tempGunSprite.spriteName = gun.GetImgName();
                GameObject gunNameGameObj = gunPanelBtn[i].transform.FindChild("Name").gameObject;
                UILabel tempGunName = gunNameGameObj.GetComponent<UILabel>();
                tempGunName.text = gun.GetItemName();
            }
            else
            {
                gunPanelBtn[i].transform.FindChild("Sprite").gameObject.SetActive(false);
                gunPanelBtn[i].transform.FindChild("Name").gameObject.SetActive(false);
            }
        }
        // The panel is filled while it exists and then hidden until the change-gun button opens
        // it.
        gunPanel.SetActive(false);
    }

    /// <summary>
    /// Refreshes the stock labels from CurrentData. It is also the InGameStoreScreen.OnBackToGame
    /// handler, so purchases show up after returning from the store.
    /// </summary>
    void SetLables()
    {
        // data is fetched again because the store screen may have changed the current data object.
        data = CurrentData.GetInstance().CurrentDataObj;
        grenadeLable.text = data.Grenades + "";
        bazookaLable.text = data.Bazookas + "";
        airStrikeLable.text = data.AirStricks + "";
        medicalLable.text = data.MedicalKit + "";
        noOfBulletsLable.text = data.PlayerCurrentGun.getItemAmmo() + " / " + data.PlayerCurrentGun.getItemAmmo();
        CheckForButtonsEnabilation();
    }

    #endregion GUN PANEL

    /// <summary>
    /// This method is used to return the current Gun.
    /// </summary>
    /// <param name="gunType"></param>
    /// <returns>Transform Of the Gun</returns>
    Transform getGun(int gunType)
    {
        // gunType indexes playerWeaponPrefabList directly, so it must lie between 0 and the list's
        // count minus 1.
        return playerWeaponPrefabList[gunType];
    }

    #region Update
    /// <summary>
    /// This method is used to Initialise The Logic for Game.
    /// It Initialise:
    /// 1)Game Start
    /// 2)PLayer Life Update
    /// 3)AudioListener start and stop
    /// </summary>
    void Update()
    {
        // translate the air plane on x-axis.
        if (airPlaneTrans != null && airPlaneTrans.gameObject.activeSelf)
        {
            // The plane moves 50 units per second along its local x axis. Scaled time makes it
            // freeze while the game is paused.
            airPlaneTrans.Translate(Vector3.right * Time.deltaTime * Game.AIRPLANE_SPEED);
        }

        // While game is on Introduction, This Method Is called When User Clicks on left Button of mouse.
        if (Input.GetMouseButtonDown(0) && !isGameStarted)
        {
            MuteAudio(false);
            SetMainParent(true);
            isGameStarted = true;
        }
        // The bar is recomputed every frame, and also on OnPlayerHit.
        UpdatePlayerLifeBar();
        // Stop the Game.
        if (Time.timeScale == 0)
        {
            // Stop Sound of Game
            if (!AudioListener.pause)
            {
                AudioListener.pause = true;
            }
        }
        // Play The Game.
        else if (AudioListener.pause)
        {
            AudioListener.pause = false;
        }
    }

    #endregion Update

    /// <summary>
    /// This method is called when player Reached to the check point destination
    /// </summary>
    void OnPlayerReachedToDestination()
    {
        // The flag is cleared so this arrival is handled once.
        playerControler.isPlayerReachedToDestination = false;
        if (!healthGameObj.activeInHierarchy)
        {
            healthGameObj.SetActive(true);
        }
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.RunCompleted);
        // The target angle is set after SetCamera so the run-completed camera turns to this switch
        // point's character angle.
        SetCameraTargetAngle();
    }

    /// <summary>
    /// This method is called when player animation is completed. 
    /// </summary>
    void OnPlayerReachedToDestinationAnimationCompleted()
    {
        // The buttons return in two steps: air strike right away, and the rest 0.5 seconds later
        // through ActivateAllButtons.
        levelManager.SetButtonState(airStrickBtn, UIButtonColor.State.Normal, 0.1f);
        isPlayerThrowingGrenade = false;
        Invoke("ActivateAllButtons", 0.5f);
    }


    /// <summary>
    /// otherwise This method set camera angles etc.
    /// </summary>
    void SetCamerasProperties()
    {
        // Each switch point supplies the camera side and the yaw limits. Every SetCamera call
        // should be preceded by this method.
        playerCamera.isPlayerLeft = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCameraRight();
        playerCamera.SetCameraMinMaxAngle(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCameraMinAngle(),
                                          currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCameraMaxAngle());
    }

    /// <summary>
    /// This method set the play assult the final Target.
    /// </summary>
    void SetCameraForTarget()
    {
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Running);
    }

    /// <summary>
    /// This method is used to SetCharacterAngle on camera
    /// </summary>
    void SetCameraTargetAngle()
    {
        playerCamera.targetAngle = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCharacterAngle();
    }

    /// <summary>
    /// This method is used to Pond the VAitory Animations on Positions.
    /// </summary>
    void OnPlayerVictory()
    {
        pointerSprite.gameObject.SetActive(false);
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Victory);
    }

    /// <summary>
    /// This method is called When Player is Playing the Victovory Animations.
    /// </summary>
    void PlayVictoryAnimation()
    {
        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        playerControler.DisableFiring();
        playerControler.PlayVictoryAnimation();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Victory);
    }

    /// <summary>
    /// This method Check the Playe using the snipper. 
    /// </summary>
    /// <returns>Boolean Value Wherthe Player is Using Sniper or Not</returns>
    bool IsPlayerUsingSnipperGun()
    {
        // Any current gun with zoom above 15 counts as a sniper for the scope overlay and kill
        // counters.
        return data.PlayerCurrentGun.getZoom() > 15;
    }


    #region ENEMY_KILL

    /// <summary>
    /// This method is called when player kill a enemy.
    /// </summary>
    /// <param name="type">Enemy Type/</param>
    void EnemyKillByGun(EnemyType type,bool isHeadShot)
    {
        // Head shots increment the leaderboard counter here. OnHeadShot separately updates
        // challengeLevel and data.
        if (isHeadShot)
        {
            leaderBoardData.HeadShots++;
            PostAchivements.PostHeadShotData();
        }
        // The gun-based kill counters must be read before anything else changes the current gun.
        CheckForGuns();
        TypeOfEnemyKill(type, isHeadShot);

        leaderBoardData.KilledEnemies++;
        PostAchivements.PostEnemiesKillAchivements();
        // The wave check runs after the kill is counted, so the last enemy's death ends the wave
        // in the same call.
        UpdateWaveStatus();

    }

    /// <summary>
    /// This method is used to update score,mony of kill enemy and Head shots.
    /// </summary>
    /// <param name="type">Enemy Type.</param>
    void TypeOfEnemyKill(EnemyType type, bool isHeadShot)
    {
        // Score equals the base value for the enemy type plus HEADSHOT_SCORE on a head shot. Enemy
        // types not listed add no score but still update the label and achievements.
        switch (type)
        {
            case EnemyType.NoHelemtNoJacket:
                leaderBoardData.KilledHavialdar++;
                challengeLevel.NoOfEnemy_1_Killed++;
                
                if (isHeadShot)
                {
                    challengeLevel.Score += Game.ENEMY_1_SCORE + Game.HEADSHOT_SCORE;
                }
                else
                {
                    challengeLevel.Score += Game.ENEMY_1_SCORE;
                }
                break;
            case EnemyType.WithHelmetNoJacket:
                leaderBoardData.KilledNaik++;
                challengeLevel.NoOfEnemy_2_Killed++;
                if (isHeadShot)
                {
                    challengeLevel.Score += Game.ENEMY_2_SCORE + Game.HEADSHOT_SCORE;
                }
                else
                {
                    challengeLevel.Score += Game.ENEMY_2_SCORE;
                }
                break;
            case EnemyType.WithHelmetWithJacket:
                leaderBoardData.KilledCommando++;
                challengeLevel.NoOfEnemy_3_Killed++;
                if (isHeadShot)
                {
                    challengeLevel.Score += Game.ENEMY_3_SCORE+Game.HEADSHOT_SCORE;
                }
                else
                {
                    challengeLevel.Score += Game.ENEMY_3_SCORE;
                }
                break;
        }
        // The label is refreshed after every kill, including bomb kills.
        scoreLabel.text = challengeLevel.Score.ToString();
        PostAchivements.PostTypeOfEnemiesKillAchivements(type);
    }

    /// <summary>
    /// This Mewthod Is Calleed tro count no of headshots.
    /// </summary>
    void OnHeadShot()
    {
        challengeLevel.NoOfHeadShots++;
        data.HeadShot++;
    }

    /// <summary>
    /// This method Checks the Player Using Which Gun.
    /// </summary>
    void CheckForGuns()
    {
        if (IsPlayerUsingBaseGun())
        {
            leaderBoardData.EnemiesKilledBuyBaseGun++;
            PostAchivements.PostBaseGunKillAchivements();
            
        }
        else if (IsPlayerUsingSnipperGun())
        {
            leaderBoardData.EnemiesKilledBuySnipper++;
            PostAchivements.PostSnipperKillAchivements();
        }
    }

    bool IsPlayerUsingBaseGun()
    {
        return playerControler.playerScript.getGun().GetItemKey() == "Ishapore 2A1";
    }

    /// <summary>
    /// THis method is called when Player Kills enemy by Bomb.
    /// </summary>
    /// <param name="enemyType">Enemy Type</param>
    /// <param name="antiTankType"> Anti tank Type.</param>
    void EnemyKillByBomb(EnemyType enemyType, TypeOfAntiTank antiTankType)
    {
        // Bomb kills never count as head shots.
        TypeOfEnemyKill(enemyType,false);
        switch (antiTankType)
        {
            case TypeOfAntiTank.AIR_STRIKE:
                leaderBoardData.AirStrikeKill++;
                PostAchivements.PostAirStrikeKillAchivements();
                break;
            case TypeOfAntiTank.BAZOOKA:
                leaderBoardData.BazookaKill++;
                PostAchivements.PostBazookaKillAchivements();
                break;
            case TypeOfAntiTank.HAND_GRENADE:
                leaderBoardData.GrenadeKill++;
                PostAchivements.PostGrenadeKillAchivements();
                break;
        }
        // Bomb kills update KilledEnemies but do not post the enemies-killed achievement that gun
        // kills post.
        leaderBoardData.KilledEnemies++;
        UpdateWaveStatus();
    }

    /// <summary>
    /// This Method updates the progress of current wave.
    /// </summary>
    void UpdateWaveStatus()
    {
        // A wave ends only when no enemy in the current checkpoint is alive.
        if (IsCurrentWaveCompleted())
        {
            if (IsCurrentWaveIsLastWave())
            {
                // isLastWaveCompleted blocks later death and continue handlers from reopening the
                // fail screen or the buttons.
                isLastWaveCompleted = true;
                // Set Player flag to done
                playerControler.isTargetCompleted = true;
                playerControler.isAllCpCompleted = true;

                // Hide Pointer 
                pointerSprite.gameObject.SetActive(false);
                pauseBtn.gameObject.SetActive(false);

                //Levl Completed ,Player Plays Victory Animation.
                SetAllBtnsActivation(false);
                // Firing is disabled and the victory animation waits 1 second, so the final death
                // can play first.
                playerControler.DisableFiring();
                Invoke("PlayVictoryAnimation", 1);
                // update Data for Leaderboards and Achivements.
                leaderBoardData.WavesCompleted++;
                // Progress is saved locally and on the server before the leaderboard posts, so
                // both copies hold the finished wave.
                SaveData();
                SaveDataOnServer();
                PostLeaderboardDatas.PostChallangeSubleveDataOnLeadeeboard(challengeLevel.getMainLevelNo() * 8 + challengeLevel.getSubLevelNo(), challengeLevel.Score);
                PostAchivements.PostWavesCompletedData();
                PostLeaderboardDatas.PostHeadShotsDataOnLeaderboard(data);
                PostLeaderboardDatas.PostDollorsDataOnLeadeeboard(data);
            }
            else
            {
                // Any other completed wave moves on to the next one at the same checkpoint.
                InitialiseNextWave();
            }
        }
 
    }

    bool isPlayerReachedAnimationCompleted()
    {
        return playerControler.isPlayerReachedAinamtionCompleted;
    }

    /// <summary>
    /// This method Checks Wheather the Wave is Completed or Not.
    /// </summary>
    /// <returns>Boolean Value</returns>
    bool IsCurrentWaveCompleted()
    {
        // An empty enemy list counts as completed.
        foreach (EnemyScript tmpEnemy in currentCheckPoint.GetEnemies())
        {
            // Is any Enemy is alive in currengt wave.
            if (tmpEnemy.CharacterAliveStatus)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// This method is used to Check whether Currntwave is last wave or not.
    /// </summary>
    /// <returns>Boolean Value</returns>
    bool IsCurrentWaveIsLastWave()
    {
        return currentWaveNo == challengeLevel.getNoOfWaves();
    }

    #endregion ENEMY_KILL

    #region BtnClicks

    /// <summary>
    /// This method is called When player Drags fire button.
    /// </summary>
    /// <param name="gameObj"></param>
    /// <param name="pos"></param>
    void OnFireBtnDrag(GameObject gameObj, Vector2 pos)
    {
        // The camera stores which touch is on the fire button so it can ignore that finger for
        // looking around.
        playerCamera.buttonFingerID = UICamera.currentTouchID;
    }

    /// <summary>
    /// This method Calls when Player Press the Fire Button.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="onPress"></param>
    void OnFireBtnPress(GameObject obj, bool onPress)
    {
        // Fire input is ignored during a grenade throw. GrenadeThrown, an arrival or a revive
        // clears the flag.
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
            // -1 means no finger is held on the fire button.
            playerCamera.buttonFingerID = -1;
        }
        playerControler.Fire(onPress);
        if (!playerControler.isPlayerUsingEnvironmentGun)
        {
            PlayerPose();
        }

    }

    /// <summary>
    /// This method is called When player Clicks find Button.
    /// </summary>
    /// <param name="obj"></param>
    void OnFireBtnClick(GameObject obj)
    {
        if (isPlayerThrowingGrenade)
        {
            return;
        }
        // A click only fires when the bazooka is held. Ordinary guns fire through OnFireBtnPress.
        if (!playerControler.isPlayerUsingBazooka)
        {
            return;
        }
        // With no rockets, the buy screen opens and the game pauses instead of firing.
        if (data.Bazookas == 0)
        {
            bazookaBuyScreen.SetActive(true);
            Time.timeScale = 0;
            return;
        }
        if (data.Bazookas > 0)
        {
            data.Bazookas--;
            bazookaLable.text = data.Bazookas + "";
            SaveData();
        }
        playerControler.Fire();
        if (playerControler.isPlayerUsingBazooka)
        {
            // The fire button is locked for 1.5 seconds after each rocket. EnableFireBtn restores
            // it.
            levelManager.SetButtonState(fireButton, UIButtonColor.State.Disabled, 0.1f);
            Invoke("EnableFireBtn", 1.5f);
        }
        if (!playerControler.isPlayerUsingEnvironmentGun)
        {
            PlayerPose();
        }
    }

    /// <summary>
    /// This method is used to deactivate the button after firing.
    /// </summary>
    void EnableFireBtn()
    {
        levelManager.SetButtonState(fireButton, UIButtonColor.State.Normal, 0.1f);
    }

    /// <summary>
    /// This method is called when player click on the corner button.
    /// </summary>
    void OnCornerBtnClick()
    {
        // Any pending auto-close is cancelled, so the 5-second timer always starts from the latest
        // opening.
        CancelInvoke("AutoTweenReverse");
        // Up
        if (inArrow.activeInHierarchy)
        {
            inArrow.SetActive(false);
            outArrow.SetActive(true);
        }
        // down
        else
        {
            // Opening the corner menu schedules it to close by itself after 5 seconds.
            Invoke("AutoTweenReverse", 5f);
            inArrow.SetActive(true);
            cornerInsideBnt.SetActive(true);
            outArrow.SetActive(false);
        }
    }

    /// <summary>
    /// This method is used to Automatically Deactivate the corner button after 5 seconds.
    /// </summary>
    void AutoTweenReverse()
    {
        isOut = false;
        // The finish handler is added on each auto-close. It only hides the inside buttons when
        // the arrow is not shown.
        EventDelegate.Add(tween.onFinished, OnTweenFinish);
        inArrow.SetActive(false);
        outArrow.SetActive(true);
        tween.PlayReverse();
    }

    /// <summary>
    /// On tween finish.
    /// </summary>
    void OnTweenFinish()
    {
        if (!inArrow.activeInHierarchy)
        {
            cornerInsideBnt.SetActive(false);
        }
    }

    /// <summary>
    /// This method is called on tween Animation finished
    /// </summary>
    /// <param name="tweener">Tweener</param>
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

    /// <summary>
    /// This method is used to handle player gerneade btn click.
    /// </summary>
    /// <param name="obj"></param>
    void OnGrenadeBtnClick(GameObject obj)
    {
        // With no grenades, the buy screen opens and the game pauses.
        if (data.Grenades == 0)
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
            // Grenade and reload stay disabled for 5 seconds, until EnableGrenadeButton runs.
            levelManager.SetButtonState(grenadeBtn, UIButtonColor.State.Disabled, 0.1f);
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
            playerControler.DisableFiring();
            Invoke("EnableGrenadeButton", 5f);
            if (!grenade.gameObj.activeInHierarchy)
            {
                ResetThrowableWeapon(grenade);
                playerControler.ThrowGrenade();
            }
            ResetThrowableWeapon(grenade);
            playerControler.ThrowGrenade();
            // Fire and bazooka input is ignored until the throw ends or the player arrives or revives.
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

            if (IsPlayerUsingSnipperGun())
            {
                SniperZoom(false);
            }
        }
    }

    void GrenadeThrown()
    {
        // The throw has finished, so fire input is accepted again.
        isPlayerThrowingGrenade = false;
        SetFireBtnActivation(true);
    }

    /// <summary>
    /// This method is used to Update No of grenade lable.
    /// </summary>
    void UpdateGrenadeCount()
    {
        // The stock drops when the throw event fires, not on the button click. It is saved right
        // away.
        data.Grenades--;
        SaveData();
        grenadeLable.text = data.Grenades + "";
    }

    /// <summary>
    /// This method is used to save data.
    /// </summary>
    void SaveData()
    {
        // Everything in CurrentData is written under the fixed key "current_data_tag". Any code
        // that loads it must use the same key.
        serialization.Save("current_data_tag", CurrentData.GetInstance());
    }

    /// <summary>
    /// This method is used to uplode data on server.
    /// </summary>
    public void SaveDataOnServer()
    {
        // This writes the same local save as SaveData first, then updates the JSON file.
        serialization.Save("current_data_tag", CurrentData.GetInstance());
        SaveChangesInJsonFile.GetInstance().MakeChangesInJsonFile();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Progress is stored whenever the app is sent to the background, because a mobile OS may
        // end the process after that.
        if (pauseStatus)
        {
            SaveData();
            SaveDataOnServer();
        }
    }

    /// <summary>
    /// This method is called when fire button is Enable.
    /// </summary>
    void EnableGrenadeButton()
    {
        levelManager.SetButtonState(grenadeBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
    }

    /// <summary>
    /// This method is called When player clickedon Take pose button.
    /// </summary>
    /// <param name="obj"></param>
    void OnTakePoseBtnClick(GameObject obj)
    {
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
        // Reload is re-enabled half a second after the pose changes.
        playerControler.TakeShootPose();
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.5f);

        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
    }

    /// <summary>
    /// This method is called whe player clicked on Reload button.
    /// </summary>
    /// <param name="obj"></param>
    void OnReloadBtnClick(GameObject obj)
    {
        playerControler.reloadGun();
        // Reload is disabled and re-enabled 2 seconds later, which locks the button for the reload
        // time.
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 2f);

        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }

        isZoomed = false;
        if (playerControler.isPlayerInShootPose)
        {
            playerCamera.Zooming(isZoomed);
        }
    }

    /// <summary>
    /// this method is cqaled when player click on medicie Button.
    /// </summary>
    /// <param name="obj"></param>
    void OnMedicineBtnClick(GameObject obj)
    {
        // Using a medkit also toggles the corner menu.
        OnCornerBtnClick();
        if (data.MedicalKit == 0)
        {
            medicalBuyScreen.SetActive(true);
            Time.timeScale = 0;
            return;
        }
        if (data.MedicalKit > 0)
        {
            data.MedicalKit--;
            leaderBoardData.UsedMiedicalKit++;
            medicalLable.text = data.MedicalKit + "";
            if (data.MedicalKit == 0)
            {
                SetMedicineBtnActivation(false);
            }
            // A medkit restores full health, which is 100 plus the helmet bonus.
            playerControler.playerScript.int_Health = 100+data.PlayerCurrentHelmet.GetIncreasedHealth();
            UpdatePlayerLifeBar();

            if (zoomBtn.state == UIButtonColor.State.Disabled)
            {
                levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
            }

            if (IsPlayerUsingSnipperGun())
            {
                SniperZoom(false);
            }
            SaveData();
            PostAchivements.PostMedicalKitAchivements();

        }
    }

    /// <summary>
    /// This method is used to move camera on left.
    /// </summary>
    void MoveCamera()
    {
        SetCamerasProperties();
        SetCameraTargetAngle();
        // This runs from OnSwitchPosition while the player moves. The new switch point's limits
        // and angle apply before the switching camera starts.
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.SwitchingPosition);
    }

    /// <summary>
    /// This method is used to move player on left Side.
    /// </summary>
    /// <param name="go"></param>
    void OnMoveLeftBtnClick(GameObject go)
    {
        // Player Running
        if (playerControler.IsPlayerFiring())
        {
            return;
        }

        // Condition for switch position index.
        if (currentSwitchPointNo <= 0)
        {
            return;
        }

        moveLeftBtn.gameObject.SetActive(false);
        moveRightBtn.gameObject.SetActive(false);

        SetAllBtnsActivation(false);

        // The angle is read before the index changes. SwitchPosition receives the angle of the
        // spot being left.
        float currentCharacterAngle = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCharacterAngle();

        // Disable environment Gun.
        playerControler.activateEnvironmentGunBtn = false;

        // Switch position index.
        currentSwitchPointNo--;

        // Player move to next position.
        playerControler.SwitchPosition(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo], 1, currentCharacterAngle);

        // set playshoot pose flag.
        playerCamera.isTargetShooting = playerControler.isPlayerInShootPose;
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }

        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        isZoomed = false;

        // Deactivate grenade alert image.
        if (grenadeAlertGameObj.activeSelf)
        {
            grenadeAlertGameObj.SetActive(false);
        }
    }

    /// <summary>
    /// This method is used to move player on Right Side.
    /// </summary>
    /// <param name="go"></param>
    void OnMoveRightBtnClick(GameObject go)
    {
        //Player Firing
        if (playerControler.IsPlayerFiring())
        {
            return;
        }

        // condition for switch position.
        if (currentSwitchPointNo >= currentCheckPoint.GetSwitchPositions().Length - 1)
        {
            return;
        }

        moveLeftBtn.gameObject.SetActive(false);
        moveRightBtn.gameObject.SetActive(false);

        float currentCharacterAngle = currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo].GetCharacterAngle();

        // Disable environment Gun.
        playerControler.activateEnvironmentGunBtn = false;
        SetAllBtnsActivation(false);
        // Switch position index.
        currentSwitchPointNo++;

        // Player move to next position.
        playerControler.SwitchPosition(currentCheckPoint.GetSwitchPositions()[currentSwitchPointNo], -1, currentCharacterAngle);

        // set playshoot pose flag.
        playerCamera.isTargetShooting = playerControler.isPlayerInShootPose;

        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }

        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
        }
        isZoomed = false;

        // Deactivate grenade alert Image.
        if (grenadeAlertGameObj.activeSelf)
        {
            grenadeAlertGameObj.SetActive(false);
        }
    }

    /// <summary>
    /// This method is called when player clicked on Bazooka Button.
    /// </summary>
    /// <param name="obj"></param>
    void OnBazookaBtnClick(GameObject obj)
    {
        if (isPlayerThrowingGrenade)
        {
            return;
        }
        // This toggles the corner menu the same way the medicine and air strike buttons do.
        OnCornerBtnClick();
        if (!playerControler.isPlayerUsingBazooka)
        {
            // The bazooka cannot be taken up with no rockets. Opening the buy screen pauses the
            // game.
            if (data.Bazookas == 0)
            {
                bazookaBuyScreen.SetActive(true);
                Time.timeScale = 0;
                return;
            }
            playerControler.TakeBazooka();
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Disabled, 0.1f);
            isZoomed = false;
            PlayerPose();
        }
        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(false);
            // The zoom button stays disabled while the bazooka is held.
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Disabled, 0.5f);
        }
        playerCamera.Zooming(false);
    }

    /// <summary>
    /// This method is called when player clicked on AirStrike Button.
    /// </summary>
    /// <param name="obj"></param>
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
            data.AirStricks--;
            airStrikeLable.text = data.AirStricks + "";
            // The plane starts 40 units up, above the player and 2 units behind them on z. It then
            // flies along the checkpoint's air strike angle.
            airPlaneTrans.position = new Vector3(playerTrans.position.x, 40, playerTrans.position.z - 2);
            airPlaneTrans.eulerAngles = new Vector3(0f, currentCheckPoint.GetAirStrick().GetAngle(), 0f);
            airPlaneTrans.gameObject.SetActive(true);
            AudioSource audioSource = airPlaneTrans.GetComponent<AudioSource>();
            // Stopping before Play restarts the flyby sound from the beginning when strikes come
            // close together.
            audioSource.Stop();
            audioSource.Play();

            // Calling method levelmanger
            levelManager.TriggerAirStrike();

            // Cancelling first makes the 10-second hide timer always count from the latest strike.
            CancelInvoke("DeActivateAirPlane");
            Invoke("DeActivateAirPlane", 10);
            if (IsPlayerUsingSnipperGun())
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
            // Reload is locked for 3 seconds after an air strike.
            levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 3f);
            SaveData();
        }
    }

    /// <summary>
    /// This method is used to Diable Air Plane once Out of screen.
    /// </summary>
    void DeActivateAirPlane()
    {
        levelManager.DisableAirPlane(airPlaneTrans, airStrickBtn, 0.1f);
    }

    /// <summary>
    /// This method is used to enable Player mesh.
    /// </summary>
    /// <param name="isEnable">Active status.</param>
    void SetPlayerMeshActivation(bool isEnable)
    {
        // Every player mesh is hidden while the scope overlay shows, so the model does not block
        // the view.
        playerControler.gunMesh.enabled = isEnable;
        playerControler.bodyMesh.enabled = isEnable;
        playerControler.bagMesh.enabled = isEnable;
        playerControler.bottleMesh.enabled = isEnable;
        for (int i = 0; i < playerControler.headGameObj.Length; i++)
        {
            playerControler.headGameObj[i].GetComponent<MeshRenderer>().enabled = isEnable;
        }

    }
    /// <summary>
    /// This method is called when player clicked on chnage gun Button.
    /// </summary>
    /// <param name="obj"></param>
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
        // Opening the gun panel pauses the game and its audio. OnNewGunSelected undoes both.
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
    /// This method is called when  player selected a new gun.
    /// </summary>
    /// <param name="obj"></param>
    void OnNewGunSelected(GameObject obj)
    {
        Gun tempGun = obj.GetComponent<Gun>();
        gunPanel.SetActive(false);
        // The chosen gun becomes the saved current gun before the controller swaps models.
        data.PlayerCurrentGun = tempGun.gunObj;
        SaveData();
        playerControler.ChangeGun(tempGun.gunObj);
        SetLables();
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        MuteAudio(false);
        // timeScale returns to 1 only here, in OnDoctorBtnClick, or through the pause or store
        // screens.
        Time.timeScale = 1;
        SetAllBtnsActivation(true);
        if (zoomBtn.state == UIButtonColor.State.Disabled)
        {
            levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        }
    }

    /// <summary>
    /// This method is used enable the current Weapon mesh.
    /// </summary>
    void EnablePlayerGun()
    {
        playerControler.currentWeaponTransForm.gameObject.SetActive(true);
    }

    /// <summary>
    /// This method is called when player clicko on Zoom Button.
    /// </summary>
    /// <param name="obj"></param>
    void OnZoomBtnClick(GameObject obj)
    {
        // The first zoom press from idle takes the shooting pose. Later presses toggle zoom.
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

        if (IsPlayerUsingSnipperGun())
        {
            SniperZoom(isZoomed);
        }
        //For Calling Calculation Methods.
        playerCamera.Zooming(isZoomed);
    }

    /// <summary>
    /// THis method is called when player clicked on Pause Button.
    /// </summary>
    /// <param name="obj">GameObj.</param>
    void OnPauseBtnClick(GameObject obj)
    {
        // The finger is released first, so the camera never keeps tracking a touch once the game
        // pauses.
        playerCamera.buttonFingerID = -1;
        // 0 condition for setting pason screen active again when player open pause screen.
        if (Time.timeScale == 0)
        {
            return;
        }

        if (gunPanel.activeInHierarchy)
        {
            return;
        }

        playerControler.DisableFiring();
        SetAllBtnsActivation(false);
        Time.timeScale = 0;
        pauseScreen.SetActive(true);
    }

    void OnContinueButtonClick()
    {
        // After the final wave, the buttons stay hidden even when the pause screen closes.
        if (isLastWaveCompleted)
        {
            return;
        }
        // The buttons come back only when the player is not moving between cover. Otherwise the
        // arrival handlers restore them.
        if (!playerControler.IsPlayerRunning() && !playerControler.IsPlayerSwitching())
        {
            SetAllBtnsActivation(true);
        }

    }

    /// <summary>
    /// This Method Handled the Sniper Zoom IN and Zoom OUT Functionality.
    /// </summary>
    /// <param name="isZoom">Flag That Tells Weather Zoom in or Zoom Out</param>
    void SniperZoom(bool isZoom)
    {
        StartCoroutine(WaitAndZoomSniper(isZoom));
    }

    /// <summary>
    /// This Method creates 0.5 secs of late in Enabling the MEScope.
    /// </summary>
    /// <param name="isZoom">Weather Zoom In or Zoom out </param>
    /// <returns></returns>
    IEnumerator WaitAndZoomSniper(bool isZoom)
    {
        // Zoom is locked while the scope changes, then unlocked at the end.
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Disabled, 0.1f);
        float time=0;
        sniperZoomGameObj.SetActive(isZoom);
        pointerSprite.gameObject.SetActive(!isZoom);

        if (isZoom)
        {
            // Zooming in waits 0.5 seconds before hiding the player meshes. Zooming out shows them
            // again at once.
            time = 0.5f;
        }
        else
        {
            time=0;
        }
        yield return new WaitForSeconds(time);
        SetPlayerMeshActivation(!isZoom);
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
    }

    #endregion BtnClicks

    #region NEXT WAVE

    /// <summary>
    /// This Method Initialise the next enemy.
    /// </summary>
    void InitialiseNextEnemies()
    {
        // false marks a follow-up wave spawn, as opposed to the first spawn in
        // InitialiseLevelManager.
        levelManager.InstantiateCheckPoint(currentCheckPoint, false);
    }

    /// <summary>
    /// This method is used to initialise the next Wave.
    /// </summary>
    void InitialiseNextWave()
    {
        currentWaveNo++;
        // currentCheckPoint is set again before spawning, since waves always reuse checkpoint 0.
        currentCheckPoint = checkPointArray[0];
        // Bodies are cleared right away and the next enemies appear 1.5 seconds later.
        levelManager.DestroyBodies();
        Invoke("InitialiseNextEnemies", 1.5f);
    }

    /// <summary>
    /// This Method Activates and Deactivates all the Buttons.
    /// </summary>
    /// <param name="b">Wheather Activate or deactivate that Depends on b</param>
    void SetAllBtnsActivation(bool b)
    {
        // Both arrival flags are cleared on every call, so a toggle never leaves a stale arrival
        // pending.
        playerControler.isPlayerReachedToDestination = false;
        playerControler.isPlayerReachedAinamtionCompleted = false;
        
        grenadeBtn.gameObject.SetActive(b);
        fireButton.gameObject.SetActive(b);
        zoomBtn.gameObject.SetActive(b);
        takeShootBtn.gameObject.SetActive(b);
        reloadBtn.gameObject.SetActive(b);
        changeGunBtn.gameObject.SetActive(b);
        cornerBtn.gameObject.SetActive(b);
        // Hiding always hides both move buttons. Showing only reveals a direction that has a
        // switch point beyond the current one.
        if (!b)
        {
            moveLeftBtn.gameObject.SetActive(b);
        }
        else
        {
            if (currentSwitchPointNo > 0)
            {
                moveLeftBtn.gameObject.SetActive(b);
            }
        }
        if (!b)
        {
            moveRightBtn.gameObject.SetActive(b);
        }
        else
        {
            if (currentSwitchPointNo < currentCheckPoint.GetSwitchPositions().Length - 1)
            {
                moveRightBtn.gameObject.SetActive(b);
            }
        }
    }

    /// <summary>
    /// This method is used to activate all the buttons and handle the Player Poses.
    /// </summary>
    void ActivateAllButtons()
    {
        SetAllBtnsActivation(true);
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        PlayerPose();
        // The corner menu closes once the player settles at a new position.
        AutoTweenReverse();
    }

    /// <summary>
    /// This method is used to initialize the current Guns.
    /// </summary>
    void InstantiatePlayerWeapons()
    {
        // The guns are created under the player's weapon parent before initalizeGun picks the
        // current one.
        bundelDataInitilizer.InitializeGuns(playerControler.weaponParent, playerControler.weaponInst.position, playerControler.weaponInst.rotation);
        playerControler.playerWeaponList = bundelDataInitilizer.GetGuns();
        playerControler.initalizeGun();
    }
    #endregion NEXT WAVE

    #region GAME END

    /// <summary>
    /// This method is invoked when player dies.
    /// </summary>
    void LevelFailInvocation()
    {
        // A death after the final wave never shows the fail screen.
        if (isLastWaveCompleted)
        {
            return;
        }
        pointerSprite.gameObject.SetActive(false);
        
        SetAllBtnsActivation(false);
        // The fail screen appears 2 seconds after death, leaving time for the death animation.
        Invoke("OnLevelFail", 2);
    }

    /// <summary>
    /// This method is called when Revive Button is pressed.
    /// </summary>
    void OnDoctorBtnClick()
    {
        // OnDoctorButtonClicked is a static event with no null check. It runs for both the revive
        // button and a finished video.
        OnDoctorButtonClicked();
        isPlayerThrowingGrenade = false;
        if (playerControler.isPlayerUsingBazooka)
        {
            zoomBtn.gameObject.SetActive(true);
            reloadBtn.gameObject.SetActive(true);
        }
        playerControler.DisableFiring();
        SetAllBtnsActivation(true);
        UISprite takeShootSprite = takeShootBtn.gameObject.transform.GetComponentInChildren<UISprite>();
        takeShootSprite.flip = UIBasicSprite.Flip.Vertically;
        playerControler.playerScript.int_Health = 100 + data.PlayerCurrentHelmet.GetIncreasedHealth();
        // The revive restores full health and marks the player alive before the pose is reset.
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
        // The game resumes from the fail screen's pause.
        Time.timeScale = 1;
        SetCamerasProperties();
        playerCamera.SetCamera(PlayerCamera.PLAYERPOSE.Idle);
        levelManager.SetButtonState(zoomBtn, UIButtonColor.State.Normal, 0.1f);
        levelManager.SetButtonState(reloadBtn, UIButtonColor.State.Normal, 0.1f);
        if (dieScreen.activeSelf)
        {
            dieScreen.SetActive(false);
        }
    }

    /// <summary>
    /// This method is used to show Level failed Screen.
    /// </summary>
    void OnLevelFail()
    {
        MuteAudio(true);
        screens.SetActive(true);
        dieScreen.SetActive(true);

        // The fail screen pauses the game. Only a revive sets timeScale back to 1.
        Time.timeScale = 0;

    }

    /// <summary>
    /// This Method is Used to Call all the Methods Related to Victory of Player.
    /// </summary>
    void OnVictoryAchieved()
    {
        SetAllBtnsActivation(false);

        // Call the Method for All the game Calculation OnComplition.
        dataCalculator.OnGameCompletionCalculateData(challengeLevel, challengeLevel.getMainLevelNo(), challengeLevel.getSubLevelNo());

        // Call Method that Shows the Victory Screen.
        ShowVictoryScreen();
        // Upload the Data.
        UploadData(SaveChangesInJsonFile.GetInstance().MakeChangesInJsonFile());
        playerCamera.StopSound();
    }

    /// <summary>
    /// This method uploads the data in to Website.
    /// </summary>
    /// <param name="data">A Stringev=ified Json Data.</param>
    void UploadData(string data)
    {
        string url = "http://websrv.game-server.example/setdata.php";
        WWWForm form = new WWWForm();
        form.AddField("data", data);
        WWW w = new WWW(url, form);
    }

    /// <summary>
    /// This method Shows the Victory Screen :)
    /// </summary>
    void ShowVictoryScreen()
    {
        playerControler.playerSound.StopAudio();
        scoreGameObj.SetActive(false);
        pointerSprite.gameObject.SetActive(false);
        victoryScreenScript.challengeLevel = challengeLevel;
        victoryScreenScript.SetLabel();
        victoryScreen.SetActive(true);
    }
    #endregion GAME END

    #region Button ACTIVATIONS/DEACTIVATNS

    /// <summary>
    /// This Method Enables and Disables the Meedecin Button after purchasing the Medocin.
    /// </summary>
    void CheckForButtonsEnabilation()
    {
        // Buttons with no stock keep working but are tinted gray (128/255). Tapping them opens the
        // buy screen.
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

        // At either end of the cover positions, the move button toward that end is hidden.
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
    /// This Method is Used to Disable-Enable the Grenade Button.
    /// </summary>
    /// <param name="isEnable">Metod Wheather Disable or enable</param>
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
    /// This Method is Used to Disable-Enable the Fire Button.
    /// </summary>
    /// <param name="isEnable">Metod Wheather Disable or enable</param>
    void SetFireBtnActivation(bool isEnable)
    {
        if (isEnable)
        {
            fireButton.ResetDefaultColor();
        }
        else
        {
            fireButton.defaultColor = color;
        }
    }

    /// <summary>
    /// This Method is Used to Disable-Enable the Bazooka Button.
    /// </summary>
    /// <param name="isEnable">Metod Wheather Disable or enable</param>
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

    /// <summary>
    /// This Method is Used to Disable-Enable the Meedecin Button.
    /// </summary>
    /// <param name="isEnable">Metod Wheather Disable or enable</param>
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

    /// <summary>
    /// This Method is Used to Disable-Enable the Air Strick Button.
    /// </summary>
    /// <param name="isEnable">Metod Wheather Disable or enable</param>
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
    /// This Methos Gets the RGB Value of the given Scalar Value.
    /// </summary>
    /// <param name="f">Scalar value.</param>
    /// <returns>Floating value of passed param f.</returns>
    float GetRGBValue(float f)
    {
        // This converts a 0-255 channel value to Unity's 0-1 range. For example, 128 gives about
        // 0.502.
        return f / 255;
    }
    #endregion Button ACTIVATIONS/ DEACTIVATNS
    #region POINTER_ANIMATIONS
    void PlayPointerAnimation()
    {
        // The animator state is addressed by its precomputed hash of
        // "PointerLayer.PointerAnimation".
        pointerAnimator.Play(pointerAnimationState);
    }
    public void SetPointerColor(Color color)
    {
        pointerSprite.color = color;
    }
    #endregion
}
