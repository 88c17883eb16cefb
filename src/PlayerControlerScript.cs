/*
 * Controls one player character by setting parameters on its Animator and branching on the hash of
 * the current base-layer state. It moves the character with a NavMeshAgent (runs to checkpoints,
 * sidesteps between positions) or by MovePosition-free sliding of the transform, and handles gun,
 * bazooka, grenade, stone and mounted-gun actions as well as trigger and collision reactions and
 * health. Update and FixedUpdate poll the agent and the animator state to detect arrivals.
 * Animation events and delayed Invoke calls by method name continue each sequence. Most other
 * methods read or change the shared state: the animator, the agent, the current
 * SwitchPositionScript checkpoint, and the shoot-pose and bazooka flags. Results go out to other
 * components through static events. The animator and agent are only fetched in init, so init has
 * to run before Update, FixedUpdate or any other method that uses them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Expects an Animator and a NavMeshAgent on the same GameObject, because init fetches both with
/// GetComponent.
/// </summary>
public class PlayerControlerScript : MonoBehaviour {

    #region constants

    /// <summary>
    /// Collider tags tested in OnTriggerEnter and OnTriggerExit. A collider has one tag, so at most
    /// one of the else-if branches matches it.
    /// </summary>
    private const string FENCE_TAG = "Fence";
    private const string OBSTACLE_TAG = "Obstacle";
    private const string JUMP_SWIPE_TAG = "SmallJump";
    private const string JUMP_TRIGGER = "JumpTrigger";
    private const string FENCE_CROSSED_TAG = "FenceCrossed";
    private const string FENCE_SWIPE_TAG = "FenceSwipeActivater";
    private const string STONE_TAG = "Stone";
    private const string JUMP_WITH_HAND_TAG = "JumpWithHand";
    private const string ENVIRONMENT_GUN_TAG = "EnvironmentGun";
    private const string SLIDE_TAG = "Slide";

    #endregion

    #region Parameters

    /// <summary>
    /// Parameter names sent to the Animator. Each must match a parameter of the same name and type
    /// in the controller, otherwise the Set and Get calls do nothing useful.
    /// </summary>
    private const string SHOOT_POSITION_COUNT = "ShootPositionCount";
    private const string IS_FIRING = "IsFiring";
    private const string TAKE_SHOOT_POSE = "TakeShootPos";
    private const string RELOAD_GUN = "ReloadGun";
    private const string RELOAD_RIFEL = "ReloadRifel";
    private const string JUMP= "Jump";
    private const string STATE = "State";
    private const string DEFENCE_STATE = "DefenceState";
    private const string LAUNCH_BAZOOKA = "LaunchBazooka";
    private const string CHANGE_GUN_TO_BAZOOKA = "ChangeGunToBazooka";
    private const string STAND_IDEL = "StandIdel";
    private const string SIT_IDEL = "SitIdel";
    private const string FENCE_DISTANCE_COMPLETED = "FenceDistanceCompleted";
    private const string FALL_DOWN = "FallDown";
    private const string THROW_GRENADE = "ThrowGrenad";
    private const string SIDE = "Side";
    private const string CHANGE_GUN = "ChangeGun";
    private const string CHANGE_BAZOOKA_TO_GUN = "ChangeBazookaToGun";
    private const string GUN_TYPE = "GunType";
    private const string THROW_STONE = "ThrowStone";
    private const string IDEL = "Idel";
    private const string SLIDE = "Slide";
    /// <summary>
    /// Also used as a method name: Invoke(SWITCH_POSITION, t) calls the private parameterless
    /// SwitchPosition below, because the string is the same.
    /// </summary>
    private const string SWITCH_POSITION = "SwitchPosition";
    private const string SWITCH_SIDE = "SwitchSide";
    private const string JUMP_WITH_HAND = "JumpWithHand";
    private const string IN_SHOOT_POSE = "InShootPose";
    private const string RUN = "Run";
    private const string IS_TARGET_RUN = "IsTargetRun";

    #endregion

    #region States

    /// <summary>
    /// Hashes of full state paths on the base layer. They are compared with nameHash from
    /// GetCurrentAnimatorStateInfo(0), so renaming or moving a state in the controller makes the
    /// matching comparisons silently false.
    /// </summary>
    static int idleState = Animator.StringToHash("Base Layer.IdelState");
    static int fireState = Animator.StringToHash("Base Layer.FireBullets");
    static int idealReloadGunState = Animator.StringToHash("Base Layer.Reload");
    static int shootReloadGunState = Animator.StringToHash("Base Layer.ReloadGunInFirePose");
    static int shootIdleState = Animator.StringToHash("Base Layer.ShootIdel");
    static int runState = Animator.StringToHash("Base Layer.Run");
    static int bazookaPoseState = Animator.StringToHash("Base Layer.BazookaPose");
    static int bazookaIdelState = Animator.StringToHash("Base Layer.BazookaIdel");
    static int bendRunState = Animator.StringToHash("Base Layer.SwitchPosition");
    static int switchPositionCompletionState = Animator.StringToHash("Base Layer.SwitchPositionCompletion");
    static int takeShootPoseState = Animator.StringToHash("Base Layer.TakeShootPose");
    static int defenceState = Animator.StringToHash("Base Layer.GetBackToDefencePose");
    static int diffuseBombState = Animator.StringToHash("Base Layer.DiffuseBomb");
    static int dieThrowBombState = Animator.StringToHash("Base Layer.DieThroughBomb");
    static int slideState = Animator.StringToHash("Base Layer.Slide");
    static int throwGrenadInShootPoseState = Animator.StringToHash("Base Layer.ThrowGrenadInShootPose");
    static int throwGrenadInIdelPoseState = Animator.StringToHash("Base Layer.ThrowGrenade");
    static int standToSitState = Animator.StringToHash("Base Layer.PlayerStandToSit");
    static int victoryState = Animator.StringToHash("Base Layer.Victory");
    static int changeBazookaToGunState = Animator.StringToHash("Base Layer.ChangeBazookaInGun");
    static int jumpWithOneHand = Animator.StringToHash("Base Layer.JumpWithHand");

    #endregion

    #region Contants

    /// <summary>
    /// Hand and side codes. The two ChangeGunParent and ChangeGrenadeParent overloads test only for
    /// RIGHT_HAND, so any other value, not just LEFT_HAND, selects the left anchors.
    /// </summary>
    private const int RIGHT_HAND = -1;
    private const int LEFT_HAND = 1;
    private const int LEFT_SIDE = 1;
    private const int RIGHT_SIDE = -1;
    /// <summary>
    /// Values of the IDEL float. SwitchPosition compares it exactly with STAND_IDEL_VALUE, so it
    /// must be written only as these whole numbers.
    /// </summary>
    private const int SIT_IDEL_VALUE= 1;
    private const int STAND_IDEL_VALUE = 0;

    #endregion

    #region delegates

    /// <summary>
    /// Static events, shared by every instance of this script. They are raised directly from the
    /// methods below, for example OnPlayerReachedToDestination from the run, slide and switch
    /// arrival paths.
    /// </summary>
    public delegate void PlayerActions();
    public static event PlayerActions OnPlayerDie;
    public static event PlayerActions OnPlayerHit;
    public static event PlayerActions OnGunReload;
    public static event PlayerActions OnPlayerVictory;
    public static event PlayerActions OnSwitchPosition;
    public static event PlayerActions OnPlayerReachedToDestination;
    public static event PlayerActions OnPlayerReachedToDestinationAnimationCompleted;
    public static event PlayerActions OnGrenadeThrown;
    public static event PlayerActions OnGrenadeThrownCompletion;
    public static event PlayerActions OnTakePose;

    /// <summary>
    /// Raised only for a DIFFUSE_BOMB target completion, carrying the player's current yaw in
    /// degrees.
    /// </summary>
    public delegate void CameraActions(float horizontalAngle);
    public static event CameraActions CameraOnTargetCompletion;

    public delegate void PointerAction();
    public static event PointerAction PlayPointerAnimation;

    public delegate void TargetCompleted();
    /// <summary>
    /// A public static delegate field rather than an event, so outside code can assign or invoke it
    /// directly. It is raised by OnVictoryAnimationCompleted and DiffuseBombCompleted.
    /// </summary>
    public static TargetCompleted OnTargetCompleted;

    #endregion

    #region Parameters

    //sound
    public PlayerSound playerSound;

    //body mesh achor
    public SkinnedMeshRenderer bodyMesh;
    //object mesh achor
    public MeshRenderer bagMesh;
    public MeshRenderer bottleMesh;
    /// <summary>
    /// Replaced in initalizeGun with the renderer found on the selected weapon.
    /// </summary>
    public MeshRenderer gunMesh;

    //Player materials and textures
    public Material playerBodyMaterial;

    /// <summary>
    /// The uniform textures are indexed 0 to 6 by SetUniform, so the array needs at least seven
    /// entries, and headGameObj needs at least three.
    /// </summary>
    public Material playerHelmetMaterial;

    //Player uniform Textures
    public Texture[] uniformTexture;

    //animator referene for Player animation
    Animator animator;
    
    //player gun fire animation
    Animation environmentWeaponAnim;

    //Palyer rigid body anchor
    public Rigidbody playerRigidBody;

    //player capsule collider anchor
    public CapsuleCollider bodyCollider;

    //nav mesh agent anchor
    NavMeshAgent agent;

    //head anchor
    public GameObject[] headGameObj;

    //slide effect gameobj anchor
    public GameObject sliedEffectGameObj;

    //left leg splash effect gameobject anchor
    public GameObject leftLegWaterGameObj;

    //right leg splash effect gameobject anchor
    public GameObject rightLegWaterGameObj;

    /// <summary>
    /// Parent of the last stone trigger entered, recorded when the STONE_TAG branch of
    /// OnTriggerEnter runs.
    /// </summary>
    GameObject stoneGameObj;

    //Player Transform anchor
    public Transform playerTransform;

    //rotation object gameobj anchor
    public Transform rotationObj;

    //gun anchor
    public Transform weaponInst;
    /// <summary>
    /// The Inst transforms are used only for their world position and rotation. The Parent
    /// transforms become the gun's parent: the plain pair for the left hand, the Right pair for
    /// RIGHT_HAND.
    /// </summary>
    public Transform weaponParent;
    public Transform weaponInstRight;
    public Transform weaponParentRight;

    //bazooka anchor
    public Transform bazookaInst;

    //gernade anchores
    public Transform grenadeRightInst;
    /// <summary>
    /// Anchors for both hands. grenadeParent and grenadeInst below hold whichever pair was selected
    /// last.
    /// </summary>
    public Transform grenadeRightParent;
    public Transform grenadeLeftParent;
    public Transform grenadeLeftInst;

    //gernade active parent anchor
    public Transform grenadeInst;
    /// <summary>
    /// Reassigned by ChangeGrenadeParent, initalizeGun, OnSwitchPositionCompletion and
    /// SetPlayerPose.
    /// </summary>
    public Transform grenadeParent;

    //gernade pointer anchor
    public Transform targetPointer;

    //player weapon trasnform
    public Transform currentWeaponTransForm;

    //environment machine gun
    Transform environmentMachineGun;

    //target anchor
    public Target target;

    //stone anchor
    public Stone stone;

    //blood anchor
    public BloodEffect bloodEffect;

    //grenade anchor
    public Grenade grenade;

    //player script anchor
    public PlayerScript playerScript;

    //player weapon anchor
    public PlayerWeapon playerWeapon;

    //bazooka anchor
    public BazookaManager bazookaManager;

    //switch position anchor
    public SwitchPositionScript switchPositionScript;

    //environment machine gun anchor
    EnvironmentMachineGun environmentMachineGunObj;
    
    //available player weapon
    public Dictionary<string, Transform> playerWeaponList;
    /// <summary>
    /// Set true only in TakeBazooka. It is cleared whenever the bazooka is swapped back to the gun.
    /// </summary>
    public bool isPlayerUsingBazooka = false;
    public bool isPlayerUsingEnvironmentGun = false;

    /// <summary>
    /// isSwipeUpActive is true from entering a SmallJump trigger until JumpClicked runs.
    /// isSwipeDownActive is set on entering the fence-swipe trigger.
    /// </summary>
    public bool isSwipeUpActive = false;
    public bool isSwipeDownActive = false;
    public bool activateStoneBtn= false;
    /// <summary>
    /// Fire(bool) drives the mounted gun's Animation only when this flag and
    /// isPlayerUsingEnvironmentGun are both true.
    /// </summary>
    public bool activateEnvironmentGunBtn = false;

    //to identify target completed or not
    public bool isTargetCompleted = false;

    //to identify that player reached to destination or not
    public bool isPlayerReachedToDestination = false;

    //to identify that player reached to destination and animation completed
    public bool isPlayerReachedAinamtionCompleted = false;

    //to identify that player is in shoot pose
    public bool isPlayerInShootPose = false;

    //to store player take shoot pose destination
    Vector3 targetPosition;

    //to check player want to run to next check point or not
    public bool runToNextCP = false;

    /// <summary>
    /// Consumed by Jump: it acts only while the flag is true and then clears it, so one set allows
    /// one jump.
    /// </summary>
    bool isJump;

    /// <summary>
    /// Once true, EnableRun heads for targetDestination and HandlePlayerRun calls
    /// OnTargetCompletion instead of OnRunCompletion on arrival.
    /// </summary>
    bool isTargetAnimationPlaying = false;
    Vector3 targetDestination;

    /// <summary>
    /// Chooses the branch in OnTargetCompletion. TargetRun and CompleteBombDiffuseTarget set it.
    /// </summary>
    TypeOfTarget targetType;

    //to check all CheckPoints completed or not
    public bool isAllCpCompleted = false;

    /// <summary>
    /// True from the moment the grenade leaves the hand until OnGrenadeThrowCompletion.
    /// SwitchPosition hides the grenade only while this is false, meaning it is still held.
    /// </summary>
    bool isGrenadeThrown;

    /// <summary>
    /// True for 0.8 s after TakeShootPose starts a pose change outside a checkpoint run. During
    /// that window further TakeShootPose calls are ignored and HandlePlayerTakeShootPose slides the
    /// body.
    /// </summary>
    bool moving;
    #endregion

    #region MonoBehaviour callbacks

    void Start()
    {
        // Sets the texture on the Material object itself, so every renderer that uses
        // playerBodyMaterial shows the new uniform.
        SetPlayerMaterial();
    }

    void OnEnable()
    {
        // The event is static, so the handler is removed again in OnDisable. Otherwise the event
        // would keep calling a disabled or destroyed component.
        PlayerWeapon.BulletFireAction += CheckForGunReload;
    }

    void OnDisable()
    {
        PlayerWeapon.BulletFireAction -= CheckForGunReload;
    }

    #endregion

    #region PlayerController public methods

    //Initialise model details
    public void init()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        // The agent stays off until setNavMesh enables it for a run, switch or jump. While it is
        // off, root motion or direct transform writes move the body.
        agent.enabled = false;

        // A sitting checkpoint starts in the sit idle blend and uses the short collider (height 1,
        // centre y 0.55).
        if (switchPositionScript.GetSitAnimation())
        {
            animator.SetFloat(IDEL, SIT_IDEL_VALUE);
            UpdateColliderInDefencePose();
        }
        else
        {
            animator.SetFloat(IDEL, STAND_IDEL_VALUE);
        }

        playerSound.Initialise();
    }

    void SetPlayerMaterial()
    {
        // Reads the uniform type from the current data singleton. It runs in Start, independent of
        // init.
        Data data = CurrentData.GetInstance().CurrentDataObj;
        TypeOfUniform type = data.PlayerCurrentUnifotm.GetUniformType();
        SetUniform(type);
    }

    /// <summary>
    /// Maps each uniform type to a texture index and a head object. Paired cases share a texture. A
    /// type with no case changes nothing, and the method only ever calls SetActive(true) on one
    /// head.
    /// </summary>
    void SetUniform(TypeOfUniform type)
    {
        switch (type)
        {
            case (TypeOfUniform.DEFAULT_IND):
                playerBodyMaterial.mainTexture = uniformTexture[0];
                headGameObj[1].SetActive(true);
                break;
            case (TypeOfUniform.MAJOR_IND):
                playerBodyMaterial.mainTexture = uniformTexture[1];
                headGameObj[2].SetActive(true);
                break;
            case (TypeOfUniform.DEFAULT_PAK):
                playerBodyMaterial.mainTexture = uniformTexture[2];
                headGameObj[1].SetActive(true);
                break;
            case (TypeOfUniform.MAJOR_PAK):
                playerBodyMaterial.mainTexture = uniformTexture[3];
                headGameObj[0].SetActive(true);
                break;
            case (TypeOfUniform.CAPTAIN_IND):
            case (TypeOfUniform.CAPTAIN_PAK):
                playerBodyMaterial.mainTexture = uniformTexture[4];
                headGameObj[0].SetActive(true);
                break;
            case (TypeOfUniform.LIEUTENANT_COLONEL_IND):
            case (TypeOfUniform.LIEUTENANT_COLONEL_PAK):
                playerBodyMaterial.mainTexture = uniformTexture[5];
                headGameObj[0].SetActive(true);
                break;
            case (TypeOfUniform.COLONEL_IND):
            case (TypeOfUniform.COLONEL_PAK):
                playerBodyMaterial.mainTexture = uniformTexture[6];
                headGameObj[0].SetActive(true);
                break;
        }
    }

    public bool IsJump
    {
        set
        {
            isJump = value;
        }
        get
        {
            return isJump;
        }
    }

    //initialise gun
    public void initalizeGun()
    {
        // Looks up the weapon Transform by the current gun's item key, so playerWeaponList must
        // contain that key before this runs.
        currentWeaponTransForm = GetGunFromList(playerScript.getGun().GetItemKey());
        currentWeaponTransForm.gameObject.SetActive(true);
        playerWeapon = currentWeaponTransForm.GetComponent<PlayerWeapon>();
        playerWeapon.SetGun(playerScript.getGun());
        // Needs animator, so init must have run first.
        SetGunFireAnimation();
        gunMesh = playerWeapon.GetComponent<MeshRenderer>();
        // Also decides which hand's grenade anchors are used from the checkpoint side, and sends
        // the side value to the animator.
        if( switchPositionScript.GetIsLeftSide() )
        {
            animator.SetFloat( SIDE , LEFT_SIDE );
            grenadeParent = grenadeRightParent;
            grenadeInst = grenadeRightInst;
        }
        else
        {
            grenadeParent = grenadeLeftParent;
            grenadeInst = grenadeLeftInst;
            animator.SetFloat( SIDE , RIGHT_SIDE );
        }
    }

    void SetGunFireAnimation()
    {
        // The gun number goes into the GunType float, which the controller uses to choose the
        // firing animation for that gun.
        animator.SetFloat(GUN_TYPE,playerScript.getGun().GetGunNo());
    }

    void Update()
    {
        // RotatePlayer runs first, then HandlePlayerRun, which may end a run and raise the arrival
        // events in this same frame.
        RotatePlayer();
        HandlePlayerRun();

        // Turns the agent off once the JumpWithHand state is fully entered (not mid-transition),
        // so the agent no longer drives the body while that clip plays.
        if ( animator.GetCurrentAnimatorStateInfo(0).nameHash == jumpWithOneHand && agent.enabled == true && !animator.IsInTransition(0) )
        {
            agent.enabled = false;
        }
    }

    void FixedUpdate()
    {
        // Both run at the physics rate. HandlePlayerTakeShootPose multiplies by Time.deltaTime,
        // which inside FixedUpdate returns the fixed step.
        HandeleSwitchPosition();
        HandlePlayerTakeShootPose();
    }

    //target completed
    public void OnTargetCompletion()
    {
        // DESTROY_CANNON plays the victory after 1 s. DIFFUSE_BOMB plays the diffuse state
        // directly and turns the camera to the player's yaw. SAVE_HOSTAGES switches to the
        // target-run and hostage animation. Any other target type does nothing.
        switch (targetType)
        {
            case (TypeOfTarget.DESTROY_CANNON):{ Invoke("PlayVictoryAnimation", 1.0f); break; }
            case (TypeOfTarget.DIFFUSE_BOMB): 
                {
                    animator.Play(diffuseBombState);
                    isTargetCompleted = true;
                    CameraOnTargetCompletion(playerTransform.eulerAngles.y);
                     break; }
            case (TypeOfTarget.SAVE_HOSTAGES): 
                {
                    isTargetCompleted = true;
                    animator.SetBool(IS_TARGET_RUN, true);
                    animator.SetTrigger("SaveHostage");
                    break; 
                }
        }
    }
    
    #endregion

    #region Player Transforamtion methods

    /// <summary>
    /// True only when the path is complete and at most 0.1 units remain. For example, 0.15 units
    /// left returns false even on a complete path.
    /// </summary>
    bool isPathCompleted()
    {
        return agent.pathStatus == NavMeshPathStatus.PathComplete && agent.remainingDistance <= 0.1f;
    }

    /// <summary>
    /// In the slide, stand-to-sit and switch-completion states, eases the yaw toward the checkpoint
    /// angle. Slerp with deltaTime*4 moves a fixed share per frame. At 60 fps that is about 6.7 %,
    /// so a 90° gap closes by about 6° in the first frame and never snaps.
    /// </summary>
    void RotatePlayer()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == slideState ||
            animator.GetCurrentAnimatorStateInfo(0).nameHash == standToSitState ||
            animator.GetCurrentAnimatorStateInfo(0).nameHash == switchPositionCompletionState)
        {
            Quaternion finalRotation = Quaternion.AngleAxis(switchPositionScript.GetCharacterAngle(), Vector3.up);
            playerTransform.rotation = Quaternion.Slerp(playerTransform.rotation, finalRotation, Time.deltaTime * 4.0f);
        }
    }

    #endregion

    #region fire Voiks

    /// <summary>
    /// Called with true on press and false on release. IS_FIRING is always written first. The pose
    /// toggle is skipped while the reload-in-fire-pose state plays, so a reload is not cut off.
    /// </summary>
    public void Fire(bool isFireing)
    {
        //environment weapon fire
        if (activateEnvironmentGunBtn && isPlayerUsingEnvironmentGun)
        {
            if (isFireing)
            {
                environmentWeaponAnim.Play();
            }
            else
            {
                environmentWeaponAnim.Stop();
            }
        }
        animator.SetBool(IS_FIRING, isFireing);
        
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == shootReloadGunState)
        {
            return;
        }

        // Runs for both true and false, so even a release enters the shoot pose when the player is
        // not already in it.
        if (!isPlayerInShootPose)
        {
            TakeShootPose();
        }
    }

    public void Fire()
    {
        // The launch trigger is set only in the two bazooka states. The bazooka sound below
        // depends only on the flag, so it can play without a launch.
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == bazookaPoseState || animator.GetCurrentAnimatorStateInfo(0).nameHash == bazookaIdelState)
        {
            animator.SetTrigger(LAUNCH_BAZOOKA);
        }

        if (isPlayerUsingBazooka)
        {
            playerSound.PlayOneShot(Sound.BazookaShoot);
        }
    }

    //Fire gun bullet in animation
    public void fireBullet()
    {
        // The empty check reads the player weapon's bullet count even in the mounted-gun branch.
        // With no bullets, only the reload sound plays.
        if(playerWeapon.GetGun().currentNoOfBullets < 1)
        {
            PlayReloadSound();
            return;
        }

        // A mounted-gun shot fires that gun only. It skips playerWeapon.Fire and the pointer
        // animation used for the hand weapon.
        if (isPlayerUsingEnvironmentGun)
        {
            playerSound.PlayOneShot(Sound.EnvironmentMachineGunShoot);
            environmentMachineGunObj.Fire();
        }
        else
        {
            if (playerWeapon.GetGun().GetGunType() == GunType.MachineGun)
            {
                playerSound.PlayOneShot(Sound.MachineGunShoot);
            }
            else
            {
                playerSound.PlayOneShot(Sound.RifleShoot);
            }
            playerWeapon.Fire();
            PlayPointerAnimation();
        }
    }

    public void DisableFiring()
    {
        animator.SetBool(IS_FIRING,false );
    }

    public void LaunchBazooka()
    {
        bazookaManager.LaunchMssile();
    }

    #endregion

    #region reload gun methods

    /// <summary>
    /// Runs after every PlayerWeapon.BulletFireAction. On an empty magazine it refills after 0.5 s
    /// through AddBulets. It re-sends the current firing state through Fire, which may also take
    /// the shoot pose, then triggers the reload animation and sound.
    /// </summary>
    void CheckForGunReload()
    {
        //start reload animation
        if (playerWeapon.GetGun().currentNoOfBullets < 1)
        {
            Invoke("AddBulets", 0.5f);

            Fire(animator.GetBool(IS_FIRING));
            animator.SetTrigger(RELOAD_GUN);
            PlayReloadSound();
        }
    }

    void PlayReloadSound()
    {
        // Only MachineGun has its own sound. Every other gun type uses the rifle reload sound.
        if (playerWeapon.GetGun().GetGunType() == GunType.MachineGun)
        {
            playerSound.PlayOneShot(Sound.MachineGunReload);
        }
        else
        {
            playerSound.PlayOneShot(Sound.RifleReload);
        }
    }

    //add bullets call from methods which are above
    void AddBulets()
    {
        // Refills to the gun's full item ammo, not by adding to what is left. For example, a
        // capacity of 30 gives 30 whether 0 or 5 remained.
        playerWeapon.GetGun().currentNoOfBullets = playerScript.getGun().getItemAmmo();
        OnGunReload();
    }

    #endregion

    #region Pose methods

    public void TakeShootPose()
    {
        // Ignores repeat calls during the 0.8 s move window, unless a checkpoint run is under way.
        if(moving == true && runToNextCP == false)
        {
            return;
        }

        //reset shoot pose
        if (isPlayerInShootPose)
        {
            if (isPlayerUsingBazooka)
            {
                animator.SetBool(CHANGE_BAZOOKA_TO_GUN, true);
            }
            animator.SetBool(TAKE_SHOOT_POSE, false);
            isPlayerInShootPose = false;
            playerTransform.eulerAngles = new Vector3(0, switchPositionScript.GetCharacterAngle(), 0);
            UpdateColliderInDefencePose();
        }
            //take shoot pose
        else
        {
            animator.SetBool(TAKE_SHOOT_POSE, true);
            UpdateColliderInShootPose();
            isPlayerInShootPose = true;
        }

        // Outside a run, root motion is switched off so that HandlePlayerTakeShootPose can slide
        // the body to targetPosition. DisableMove ends that window after 0.8 s.
        if (runToNextCP == false)
        {
            SetPlayerTargetPosition();
            animator.applyRootMotion = false;
            moving = true;
            Invoke("DisableMove", 0.8f);
        }
                             
        // OnTakePose is delayed to match the state being left: 0.5 s from a reload, 1.0 s with the
        // bazooka, 1.3 s mid-transition, otherwise it is raised immediately.
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == idealReloadGunState ||
            animator.GetCurrentAnimatorStateInfo(0).nameHash == shootReloadGunState)
        {
            Invoke("TakePoseAnimationStarted", 0.5f);
        }
        else if(isPlayerUsingBazooka)
        {
            Invoke("TakePoseAnimationStarted", 1.0f);
        }
        else if (animator.IsInTransition(0))
        {
            Invoke("TakePoseAnimationStarted", 1.3f);
        }
        else  
        {
            TakePoseAnimationStarted();
        }
    }

    /// <summary>
    /// Reached through Invoke by name, so renaming it breaks the delayed calls without a compile
    /// error.
    /// </summary>
    void TakePoseAnimationStarted()
    {
        OnTakePose();
    }

    //disable move
    void DisableMove()
    {
        moving = false;
    }

    //set player destination
    void SetPlayerTargetPosition()
    {
        float xOffset = 0.4f;
        
        if (isPlayerInShootPose)
        {
            if(switchPositionScript.GetIsLeftSide())
            {
                if (isPlayerInShootPose)
                {
                    rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 0, rotationObj.localEulerAngles.z) ;
                }
                targetPosition = playerTransform.position + xOffset * (playerTransform.right + playerTransform.forward);
            }
            else
            {
                if (switchPositionScript.GetSitAnimation() == false)
                {
                    rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x,
                        352, rotationObj.localEulerAngles.z);
                }
                else
                {
                    rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 0, rotationObj.localEulerAngles.z);

                }
                targetPosition = playerTransform.position - (xOffset * (playerTransform.right + playerTransform.forward));
            }    
        }
        else
        {
            if (switchPositionScript.GetIsLeftSide())
            {
                targetPosition = playerTransform.position - xOffset * (playerTransform.right + playerTransform.forward);
            }
            else
            {
                rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 0, rotationObj.localEulerAngles.z); ;
                targetPosition = playerTransform.position + xOffset * (playerTransform.right + playerTransform.forward);
                
            }        
        }
    }

    #endregion

    #region Run methods

    /// <summary>
    /// runToNextCP is set first so that the TakeShootPose call below skips both the move-window
    /// guard and the target-position slide. The agent destination is not set here; EnableRun does
    /// that.
    /// </summary>
    public void RunToNextCheckPoint(SwitchPositionScript nextCheckPointSwitchPosition)
    {
        rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 0, rotationObj.localEulerAngles.z);    
        runToNextCP = true;
       
        animator.SetBool(IS_FIRING, false);
        animator.SetBool(THROW_GRENADE, false);
        // From idle or an idle grenade throw, TakeShootPose toggles the pose to start the run
        // animation from it. The flag is then forced to false whatever the toggle did.
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == idleState || 
            animator.GetCurrentAnimatorStateInfo(0).nameHash == throwGrenadInIdelPoseState)
        {
            TakeShootPose();
        }
        isPlayerInShootPose = false;
        
        // The checkpoint is replaced here, so later reads of switchPositionScript (EnableRun,
        // arrival handling) refer to the new position.
        switchPositionScript = nextCheckPointSwitchPosition;
        animator.applyRootMotion = true;

        playerSound.PlayVoiceAudio(Sound.LetsGo);
        
        animator.SetBool(RUN, true);

        if (isPlayerUsingBazooka)
        {
            animator.SetBool(CHANGE_BAZOOKA_TO_GUN, true);
            isPlayerUsingBazooka = false;
        }
    }

    /// <summary>
    /// Starts the agent: toward the target destination during a target run (returning before the
    /// pose floats are set), otherwise toward the checkpoint. It then sets the arrival pose: sit,
    /// or stand with the side.
    /// </summary>
    public void EnableRun()
    {
        if (isTargetAnimationPlaying)
        {
            SetRunConditions(targetDestination);
            return;
        }
        SetRunConditions(switchPositionScript.GetPosition());
  
        if ( switchPositionScript.GetSitAnimation() )
        {
            animator.SetFloat(IDEL, SIT_IDEL_VALUE );
        }
        else
        {
            animator.SetFloat(IDEL, STAND_IDEL_VALUE);
            
            if (switchPositionScript.GetIsLeftSide())
            {
                animator.SetFloat(SIDE, LEFT_SIDE);
            }
            else
            {
                animator.SetFloat(SIDE, RIGHT_SIDE);
            }
        }
    }

    void SetRunConditions(Vector3 position)
    {
        // Only the X and Z position freezes are removed. Other constraints, such as a Y freeze or
        // rotation freezes, stay as they were.
        playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionX;
        playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionZ;

        setNavMesh(true);
        bodyCollider.enabled = true;
        // Arrival is detected in HandlePlayerRun once the remaining distance is at most this 0.5.
        // The agent turns at 360°/s and moves at 2 units/s.
        agent.stoppingDistance = 0.5f;
        agent.angularSpeed = 360;
        agent.speed = 2;
       
        setSwitchPosition(position);  
    }

    /// <summary>
    /// Unlike TargetRun, it sets the destination immediately through SetRunConditions instead of
    /// waiting for EnableRun.
    /// </summary>
    public void CompleteBombDiffuseTarget(Vector3 destination)
    {
        isTargetAnimationPlaying = true;
        targetType = TypeOfTarget.DIFFUSE_BOMB;
        animator.SetBool(TAKE_SHOOT_POSE, true);
        animator.SetBool(RUN, true);
        SetRunConditions(destination);
    }
    
    /// <summary>
    /// Same preparation as RunToNextCheckPoint, but it keeps the current checkpoint, stores the
    /// destination for EnableRun, and leaves isPlayerInShootPose as the toggle set it.
    /// </summary>
    public void TargetRun(Vector3 destination,TypeOfTarget targetType)
    {
        
        targetDestination = destination;

        isTargetAnimationPlaying = true;
        this.targetType = targetType;

        rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 0, rotationObj.localEulerAngles.z);
        runToNextCP = true;

        animator.SetBool(IS_FIRING, false);
        animator.SetBool(THROW_GRENADE, false);
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == idleState ||
            animator.GetCurrentAnimatorStateInfo(0).nameHash == throwGrenadInIdelPoseState)
        {
            TakeShootPose();
        }

        animator.applyRootMotion = true;

        animator.SetBool(RUN, true);

        if (isPlayerUsingBazooka)
        {
            animator.SetBool(CHANGE_BAZOOKA_TO_GUN, true);
            isPlayerUsingBazooka = false;
        }
    }

    #endregion

    #region Player effect methods

    void EnableSlideEffect()
    {
        sliedEffectGameObj.SetActive(true);
    }

    /// <summary>
    /// splashId 0 shows the left-leg splash and any other value the right. On a ground map only the
    /// ground footstep sound plays, with no splash.
    /// </summary>
    void EnableWaterSplashEffect(int splashId)
    {
        if (!Game.isGroundMap)
        {
            if (splashId == 0)
            {
                leftLegWaterGameObj.SetActive(true);
            }
            else
            {
                rightLegWaterGameObj.SetActive(true);
            }
            playerSound.PlayOneShot(Sound.RunWater);
        }
        else
        {
            playerSound.PlayOneShot(Sound.RunGround);
        }
    }

    #endregion

    #region switch position methods

    //call from from presentation when player want to switch position
    public void DisableTakePose()
    {
        animator.SetBool(TAKE_SHOOT_POSE, false);
    }

    /// <summary>
    /// The new yaw, checkpoint and side apply at once. The move itself waits for the current action
    /// to wind down: 0.4 s after a grenade throw or from standing idle; 2.3 s (if firing) or 1.0 s
    /// from a reload; 1.0 s from firing with under 2 bullets, since a reload is about to start,
    /// otherwise 0.5 s; 2.0 s mid-transition. In any other state it moves immediately. Sitting idle
    /// fails the standing-idle test and falls to the later checks.
    /// </summary>
    public void SwitchPosition(SwitchPositionScript switchPositionScript, int switchSide,float angle)
    {
        playerTransform.eulerAngles = new Vector3(0, angle, 0);
        this.switchPositionScript = switchPositionScript;
        animator.SetFloat(SWITCH_SIDE,switchSide);
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == throwGrenadInShootPoseState ||
            animator.GetCurrentAnimatorStateInfo(0).nameHash == throwGrenadInIdelPoseState )
        {
            animator.SetBool(THROW_GRENADE, false);
            Invoke(SWITCH_POSITION, 0.4f);
        }
        else if (animator.GetCurrentAnimatorStateInfo(0).nameHash == idleState && animator.GetFloat(IDEL) == STAND_IDEL_VALUE)
        {
            Invoke(SWITCH_POSITION, 0.4f);
        }
        else if (animator.GetCurrentAnimatorStateInfo(0).nameHash == shootReloadGunState ||
                animator.GetCurrentAnimatorStateInfo(0).nameHash == idealReloadGunState)
        {
            if (animator.GetBool(IS_FIRING))
            {
                animator.SetBool(IS_FIRING, false);
                Invoke(SWITCH_POSITION, 2.3f);
            }
            else
            {
                Invoke(SWITCH_POSITION, 1.0f);
            }
        }
        else if (animator.GetCurrentAnimatorStateInfo(0).nameHash == fireState)
        {
            if (playerWeapon.GetGun().currentNoOfBullets < 2)
            {
                animator.SetBool(IS_FIRING, false);
                Invoke(SWITCH_POSITION, 1.0f);
            }
            else
            {
                animator.SetBool(IS_FIRING, false);
                Invoke(SWITCH_POSITION, 0.5f);
            }
        }
        else if (animator.IsInTransition(0))
        {
            Invoke(SWITCH_POSITION, 2.0f);
        }
        else
        {
            SwitchPosition();
        }
    }

    /// <summary>
    /// Clears what would block the sidestep. A held grenade is hidden (a thrown one is left to fly)
    /// and the move waits 0.2 s. A bazooka is swapped back to the gun and the move waits 1.0 s.
    /// Otherwise the move starts now.
    /// </summary>
    void SwitchPosition()
    {
        if (grenade.gameObj.activeInHierarchy)
        {
            animator.SetBool(THROW_GRENADE, false);
            if (isGrenadeThrown == false)
            {
                grenade.gameObj.SetActive(false);
            }
            isPlayerInShootPose = false;
            animator.SetBool(THROW_GRENADE, false);
            isPlayerInShootPose = false;

            Invoke("EnablePlayerSwitchPosition", 0.2f);
        }
        else
        {
            if (isPlayerUsingBazooka)
            {
                isPlayerUsingBazooka = false;
                animator.SetTrigger(CHANGE_BAZOOKA_TO_GUN);

                isPlayerInShootPose = false;

                Invoke("EnablePlayerSwitchPosition", 1.0f);
            }
            else
            {
                EnablePlayerSwitchPosition();
            }
        }
    }

    /// <summary>
    /// angularSpeed 0 keeps the agent from turning the body, so the yaw set in SwitchPosition holds
    /// during the 5 units/s sidestep. Arrival is checked against the 0.2 stopping distance in
    /// HandeleSwitchPosition.
    /// </summary>
    void EnablePlayerSwitchPosition()
    {
        setNavMesh(true);
        setSwitchPosition(switchPositionScript.GetPosition());

        agent.stoppingDistance = 0.2f;
        agent.angularSpeed = 0;
        agent.speed = 5;
        animator.SetBool(SWITCH_POSITION, true);
        
        // Leaving the shoot pose is delayed 0.4 s when the player is in it, giving the
        // SwitchPosition bool time to take effect first.
        if (isPlayerInShootPose)
        {
            Invoke("DisableShootPose", 0.4f);
        }
        else
        {
            DisableShootPose();
        }

        // Raised before the flag is cleared, so subscribers still read the pose the player had
        // before the switch.
        OnSwitchPosition(); //to update shootpos button images
        isPlayerInShootPose = false;
    }

    void DisableShootPose()
    {
        animator.SetBool(IN_SHOOT_POSE, false);
        animator.SetBool(TAKE_SHOOT_POSE, false);
    }

    #endregion

    #region animator enabling disabling methods

    /// <summary>
    /// The reached event is raised only while the flag is still false. The animation-completed
    /// event and FreezeAll happen on every call.
    /// </summary>
    void PlayerReachedToNextCheckpoint()
    {
        animator.applyRootMotion = false;
        
        if (!isPlayerReachedToDestination)
        {
            isPlayerReachedToDestination = true;
            OnPlayerReachedToDestination();
        }
        
        isPlayerReachedAinamtionCompleted = true;
        OnPlayerReachedToDestinationAnimationCompleted();
        playerRigidBody.constraints = RigidbodyConstraints.FreezeAll;
        
    }

    /// <summary>
    /// Only while the agent is on and the Run state plays. Speed follows the agent's desired
    /// velocity, so with speed 2 it reads about 2 mid-run. At or within the stopping distance the
    /// run ends.
    /// </summary>
    void HandlePlayerRun()
    {
        if (agent.enabled)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).nameHash == runState)
            {
                if (agent.remainingDistance > agent.stoppingDistance)
                {
                    animator.SetFloat("Speed", agent.desiredVelocity.magnitude);
                }
                else
                {
                    animator.SetFloat("Speed", 0);
                    agent.enabled = false;
                    runToNextCP = false;
                    animator.SetBool(RUN, false);
                    // Without a slide, arrival is immediate and the body freezes. With a slide,
                    // only Y and the rotations freeze, so the slide's root motion can still move X
                    // and Z until OnSlideCompletion.
                    if (animator.GetBool("Slide") == false)
                    {
                        animator.applyRootMotion = false;

                        //because it is not slide.. reset height immediately;
                        isPlayerReachedToDestination = true;
                        // In the standing case, OnRunCompletion then calls
                        // PlayerReachedToNextCheckpoint, whose guard sees this flag already set.
                        OnPlayerReachedToDestination();
                        isPlayerReachedAinamtionCompleted = true;
                        OnPlayerReachedToDestinationAnimationCompleted();
                        playerRigidBody.constraints = RigidbodyConstraints.FreezeAll;
                    }
                    else
                    {
                        playerRigidBody.constraints = RigidbodyConstraints.FreezePositionY;
                        playerRigidBody.constraints |= (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
                    }

                    // A target run ends in OnTargetCompletion and skips OnRunCompletion and its
                    // checkpoint handling.
                    if(isTargetAnimationPlaying)
                    {
                        OnTargetCompletion();
                        return;
                    }
                    OnRunCompletion();
                }
            }
        }
    }

    void OnRunCompletion()
    {
        animator.SetBool(TAKE_SHOOT_POSE,false);

        // A sitting checkpoint only shrinks the collider here. A standing one goes through the
        // full arrival in PlayerReachedToNextCheckpoint.
        if( switchPositionScript.GetSitAnimation() )
        {
            UpdateColliderInDefencePose();
        }
        else
        {
            PlayerReachedToNextCheckpoint();        
        }

        //play talkin sound after player reached to check point
        int chance = UnityEngine.Random.Range(0,5);
        if( chance == 2 || chance == 3)
        {
            Invoke("PlayTalkingAudio",2);
        }
    }

    void HandeleSwitchPosition()
    {
        if (agent.enabled)
        {
            // The switch-position state, during which the agent is heading to the new checkpoint.
            // Completion fires once the remaining distance is at most the stopping distance.
            if (animator.GetCurrentAnimatorStateInfo(0).nameHash == bendRunState)
            {
                if (agent.remainingDistance > agent.stoppingDistance)
                {
                    return;
                }
                else
                {
                    OnSwitchPositionCompletion();
                }
            }
        }
    }

    void OnSwitchPositionCompletion()
    {
        // The aiming child gets yaw 0 on the left side or 352 on the right, the same values
        // SetPlayerTargetPosition uses.
        if (switchPositionScript.GetIsLeftSide())
        {
            rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 0, rotationObj.localEulerAngles.z);
        }
        else
        {
            rotationObj.localEulerAngles = new Vector3(rotationObj.localEulerAngles.x, 352, rotationObj.localEulerAngles.z);
        }
        
        agent.enabled = false;
        isPlayerReachedToDestination = true;
        OnPlayerReachedToDestination();
        animator.SetBool(SWITCH_POSITION, false);
        grenadeLeftParent = weaponInst;
        playerRigidBody.constraints = RigidbodyConstraints.FreezeAll;

        // The idle blend, side and grenade hand are set only when the player is not in shoot pose.
        // A shoot pose keeps its current setup.
        if( isPlayerInShootPose == false )
        {
            if( switchPositionScript.GetSitAnimation() )
            {
                animator.SetFloat( IDEL , SIT_IDEL_VALUE );
            }
            else
            {
                animator.SetFloat( IDEL , STAND_IDEL_VALUE );
                if (switchPositionScript.GetIsLeftSide())
                {
                    animator.SetFloat(SIDE, LEFT_SIDE);
                    grenadeParent = grenadeLeftParent;
                    grenadeInst = grenadeLeftInst;
                }
                else
                {
                    animator.SetFloat(SIDE, RIGHT_SIDE);
                    grenadeParent = grenadeRightParent;
                    grenadeInst = grenadeRightInst;
                }
            }
        }
    }

    //called by presetation script after select player postion
    public void SetPlayerPose()
    {
        playerTransform.position = switchPositionScript.GetPosition();
        playerTransform.eulerAngles = new Vector3(0, switchPositionScript.GetCharacterAngle() , 0);
        
        animator.SetBool(RUN, false);
        animator.SetBool(IS_FIRING,false);
        runToNextCP = false;
        agent.enabled = false;
        bazookaManager.gameObj.SetActive(false);
        currentWeaponTransForm.gameObject.SetActive(true);
        animator.SetBool(CHANGE_GUN_TO_BAZOOKA, false);
        isPlayerUsingBazooka = false;

        animator.SetBool(THROW_GRENADE, false);
        isPlayerInShootPose = false;

        animator.SetBool(TAKE_SHOOT_POSE, false);
        animator.SetBool(SWITCH_POSITION, false);

        if( switchPositionScript.GetSitAnimation() )
        {
            animator.SetFloat( IDEL , SIT_IDEL_VALUE );
        }
        else
        {
            animator.SetFloat( IDEL , STAND_IDEL_VALUE );

            if( switchPositionScript.GetIsLeftSide() )
            {
                animator.SetFloat( SIDE , LEFT_SIDE );
                grenadeParent = grenadeLeftParent;
                grenadeInst = grenadeLeftInst;
            }
            else
            {
                animator.SetFloat( SIDE , RIGHT_SIDE );
                grenadeParent = grenadeRightParent;
                grenadeInst = grenadeRightInst;
            }
        }

        animator.Play(idleState);
    }

    //call from animation evernt when player done fence swipe
    public void GoUnderFence()
    {
        // Slows the agent to 0.6 and triggers the fall animation. The fence-swipe trigger calls
        // this after switching the agent off.
        agent.speed = 0.6f;
        animator.SetTrigger(FALL_DOWN);
    }
    
    //reload gun
    public void reloadGun()
    {
        // Ignored while the bazooka is out. Unlike CheckForGunReload, the refill happens at once
        // rather than after 0.5 s.
        if(isPlayerUsingBazooka)
        {
            return;
        }
         animator.SetTrigger(RELOAD_GUN);
         AddBulets();
         PlayReloadSound();
    }

    //call from intem when player have a special ability increling health
    public void IncreaseHealth() 
    {
        // Sets health to exactly 100 rather than adding to it.
        playerScript.int_Health = 100;
    }

    #endregion

    #region Grenade

    //call from grenade script when it is enale from inspector
    public void ThrowGrenade()
    {
        animator.SetBool(THROW_GRENADE, true);

        // The gun is moved to its hand before the grenade is moved to the other, so the two never
        // share an anchor in the standing case.
        ChangeGunParent();
        ChangeGrenadeParent();

        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == bazookaPoseState || animator.GetCurrentAnimatorStateInfo(0).nameHash == bazookaIdelState)
        {
            animator.SetTrigger(CHANGE_BAZOOKA_TO_GUN);
        }

        // The held grenade's collider is a trigger until ThrowGrenadeViaAnimation makes it solid,
        // so it does not collide with the body while carried.
        grenade.gameObj.collider.isTrigger = true;
    }

    /// <summary>
    /// Priority order: a completed target puts the gun in the right hand, a sitting checkpoint in
    /// the left, and a standing non-shoot pose in the hand on the checkpoint's side. A standing
    /// shoot pose leaves the gun where it is.
    /// </summary>
    void ChangeGunParent()
    {
        if( isTargetCompleted )
        {
            ChangeGunParent( RIGHT_HAND );
        }
        else if( switchPositionScript.GetSitAnimation() )
        {
            ChangeGunParent( LEFT_HAND );
        }
        else if( isPlayerInShootPose == false )
        {
            if( switchPositionScript.GetIsLeftSide() )
            {
                ChangeGunParent(LEFT_HAND);
            }
            else
            {
                ChangeGunParent(RIGHT_HAND);
            }
        }
    }

    /// <summary>
    /// Sitting or in shoot pose, the grenade goes to the right hand. Standing otherwise, it goes to
    /// the hand opposite the side float. On a right-side checkpoint (side -1) the gun is in the
    /// right hand and the grenade in the left.
    /// </summary>
    void ChangeGrenadeParent()
    {
        if(switchPositionScript.GetSitAnimation())
        {
            ChangeGrenadeParent(RIGHT_HAND);
        }
        else if(isPlayerInShootPose == false)
        {
            if (animator.GetFloat(SIDE) == RIGHT_SIDE)
            {
                ChangeGrenadeParent(LEFT_HAND);
            }
            else
            {
                ChangeGrenadeParent(RIGHT_HAND);
            }
        }
        else
        {
            ChangeGrenadeParent(RIGHT_HAND);
        }
    }

    public void ChangeGrenadeParent(int hand)
    {
        if (hand == RIGHT_HAND)
        {
            grenadeParent = grenadeRightParent;
            grenadeInst = grenadeRightInst;
        }
        else
        {
            grenadeParent = grenadeLeftParent;
            grenadeInst = grenadeLeftInst;
        }
        // Setting parent keeps the world pose, so the grenade is then snapped to the anchor's
        // world position and rotation explicitly.
        grenade.transform.parent = grenadeParent;
        grenade.transform.position = grenadeInst.position;
        grenade.transform.rotation = grenadeInst.rotation;
    }

    //call from animation event when player throw grenade
    public void ChangeGunParent(int side)
    {
        if (side == RIGHT_HAND)
        {
            // The gun is reparented and snapped to the chosen anchor's world pose. The plain
            // weaponParent and weaponInst pair is the left hand.
            currentWeaponTransForm.parent = weaponParentRight;
            currentWeaponTransForm.position = weaponInstRight.position;
            currentWeaponTransForm.rotation = weaponInstRight.rotation;
        }
        else
        {
            currentWeaponTransForm.parent = weaponParent; ;
            currentWeaponTransForm.position = weaponInst.position;
            currentWeaponTransForm.rotation = weaponInst.rotation;
        }
    }

    public void ThrowGrenadeViaAnimation()
    {
        // Uses the UnityEngine.Object bool conversion, which is false when no grenade is assigned
        // or it has been destroyed.
        if (grenade)
        {
            isGrenadeThrown = true;
            OnGrenadeThrown();
            // GetGrenadeDirection returns a world point to throw at, not a direction vector.
            Vector3 grenadeDirection = GetGrenadeDirection();
            grenade.rBody.isKinematic = false;
            grenade.gameObj.collider.isTrigger = false;
            grenade.Throw(grenadeDirection);
        }
    }

    /// <summary>
    /// A wall hit at 20 units is returned as is. Ground or water hit at 20 units falls back to the
    /// pointer position. Nothing within 30 units also gives the pointer.
    /// </summary>
    Vector3 GetGrenadeDirection()
    {
        RaycastHit hit;
        //raycast from camera center
        //close hits are used directly; farther ground or water hits fall back to the target pointer
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 10.0f))
        {
            return hit.point;
        }
        else if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 30.0f))
        {
            if (hit.transform.tag == "Ground" || hit.transform.tag == "Water")
            {
                return targetPointer.position;
            }
            else
            {
                return hit.point;
            }
        }
        else
        {
            return targetPointer.position;
        }
    }

    //call from animation event when player throwing grenade
    public void ActivateGrenadeViaAnimation()
    {
        // Makes the grenade visible at the hand anchor chosen earlier in ThrowGrenade.
        grenade.gameObj.SetActive(true);
    }

    #endregion

    #region bazooka methods

    //called from animation event
    public void TakeBazooka()
    {
        // From idle, the shoot pose is taken first, because the bazooka is handled from that pose.
        if(animator.GetCurrentAnimatorStateInfo(0).nameHash == idleState)
        {
            TakeShootPose();
        }
        animator.SetBool(CHANGE_GUN_TO_BAZOOKA, true);
        isPlayerUsingBazooka = true;
    }

    //called from animation event
    public void ChangeWeapon()
    {
        // Swaps which weapon object is visible. The flag was already set in TakeBazooka.
        currentWeaponTransForm.gameObject.SetActive(false);
        bazookaManager.gameObj.SetActive(true);   
    }

    //called from animation event
    public void ChangeBazookaInGunMethod()
    {
        // Reverse of ChangeWeapon. It also clears the animator bool and flag, so it can end a
        // bazooka use on its own.
        bazookaManager.gameObj.SetActive(false);
        currentWeaponTransForm.gameObject.SetActive(true);
        animator.SetBool(CHANGE_GUN_TO_BAZOOKA, false);
        isPlayerUsingBazooka = false;
    }

    #endregion

    #region Change player gun methods

    //call from gun selection UI
    public void ChangeGun(GunStore gun)
    {
        // The new gun is filled to full capacity before it is equipped.
        gun.currentNoOfBullets = gun.getItemAmmo();

        // The old gun is found through playerScript's current gun. That lookup must come before
        // playerScript.ChangeGun below, which makes the new gun current.
        GetGunFromList(playerScript.getGun().GetItemKey()).gameObject.SetActive(false);
        currentWeaponTransForm = GetGunFromList(gun.GetItemKey());
        currentWeaponTransForm.gameObject.SetActive(true);

        playerScript.ChangeGun(gun);
        playerWeapon = currentWeaponTransForm.GetComponent<PlayerWeapon>();
        playerWeapon.SetGun(gun);
        SetGunFireAnimation();
        // With the bazooka out, the swap goes through the bazooka-to-gun trigger. Otherwise the
        // plain gun-change animation plays. Firing always stops.
        if (isPlayerUsingBazooka)
        {
            isPlayerUsingBazooka = false;
            animator.SetTrigger(CHANGE_BAZOOKA_TO_GUN);
        }
        else
        {
            animator.SetTrigger(CHANGE_GUN);
        }
        
        animator.SetBool(IS_FIRING, false);
    }

    /// <summary>
    /// Returns null when the key is missing from playerWeaponList.
    /// </summary>
    Transform GetGunFromList(string key)
    {
        Transform weapon;
        if (playerWeaponList.TryGetValue(key, out weapon))
        {
            return weapon;
        }
        return null;
    }

    #endregion

    #region generic methods

    //set player state
    public void SetState(int state)
    {
        animator.SetInteger(STATE, state);
    }

    public void SetDefenceState(int state)
    {
        animator.SetInteger(DEFENCE_STATE, state);
    }
  
    /// <summary>
    /// SetDestination works only on an enabled agent placed on a NavMesh, which is why every caller
    /// enables it first through setNavMesh.
    /// </summary>
    void setSwitchPosition(Vector3 position)
    {
        agent.SetDestination(position);
    }

    public void Jump()
    {
        if (IsJump == true)
        {
            // Turns off the agent and body collider for the jump. SetRunConditions turns the
            // collider back on for the next run.
            agent.enabled = false;
            animator.SetTrigger(JUMP);
            bodyCollider.enabled = false;
            IsJump = false;
  
        }
    }

    #endregion

    #region throw stoen methods

    public void ThrowStone()
    {
        animator.SetTrigger(THROW_STONE);
    }

    //called from animation event
    public void EnableStone()
    {
        stone.gameObj.SetActive(true);
    }

    //called from animation event
    public void ThrowStoneViaAnimation()
    {
        // Aims at the same point the grenade would use.
        Vector3 grenadeDirection = GetGrenadeDirection();
        stone.rBody.isKinematic = false;
        stone.gameObj.collider.isTrigger = false;
        stone.Throw(grenadeDirection);
    }

    #endregion

    #region Victory methods

    public void PlayVictoryAnimation()
    {

        // With the bazooka out, only the swap back to the gun is requested. The victory pose then
        // comes from PlayVictoryAnimationViaAnimation.
        if(isPlayerUsingBazooka)
        {
            animator.SetBool(CHANGE_BAZOOKA_TO_GUN, true);
        }
        else
        {
            ChangeGunParent();
            // Fixed local offset and rotation that place the gun in the hand chosen by
            // ChangeGunParent for the victory pose.
            currentWeaponTransForm.localPosition = new Vector3(0.112f,0.08f,-0.13f);
            currentWeaponTransForm.localEulerAngles = new Vector3(10, 114, -49.4f);
            animator.Play(victoryState);
            playerSound.PlayVoiceAudio(Sound.MissionAccompalished);
        }
    }

    public void PlayVictoryAnimationViaAnimation()
    {
        // Acts only after a completed target. It swaps the bazooka back to the gun first, then
        // plays the same pose as PlayVictoryAnimation.
        if( isTargetCompleted )
        {
            ChangeBazookaInGunMethod();
            ChangeGunParent();
            currentWeaponTransForm.localPosition = new Vector3( 0.112f , 0.08f , -0.13f );
            currentWeaponTransForm.localEulerAngles = new Vector3( 10 , 114 , -49.4f );
            animator.Play( victoryState );
            playerSound.PlayVoiceAudio( Sound.MissionAccompalished );
        }
    }

    #endregion

    #region Collision methods

    public void JumpClicked()
    {
        playerSound.PlayOneShot(Sound.Jump);
        // Leaves slow motion. fixedDeltaTime is scaled with timeScale, so at scale 1 the physics
        // step is back to 0.02 s.
        if (Time.timeScale < 1)
        {
            Time.timeScale = 1;
        }
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        isSwipeUpActive = false;   
    }

    void OnCollisionEnter(Collision collision)
    {
        // Matched by object name, not tag. Disabling that collider means each such obstacle hurts
        // only once. The danger effect clears after 1 s.
        if (collision.gameObject.name == "JumpCollider")
        {
            collision.collider.enabled = false;
            playerSound.PlayOneShot(Sound.DieBullet);
            OnPlayerHit();

            playerScript.ReduceHealth(5);
            bloodEffect.PlayerInDanger();
            Invoke("PlayerLifeNotInDanger", 1);
        }
    }


    void OnTriggerExit(Collider collider)
    {
        // Leaving the jump zone without a jump still ends the slow motion through JumpClicked.
        if (collider.CompareTag(JUMP_SWIPE_TAG))
        {
            JumpClicked();
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        // Checked by itself as a separate if, so it adds 5 damage in addition to the else-if chain
        // below.
        if (collider.CompareTag(FENCE_TAG))
        {
            playerScript.ReduceHealth(5);
        }
        if (collider.CompareTag(FENCE_CROSSED_TAG))
        {
            animator.SetBool(FENCE_DISTANCE_COMPLETED, true);
            animator.SetTrigger(FENCE_DISTANCE_COMPLETED);
        }
        else if (collider.CompareTag(OBSTACLE_TAG))
        {
            // Releases the Y freeze so the body can rise over the obstacle.
            playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionY;
        }
        else if (collider.CompareTag(JUMP_SWIPE_TAG))
        {
            isSwipeUpActive = true;
            // Slow motion at 0.2. Scaling fixedDeltaTime to 0.004 keeps about 50 physics steps per
            // real second, the same as at normal speed.
            Time.timeScale = 0.2f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;

        }
        else if (collider.CompareTag(JUMP_TRIGGER))
        {
            Jump();
        }
        else if (collider.CompareTag(FENCE_SWIPE_TAG))
        {
            isSwipeDownActive = true;
            // FreezeAll followed by releasing Z leaves Z as the only free axis while crawling
            // under the fence.
            playerRigidBody.constraints = RigidbodyConstraints.FreezeAll;
            playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionZ;
            agent.enabled = false;
            GoUnderFence();
        }
        else if (collider.CompareTag(STONE_TAG))
        {
            activateStoneBtn = true;
            stoneGameObj = collider.transform.parent.gameObject;
        }
        else if (collider.CompareTag(JUMP_WITH_HAND_TAG))
        {
            // The trigger object is disabled so it fires once. The gun goes to the right hand
            // before the JumpWithHand clip starts.
            collider.transform.gameObject.SetActive(false);
            playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionY;
            ChangeGunParent(RIGHT_HAND);

            animator.SetTrigger(JUMP_WITH_HAND);
        }
        else if( collider.CompareTag( SLIDE_TAG ) )
        {
            // A slide starts only from the Run state. Ending the run here makes HandlePlayerRun
            // take its sliding branch when the agent arrives.
            if( animator.GetCurrentAnimatorStateInfo( 0 ).nameHash == runState )
            {
                animator.SetBool( RUN , false );
                animator.SetBool( SLIDE , true );
                playerSound.PlayOneShot( Sound.Slide );
                runToNextCP = false;
            }
        }
        else if(collider.CompareTag(ENVIRONMENT_GUN_TAG))
        {
            activateEnvironmentGunBtn = true;
            // The trigger's parent carries both the Animation and the EnvironmentMachineGun
            // component.
            environmentMachineGun = collider.transform.parent;
            environmentWeaponAnim = environmentMachineGun.GetComponent<Animation>();
            environmentMachineGunObj = environmentMachineGun.GetComponent<EnvironmentMachineGun>();
            environmentMachineGunObj.InitialiseBullets();
        }
    }

    void setNavMesh(bool isEnable)
    {
        // Position and rotation updates follow the enabled state, so a disabled agent no longer
        // writes to the transform.
        agent.enabled = isEnable;
        agent.updatePosition = isEnable;
        agent.updateRotation = isEnable;
    }

    #endregion

    #region player reached to destimation methods

    void EnablePlayerReachedDestination()
    {
        isPlayerReachedToDestination = true;
        OnPlayerReachedToDestination();
    }

    #endregion

    #region player collider changing methods

    public void SetColliderSizeInSitPose()
    {
        // Mid-height collider: 1.33 tall, centred at y 0.64.
        bodyCollider.height = 1.33f;
        bodyCollider.center = new Vector3(bodyCollider.center.x, 0.64f ,bodyCollider.center.z);    
    }
    
    #endregion
    
    #region player health methods

    //to take demage 
    void DieWithBomb(TypeOfAntiTank type)
    {
        OnPlayerDie();
        PlayerDie();
        playerSound.PlayOneShot(Sound.DieBomb);
        animator.Play(dieThrowBombState);
    }

    //method called from Obstacle script when player got hit
    public void ReduceHealth()
    {
        // Each hit costs 5 health. At 30 or below the danger effect shows. The alive flag ensures
        // the death path runs once: from 35, one hit gives 30 (danger) and six more reach 0
        // (death).
        playerSound.PlayOneShot(Sound.DieBullet);
        playerScript.ReduceHealth(5);
        OnPlayerHit();
        bloodEffect.PlayerGotHit();

        //if player life is too low
        if (playerScript.int_Health <= 30)
        {
            bloodEffect.PlayerInDanger();
        }

        if (playerScript.int_Health <= 0 && playerScript.CharacterAliveStatus == true)
        {
            PlayerDie();
            playerScript.CharacterAliveStatus = false;
            if (animator.GetBool(IS_FIRING))
            {
                animator.SetBool(IS_FIRING, false);
            }
            OnPlayerDie();
        }
    }

    void PlayerDie()
    {
        // Once every checkpoint is done, this does nothing. Otherwise it stops a run in progress.
        if (isAllCpCompleted == true)
        {
            return;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).nameHash == runState)
        {
            agent.enabled = false;
            animator.SetBool(RUN, false);
        }
    }

    void PlayerLifeNotInDanger()
    {
        bloodEffect.LifeNotInDanger();
    }

    #endregion

    #region player take shoot pose methods

    public void HandlePlayerTakeShootPose()
    {
        // Sitting checkpoints never slide the body.
        if (switchPositionScript.GetSitAnimation())
        {
            return;
        }
        // Slides while the take-shoot-pose state plays inside the move window, and during the
        // defence state whatever the window says. At 4 units/s with a 0.02 s step, each tick moves
        // 0.08 units, so the 0.57 offset takes about 0.14 s.
        if ((moving == true && animator.GetCurrentAnimatorStateInfo(0).nameHash == takeShootPoseState) || animator.GetCurrentAnimatorStateInfo(0).nameHash == defenceState)
        {
            playerTransform.position = Vector3.MoveTowards(playerTransform.position, targetPosition, Time.deltaTime * 4.0f);
        }
    }

    
    #endregion

    #region slide

    //called from animation event
    public void OnSlideCompletion()
    {
        // Repeats the non-slide arrival steps from HandlePlayerRun, then clears Slide and runs the
        // normal checkpoint completion.
        animator.applyRootMotion = false;

        isPlayerReachedToDestination = true;
        OnPlayerReachedToDestination();
        isPlayerReachedAinamtionCompleted = true;
        OnPlayerReachedToDestinationAnimationCompleted();
        playerRigidBody.constraints = RigidbodyConstraints.FreezeAll;
        animator.SetBool("Slide", false);
        OnRunCompletion();
    }

    #endregion

    #region Jump

    void DisableNavMesh()
    {
        agent.enabled = false;
    }

    public void JumpWithRun()
    {
        // Freezes Y and all rotations; X and Z stay free. The agent then resumes toward the
        // current checkpoint.
        playerRigidBody.constraints = (RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
        playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionX;
        playerRigidBody.constraints &= ~RigidbodyConstraints.FreezePositionZ;
        
        setNavMesh(true);
        setSwitchPosition(switchPositionScript.GetPosition());   
    }

    #endregion

    #region player collider update methods

    void UpdateColliderInDefencePose()
    {
        if (switchPositionScript.GetSitAnimation())
        {
            // Short collider for sitting cover: height 1, centre y 0.55, so it spans from 0.05 to
            // 1.05. It changes nothing at a standing checkpoint.
            bodyCollider.height = 1;
            bodyCollider.center = new Vector3(bodyCollider.center.x, 0.55f, bodyCollider.center.z);
        }
    }

    void UpdateColliderInJumpWithHandPoseEnd()
    {
        // Full-height collider: height 2, centre y 1.05, spanning 0.05 to 2.05.
        bodyCollider.height = 2;
        bodyCollider.center = new Vector3(bodyCollider.center.x, 1.05f, bodyCollider.center.z);
    }

    void UpdateColliderInShootPose()
    {
        // Restores full height only at a sitting checkpoint, undoing UpdateColliderInDefencePose.
        if (switchPositionScript.GetSitAnimation())
        {
            bodyCollider.height = 2;
            bodyCollider.center = new Vector3(bodyCollider.center.x, 1.05f, bodyCollider.center.z);
        }
    }

    #endregion  
    
    #region Grenade throw completion method

    //called from animation event
    public void OnGrenadeThrowCompletion()
    {
        animator.SetBool(THROW_GRENADE, false);
        isGrenadeThrown = false;
        OnGrenadeThrownCompletion();
        // Standing on a right-side checkpoint outside shoot pose, ChangeGunParent had moved the
        // gun to the right hand. This puts it back in the left.
        if (isPlayerInShootPose == false && 
            switchPositionScript.GetSitAnimation() == false &&
            switchPositionScript.GetIsLeftSide() == false)
        {
           ChangeGunParent(LEFT_HAND);
        }
    }

    #endregion

    #region Player reached to destination

    public void PlayerReachedToDestination()
    {
        // Raises the animation-completed event 0.25 s later through AA.
        Invoke("AA", 0.25f);
    }

    void AA()
    {
        isPlayerReachedAinamtionCompleted = true;
        OnPlayerReachedToDestinationAnimationCompleted();
    }

    //called from animation event
    public void PlayerReachedToDestinationForShootPose()
    {
        // Animation completion is reported only after the arrival flag is set. A completed target
        // then raises the victory event and plays the victory pose 0.5 s later.
        if (isPlayerReachedToDestination)
        {
            isPlayerReachedAinamtionCompleted = true;
            OnPlayerReachedToDestinationAnimationCompleted();
        }
        if (isTargetCompleted)
        {
            OnPlayerVictory();
            Invoke("PlayVictoryAnimation", 0.5f);
        }
    }

    #endregion

    #region on bazooka launch completed methods

    //called from animation event
    public void OnBazookaLaunchCompleted()
    {
        // When the stored bazooka count reaches 0, the player switches back to the gun.
        if (CurrentData.GetInstance().CurrentDataObj.Bazookas == 0)
        {
            animator.SetTrigger(CHANGE_BAZOOKA_TO_GUN);
        }
    }

    #endregion

    #region Victory

    //called from animation event
    public void OnVictoryAnimationCompleted()
    {
        OnTargetCompleted();
    }

    void DiffuseBombCompleted()
    {
        OnTargetCompleted();
    }
    
    #endregion

    #region Speech

    //called after invoke
    void PlayTalkingAudio()
    {
        // Invoked by name from OnRunCompletion.
        playerSound.PlayVoiceAudio(Sound.Talking);
    }

    #endregion

    #region animatione state methods

    public bool IsPlayerFiring()
    {
        // Reads only animator parameters or the base-layer state, so they report what was
        // requested, not whether a clip is actually playing.
        return animator.GetBool(IS_FIRING);
    }

    public bool IsPlayerRunning()
    {
        return animator.GetBool(RUN);
    }

    public bool IsPlayerSwitching()
    {
        return animator.GetBool(SWITCH_POSITION);
    }
    
    public bool isPlayerIdle()
    {
        return animator.GetCurrentAnimatorStateInfo(0).nameHash == idleState;
    }

    public bool isAnimationInTransition()
    {
        return animator.IsInTransition(0);
    }

    #endregion
}
