using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TankManager : Manager
{
	public VictoryScreen victoryScreenScript;
	public PauseScreen pauseScreenScript;
	public delegate void SetAudio(bool isMute);
	public static event SetAudio MuteAudio;
	public delegate bool VideoAdAvailibility();
	public static event VideoAdAvailibility IsVideoAdAvailable;
	public delegate void AdAction();
	public static event AdAction OnWatchVideoAd;
	public BloodEffect bloodEffect;
	
	public static TankManager instance;

	private Data data;
	private PPSerialization serialization;
	private Target target;

	public CameraShake cameraShake;

	public GameObject mainCameraGameObj, uiCameraGameObj, loadingGameObj;

	public GameObject timerGameObj;

	public GameObject airStrikeScreenGameObj, medicalScreenGameObj, shieldScreenGameObj;
	
	private TankLevelScript tankLevelScript;

	private TankCheckPointScript[] tankCheckPointArray;
	
	private LeaderboardData leaderBoardData;
	
	private PlayerTank currentPlayerTank;
	public PlayerTank playerTankPrefab;
	
	public EnemyTank enemyTankPrefab;

	public TeamMateTank teamMateTankPrefab;

	public List<EnemyTank> enemyList = new List<EnemyTank>();
	List<Transform> enemyTargetList = new List<Transform>();
	List<TeamMateTank> teamMateTankList = new List<TeamMateTank>();
	private List<Transform> damageTankList = new List<Transform>();
	
	private TankCamera tankCamera;
	
	private bool isCameraZoom;
	
	private bool isAirStrikeEnabled;
	
	private int noOfEnemies;
	private int enemyCount;
	
	private int checkPointNo;
	
	private bool isGameStarted, isEnemyInstantiated;
	
	public UIButton fireButton, takePoseButton, shieldButton, pauseButton, topRightCornerButton, airStrikeButton, medicalButton;

	public UILabel shieldLabel, airStrikeLabel, medicalLabel, timerLabel;
	public UITexture pointerTexture;
	public UISprite playerHealthSprite, topRightCornerSprite;

	private bool isTimerEnable;
	public Transform airPlanePrefab;
	private Transform airPlaneTrans;

	private int playerHealthGUIReduce;
	private int playerInitialHealthWidth;
	
	private float pointerSize, pointerZoomAmount;
	private float pointerZoomIn, pointerZoomOut;
	private float pointerZoomSpeed = 20f;
	
	public GameObject pauseScreenGameObj; // will need this in Pause function
	public GameObject levelfailScreenGameObj;
	public GameObject victoryScreenGameObj;
	public GameObject[] nextCheckPointGameObjArray, dieGameObjArray;
	public GameObject victoryTextGameObj;

	private float gameTime;
	
	private TankObjectiveCalculator objectiveCalculater;
	private bool isTopRightButtonClicked = true;
	public Animator pointerAnimator;
	public static int pointerAnimationState = Animator.StringToHash("PointerLayer.PointerAnimation");

	//added for localization
	public UILocalize victoryLocalization;
	/// <summary>  
	///  on Awake we are initializing 
	///  level, player, camera, Bot, UI ,AirPlane and 
	///  |Explosionand StengthBlast| Exolosion 
	///  and finally setting up a Loading screen and setting Objctive Calculator.
	/// </summary>
	void Awake ()
	{
		// Order matters: level data must load before player, team mates and effects read the
		// checkpoint arrays, and the player must exist before the camera and objective calculator.
		serialization = PPSerialization.GetInstance ();
		instance = this;
		InitializeLevel ();
		InitialisePlayer ();
		InitialiseCamera ();
		InitialisePlayerTeamMate ();
		InitialiseUI ();
		InitialiseAirPlane ();
		InitialiseAirStrikeEffect ();
		
		SetBombEnvironmentEffect ();
		SetBombGroundPosition ();
		
		// Game cameras stay off behind the loading screen until the first tap in Update.
		GameLoading (true);

		objectiveCalculater = new TankObjectiveCalculator (this.currentPlayerTank);
		objectiveCalculater.Start ();

		AddLoadingBackgroundMusic ();	

		Game.isButton = false;
	}

	/// <summary>
	/// Subscribes to game events.
	/// </summary>
	void OnEnable ()
	{
		PlayerTank.OnPlayerReachedCheckPoint += OnPlayerReachedCheckPoint;
		PlayerTank.OnCameraShootEffect += CameraShootEffect;
		PlayerTank.CheckPlayerHealth += PlayerHealth;
		PlayerTank.PlayPointerAnimation += PlayPointerAnimation;
		
		EnemyTank.OnEnemyKilled += OnEnemyKilled;
		EnemyTank.AddDamageTank += AddDamagedTank;
		EnemyTank.OnEnemyReachedCheckPoint += OnEnemyReachedCheckPoint;

		CheckPointTrigger.InitialiseNextCheckPoint += InitialiseNextCheckPoint;
		InGameStoreScreen.OnBackToGame += SetLables;
		LevelFailScreen.OnDocBtnClicked += OnDoctorButtonClick;

		PauseScreen.OnContinueClick += ActivateAllButtons;
		AddHandler.OnVideoCompletion += OnDoctorButtonClick;
	}

	void OnDisable ()
	{
		PlayerTank.OnPlayerReachedCheckPoint -= OnPlayerReachedCheckPoint;
		PlayerTank.OnCameraShootEffect -= CameraShootEffect;
		PlayerTank.CheckPlayerHealth -= PlayerHealth;
		PlayerTank.PlayPointerAnimation -= PlayPointerAnimation;
		
		EnemyTank.OnEnemyKilled -= OnEnemyKilled;
		EnemyTank.AddDamageTank -= AddDamagedTank;
		EnemyTank.OnEnemyReachedCheckPoint -= OnEnemyReachedCheckPoint;
		
		CheckPointTrigger.InitialiseNextCheckPoint -= InitialiseNextCheckPoint;
		InGameStoreScreen.OnBackToGame -= SetLables;
		LevelFailScreen.OnDocBtnClicked -= OnDoctorButtonClick;

		PauseScreen.OnContinueClick -= ActivateAllButtons;
		AddHandler.OnVideoCompletion -= OnDoctorButtonClick;
	}
	/// <summary>
	/// Gameloading.
	/// </summary>
	/// <param name="isLoading">If set to <c>true</c> is loading.</param>
	private void GameLoading (bool isLoading)
	{
		mainCameraGameObj.SetActive (!isLoading);
		uiCameraGameObj.SetActive (!isLoading);
		loadingGameObj.SetActive (isLoading);
	}

	protected void AddLoadingBackgroundMusic ()
	{
		loadingGameObj.AddComponent<AudioListener> ();
		AudioSource audioSource = loadingGameObj.AddComponent<AudioSource> ();
		audioSource.clip = Resources.Load ("Sounds/BGMusic/BgMusic") as AudioClip;
		audioSource.volume = 0.1f * data.Music;
		audioSource.loop = true;
		audioSource.ignoreListenerVolume = true;
		audioSource.Play ();
	}
	/// <summary>
	/// activate or deactive tank ui and gameobjects
	/// </summary>
	private void Update ()
	{
		// Gameplay starts on the first tap after loading: enemies and the target are set up only
		// here, not in Awake.
		if (Input.GetMouseButtonDown (0) && !isGameStarted) {
			isGameStarted = true;
			GameLoading (false);
			InitializeTarget ();
			InitialiseEnemy ();
			AudioListener.volume = data.Music;
			SetButtonState (airStrikeButton, UIButtonColor.State.Disabled, 0.1f);
		}
		
		if (airPlaneTrans != null && airPlaneTrans.gameObject.activeSelf) {
			airPlaneTrans.Translate (Vector3.right * Time.deltaTime * Game.AIRPLANE_SPEED);
		}

		// Keeps AudioListener pause in step with timeScale, so every pause screen that sets
		// timeScale to 0 also silences sound.
		if (Time.timeScale == 0) {
			if (AudioListener.pause == false) {
				AudioListener.pause = true;
			}
		} else if (AudioListener.pause == true) {
			AudioListener.pause = false;
		}

		// Zoom and timer stop while loading, paused or over, so the countdown doesn't run behind a
		// pause or store screen.
		if (!isGameStarted || Time.timeScale <= 0 || Game.isGameOver) {
			return;
		}
		
		UpdatePointerZoom ();
		
		if (isTimerEnable) {
			UpdateGameTimer ();
		}
	}

	/// <summary>
	/// /Initializes the level.
	/// </summary>
	void InitializeLevel ()
	{
		tankLevelScript = TankLevelJsonParser.getInstance ().getTankLevel ();
		tankCheckPointArray = tankLevelScript.getTankCheckPoints ();
		checkPointNo = 0;
		
		data = CurrentData.GetInstance ().CurrentDataObj;
		leaderBoardData = CurrentData.GetInstance ().GetCurrentLeaderboardData ();

		target = tankLevelScript.getTarget ();
		// A challenge map played earlier set this; the fail and pause screens read it.
		Game.isChallengeMap = false;
	}

	/// <summary>
	/// Initializes the target type like TIME, NO_AIRSTRIKE, NO_MEDICALKIT, NO_SHIELD.
	/// </summary>
	void InitializeTarget ()
	{
		Target target = tankLevelScript.getTarget ();
		if (target == null) {
			return;
		}

		// TIME and any unknown type share the default branch, which casts to TankTimerTarget;
		// other target types must not reach it.
		switch (target.GetTargetType ()) {
		case TypeOfTarget.TIME:
		default:
			timerGameObj.SetActive (true);
			gameTime = ((TankTimerTarget)target).GetTargetTime ();
			isTimerEnable = true;
			break;
		case TypeOfTarget.NO_AIRSTRIKE:
			SetButtonState (airStrikeButton, UIButtonColor.State.Disabled, 0.1f);
			break;
		case TypeOfTarget.NO_MEDICALKIT:
			SetButtonState (medicalButton, UIButtonColor.State.Disabled, 0.1f);
			break;
		case TypeOfTarget.NO_SHIELD:
			SetButtonState (shieldButton, UIButtonColor.State.Disabled, 0.1f);
			break;
		}
	}
	/// <summary>
	/// Initializes the player at checkpoint position.
	/// </summary>
	private void InitialisePlayer ()
	{
		Vector3 initialPlayerPosition = tankCheckPointArray [checkPointNo].getPlayer ().getFinalPosition ();
		currentPlayerTank = Instantiate (playerTankPrefab) as PlayerTank;
		// intializes position and angle.
		currentPlayerTank.transform.position = initialPlayerPosition;
		currentPlayerTank.transform.eulerAngles = new Vector3 (0, tankCheckPointArray [checkPointNo].getPlayer ().getInitialAngle (), 0);
		currentPlayerTank.Initialise (initialPlayerPosition);
	}

	/// <summary>
	/// assign component and target of <see cref="UnityEngine.Camera"/>
	/// </summary>
	private void InitialiseCamera ()
	{
		tankCamera = Camera.main.GetComponent<TankCamera> ();

		tankCamera.target = currentPlayerTank.transform;
		tankCamera.Initialise ();
	}
	
	private void InitialiseUI ()
	{
		UIEventListener.Get (fireButton.gameObject).onPress = OnButtonPress;
		UIEventListener.Get (takePoseButton.gameObject).onPress = OnButtonPress;
		UIEventListener.Get (shieldButton.gameObject).onPress = OnButtonPress;
		
		UIEventListener.Get (fireButton.gameObject).onClick = OnFireButtonClick;
		UIEventListener.Get (takePoseButton.gameObject).onClick = OnTakePoseButtonClick;
		UIEventListener.Get (shieldButton.gameObject).onClick = OnShieldButtonClick;
		UIEventListener.Get (pauseButton.gameObject).onClick = OnPauseButtonClick;
		UIEventListener.Get (airStrikeButton.gameObject).onClick = OnAirStrikeButtonClick;
		UIEventListener.Get (medicalButton.gameObject).onClick = OnMedicalButtonClick;
		UIEventListener.Get (topRightCornerButton.gameObject).onClick = OnTopRightCornerButtonClick;
		
		pointerZoomOut = pointerTexture.width;
		// Zoomed pointer is one and a half times the base width: 100 gives 150.
		pointerZoomIn = pointerZoomOut + pointerTexture.width / 2;
		pointerSize = pointerZoomAmount = pointerZoomOut;
		
		airStrikeLabel.text = data.AirStricks.ToString ();
		medicalLabel.text = data.MedicalKit.ToString ();
		shieldLabel.text = data.Shields.ToString ();
		
		playerInitialHealthWidth = playerHealthSprite.width;
		ReSetPlayerHealth ();
	}

	/// <summary>
	/// Initialises the player's team mate tanks.
	/// </summary>
	private void InitialisePlayerTeamMate ()
	{
		for (int i = 0; i < tankCheckPointArray [checkPointNo].getTeamMates ().Length; i++) {
			Vector3 initialPlayerPosition = tankCheckPointArray [checkPointNo].getTeamMates () [i].getFinalPosition ();
			TeamMateTank teamMateInstance = Instantiate (teamMateTankPrefab) as TeamMateTank;
			teamMateInstance.transform.position = initialPlayerPosition;
			teamMateInstance.transform.eulerAngles = new Vector3 (0, tankCheckPointArray [checkPointNo].getTeamMates () [i].getInitialAngle (), 0);
			teamMateInstance.Initialise (initialPlayerPosition);
			
			teamMateTankList.Add (teamMateInstance);
			teamMateInstance.tankCube.transform.name = "TankCube_" + (i + 1);
			enemyTargetList.Add (teamMateInstance.tankCube.transform);
		}
		ActivateTeamMate (false);
	}

	/// <summary>
	/// Activates the team mate.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void ActivateTeamMate (bool isActive)
	{
		for (int i = 0; i < teamMateTankList.Count; i++) {
			// When reactivated after a checkpoint, team mates are placed back at the previous
			// checkpoint's final positions, their cubes reparented, so they can drive on to the
			// new checkpoint.
			if (isActive && checkPointNo > 0) {
				teamMateTankList [i].StopTank ();
				teamMateTankList [i].transform.position = tankCheckPointArray [checkPointNo - 1].getTeamMates () [i].getFinalPosition ();
				teamMateTankList [i].transform.eulerAngles = new Vector3 (0, tankCheckPointArray [checkPointNo - 1].getTeamMates () [i].getInitialAngle (), 0);
				teamMateTankList [i].tankCube.transform.parent = teamMateTankList [i].transform;
				teamMateTankList [i].tankCube.transform.localPosition = Vector3.zero;
			} else {
				// While inactive, the cube is detached so it stays in the scene as an enemy aim
				// target even though its tank is hidden.
				teamMateTankList [i].tankCube.transform.parent = null;
			}
			// Health is taken from the current checkpoint, so the team mate array must have the
			// same length at every checkpoint.
			teamMateTankList [i].tank.Health = tankCheckPointArray [checkPointNo].getTeamMates () [i].getHealth ();
			
			teamMateTankList [i].gameObject.SetActive (isActive);
		}
	}

	/// <summary>
	/// intializes the level wise Enemy.
	/// </summary>
	private void InitialiseEnemy ()
	{
		noOfEnemies = tankCheckPointArray [checkPointNo].getEnemies ().Length;
		
		for (int i = 0; i < noOfEnemies; i++) {
			EnemyTank enemyInstance = Instantiate (enemyTankPrefab) as EnemyTank;
			enemyInstance.transform.position = tankCheckPointArray [checkPointNo].getEnemies () [i].getInitialPosition ();
			enemyInstance.transform.eulerAngles = new Vector3 (0, tankCheckPointArray [checkPointNo].getEnemies () [i].getInitialAngle (), 0);
			enemyInstance.targetId = tankCheckPointArray [checkPointNo].getEnemies () [i].getTargetId ();
			enemyInstance.tank.Health = tankCheckPointArray [checkPointNo].getEnemies () [i].getHealth ();
			enemyInstance.tankName = tankCheckPointArray [checkPointNo].getEnemies () [i].getTankName ();
			
			enemyInstance.Initialise (tankCheckPointArray [checkPointNo].getEnemies () [i].getFinalPosition ());
			
			// targetId 1 makes the enemy aim at the player and adds 35 to the player's mass per
			// such enemy; mass goes back to 5 in InitiateNewCheckPoint.
			if (enemyInstance.targetId == 1) {
				currentPlayerTank.rigidbody.mass = currentPlayerTank.rigidbody.mass + Game.PLAYER_TANK_NEW_MASS;
				enemyInstance.aimTarget = currentPlayerTank.transform;
			} else {
				// Other enemies aim at a team mate's cube by the enemy's own index, so a
				// checkpoint must not have more of these enemies than team mate cubes exist.
				enemyInstance.aimTarget = enemyTargetList [i];
			}
			enemyList.Add (enemyInstance);
		}
	}

	/// <summary>
	/// Initialises the air plane.
	/// </summary>
	private void InitialiseAirPlane ()
	{
		airPlaneTrans = Instantiate (airPlanePrefab) as Transform;
		airPlaneTrans.gameObject.SetActive (false);
	}

	/// <summary>
	/// Initialises the air strike effect.
	/// </summary>
	protected override void InitialiseAirStrikeEffect ()
	{
		airStrikeEffectList.Clear ();
		for (int i = 0; i < tankCheckPointArray [checkPointNo].getAirstrike ().GetPosition ().Length; i++) {
			InstantiateAirStrikeEffect (airStrikeGroundPrefab, tankCheckPointArray [checkPointNo].getAirstrike ().GetPosition () [i]);
		}
	}

	/// <summary>
	/// Sets the bomb ground position.
	/// </summary>
	protected override void SetBombGroundPosition ()
	{
		int bombCount = tankCheckPointArray [checkPointNo].getEffects ().getGroundBombMinPos ().Length;
		Vector3[] groundBombMinPos = new Vector3[bombCount];
		Vector3[] groundBombMaxPos = new Vector3[bombCount];
		for (int i = 0; i < bombCount; i++) {
			groundBombMinPos [i] = tankCheckPointArray [checkPointNo].getEffects ().getGroundBombMinPos () [i];
			groundBombMaxPos [i] = tankCheckPointArray [checkPointNo].getEffects ().getGroundBombMaxPos () [i];
			Effects bombPos = new Effects();
			bombPos.minPos = groundBombMinPos [i];
			bombPos.maxPos = groundBombMaxPos [i];
			bombGroundEffectList.Add(bombPos);
		}
	}

	/// <summary>
	/// Initialises the next check point.
	/// </summary>
	private void InitialiseNextCheckPoint ()
	{
		if (!isEnemyInstantiated) {
			isEnemyInstantiated = true;
			InitialiseEnemy ();
		}
	}

	/// <summary>
	/// call when player tank kill the enemy and calculates the 
	/// number of enemies to call new checkpoint.
	/// </summary>
	void OnEnemyKilled ()
	{
		// noOfEnemies counts enemies still alive at this checkpoint, while enemyCount counts those
		// that reached their checkpoint; the air strike opens once every living enemy has arrived.
		noOfEnemies--;
		
		if (noOfEnemies <= 0) {
			enemyCount = 0;
			// Delayed so the last kill can play out before enemies are destroyed and the next
			// checkpoint is set up; enemyCount is reset here for the next set of enemies.
			Invoke ("InitiateNewCheckPoint", 2f);
		} else if (enemyCount >= noOfEnemies && !isAirStrikeEnabled) {
			EnableAirStrikeButton ();
		}

		data.TankDestroyed++;
		leaderBoardData.DestroyedTanks++;
		
		PostAchivements.PostDestroyedTankData ();
	}
	/// <summary>
	/// counts number of enemies that had been reached.
	/// </summary>
	private void OnEnemyReachedCheckPoint ()
	{
		enemyCount++;
		// Uses equality, so if kills have already lowered noOfEnemies below enemyCount this never
		// fires; OnEnemyKilled covers that case with its >= check.
		if (enemyCount == noOfEnemies) {
			EnableAirStrikeButton ();
		}
	}

	/// <summary>
	/// enables airstrike button..
	/// </summary>
	private void EnableAirStrikeButton ()
	{
		isAirStrikeEnabled = true;
		
		if (target != null && target.GetTargetType () == TypeOfTarget.NO_AIRSTRIKE) {
			SetButtonState (airStrikeButton, UIButtonColor.State.Disabled, 0.1f);
		} else {
			SetButtonState (airStrikeButton, UIButtonColor.State.Normal, 0.5f);
		}
	}

	/// <summary>
	/// adds the damaged tank in list.
	/// </summary>
	/// <param name="damageTankTrans">Damage tank trans.</param>
	private void AddDamagedTank (Transform damageTankTrans)
	{
		damageTankList.Add (damageTankTrans);
	}
	/// <summary>
	/// Initiates the new check point, or finishes the game after the last one.
	/// </summary>
	private void InitiateNewCheckPoint ()
	{
		if (Game.isGameOver) {
			return;
		}
		
		checkPointNo++;
		
		StopButtonState ();

		for (int i = 0; i < enemyList.Count; i++) {
			enemyList [i].DestroyTank ();
		}
		enemyList.Clear ();
		
		// Past the last checkpoint the level is won; otherwise the checkpoint's effects, player,
		// camera and team mates are reset for the next round.
		if (checkPointNo > tankCheckPointArray.Length - 1) {
			pauseButton.gameObject.SetActive (false);
			objectiveCalculater.OnGameCompletionCalculateData (tankLevelScript, tankLevelScript.getMainLevelNo (), tankLevelScript.getLevelNo ());
			GameFinished (true, true, 4.0f);
		}

		else {
			isEnemyInstantiated = false;
			isAirStrikeEnabled = false;

			// Cleared first because SetBombGroundPosition only appends, and would otherwise keep
			// the last checkpoint's bomb ranges.
			bombGroundEffectList.Clear ();
			InitialiseAirStrikeEffect ();
			SetBombGroundPosition ();
			currentPlayerTank.rigidbody.mass = Game.PLAYER_TANK_MASS;
			currentPlayerTank.SetTankCheckPoint (tankCheckPointArray [checkPointNo].getPlayer ().getFinalPosition ());
			isCameraZoom = false;
			tankCamera.SetCameraOffset (isCameraZoom);
			SetPointerZoom (isCameraZoom);

			for (int i = 0; i < damageTankList.Count; i++) {
				// Wrecks are removed after three seconds rather than at once, so they stay visible
				// as the player moves on.
				Destroy (damageTankList [i].gameObject, 3f);
			}
			damageTankList.Clear ();
			EnableUI (true, false);
			
			tankCamera.isTankMoving = true;
			ActivateTeamMate (true);
			SetTeamMateTankCheckPointPosition ();
		}
	}
	/// <summary>
	/// Deactivates team mates and shows the checkpoint UI when the player reaches a check point.
	/// </summary>
	private void OnPlayerReachedCheckPoint ()
	{
		ActivateTeamMate (false);
		
		tankCamera.isTankMoving = false;
		
		EnableUI (true, true);
	}
	/// <summary>
	/// Sets the team mate tank check point position.
	/// </summary>
	private void SetTeamMateTankCheckPointPosition ()
	{
		for (int i = 0; i < teamMateTankList.Count; i++) {
			teamMateTankList [i].SetTankCheckPoint (tankCheckPointArray [checkPointNo].getTeamMates () [i].getFinalPosition ());
		}
	}

	/// <summary>
	/// Called on Button hold.
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	/// <param name="isPress">If set to <c>true</c> is press.</param>
	private void OnButtonPress (GameObject gameObj, bool isPress)
	{
		Game.isButton = isPress;
	}
	
	/// <summary>
	/// Called on Button Click.
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void OnFireButtonClick (GameObject gameObj)
	{
		currentPlayerTank.InvokeShootOnce ();
	}
	
	private void OnTakePoseButtonClick (GameObject gameObj)
	{
		isCameraZoom = !isCameraZoom;
		tankCamera.SetCameraOffset (isCameraZoom);
		SetPointerZoom (isCameraZoom);
	}


	/// <summary>
	/// /Sets the shied/ button enable and disable .
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void OnShieldButtonClick (GameObject gameObj)
	{
		if (data.Shields > 0) {
			currentPlayerTank.AcivateShield (Game.TANK_SHIELD_TIME);
			SetButtonState (shieldButton, UIButtonColor.State.Disabled, 0.1f);
			// Disabled now and set back to Normal after 30, matching the 30 passed to
			// AcivateShield.
			SetButtonState (shieldButton, UIButtonColor.State.Normal, Game.TANK_SHIELD_TIME);
			data.Shields--;
			leaderBoardData.UsedShields++;
			shieldLabel.text = data.Shields.ToString ();
			
			SaveData ();
		} else {
			shieldScreenGameObj.SetActive (true);
			// With no stock left, the store screen opens and the game pauses; SetLables reloads
			// the counts when it closes.
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// sets air strike buutton interaction is air strike > 0.
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void OnAirStrikeButtonClick (GameObject gameObj)
	{
		if (data.AirStricks > 0) {
			EnableAirPlane ();
			// The strike effect lands after the checkpoint's configured delay, once the plane has
			// flown over.
			Invoke ("EnableAirStrikeEffect", tankCheckPointArray [checkPointNo].getAirstrike ().GetTime ());
			SetButtonState (airStrikeButton, UIButtonColor.State.Disabled, 0.1f);
			
			data.AirStricks--;
			airStrikeLabel.text = data.AirStricks.ToString ();
			
			SaveData ();
		} else {
			airStrikeScreenGameObj.SetActive (true);
			Time.timeScale = 0;
		}
		isTopRightButtonClicked = true;
		TopRightSprite (isTopRightButtonClicked);
		}

	/// <summary>
	/// ses interactopn wiith medicalButton .
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void OnMedicalButtonClick (GameObject gameObj)
	{
		if (data.MedicalKit > 0) {
			ReSetPlayerHealth ();
			data.MedicalKit--;
			leaderBoardData.UsedMiedicalKit++;
			medicalLabel.text = data.MedicalKit.ToString ();
			
			SaveData ();
		} else {
			medicalScreenGameObj.SetActive (true);
			Time.timeScale = 0;
		}
		isTopRightButtonClicked = true;
		TopRightSprite (isTopRightButtonClicked);
		}

	/// <summary>
	/// when pause button click .
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void OnPauseButtonClick (GameObject gameObj)
	{
		// Ignored while any screen already holds timeScale at zero, so the pause screen never
		// opens over another.
		if (Time.timeScale == 0) {
			return;
		}
		EnableUI (true, false);
		Time.timeScale = 0;
		pauseScreenScript.SetObjectiveLable (tankLevelScript);
		pauseScreenGameObj.SetActive (true);
	}

	/// <summary>
	/// on Right conser Button press.
	/// </summary>
	/// <param name="gameObj">Game object.</param>
	private void OnTopRightCornerButtonClick (GameObject gameObj)
	{
		isTopRightButtonClicked = !isTopRightButtonClicked;
		TopRightSprite (isTopRightButtonClicked);
	}

	/// <summary>
	/// flip the sprite from vertical to horizontal and  vice versa .
	/// </summary>
	/// <param name="isLeftDirection">If set to <c>true</c> is left direction.</param>
	private void TopRightSprite (bool isLeftDirection)
	{
		if (isLeftDirection) {
			topRightCornerSprite.flip = UIBasicSprite.Flip.Vertically;
		} else {
			topRightCornerSprite.flip = UIBasicSprite.Flip.Horizontally;
		}
	}


	/// <summary>
	/// Call on doc button click to add time and repawn player,
	/// also deactive additional Gui- screens .
	/// </summary>
	private void OnDoctorButtonClick ()
	{
		int deadTankCount = 0;
		Game.isGameOver = false;
		EnableUI (false, true);
		mainCameraGameObj.SetActive (true);
		// On revive, live enemies go back to their target state; if all enemies are dead the next
		// checkpoint starts after a second.
		for (int i = 0; i < enemyList.Count; i++) {
			if (enemyList [i].tank.Health > 0) {
				enemyList [i].TankReachedTarget (true);
				enemyList [i].TankCollider (true);
				
			} else if (enemyList [i].tank.Health <= 0) {
				deadTankCount++;
				if (deadTankCount == enemyList.Count) {
					Invoke ("InitiateNewCheckPoint", 1);
				}
			}
		}
		// Revive after the timer ran out restarts the previous checkpoint with 120 seconds,
		// because DestroyEverything cleared all tanks; checkPointNo is clamped at zero.
		if (target != null && target.GetTargetType () == TypeOfTarget.TIME && gameTime <= 0) {
			isTimerEnable = true;
			gameTime = 120f;
			checkPointNo--;
			if (checkPointNo < 0) {
				checkPointNo = 0;
			}
			InitialisePlayer ();
			InitialiseCamera ();
			InitialisePlayerTeamMate ();
			InitialiseAirStrikeEffect ();
			isCameraZoom = false;
			tankCamera.SetCameraOffset (isCameraZoom);
			SetPointerZoom (isCameraZoom);
			InitialiseEnemy ();
			deadTankCount = 0;
			SetButtonState(airStrikeButton,UIButtonColor.State.Disabled,0.1f);
			SetButtonState(shieldButton,UIButtonColor.State.Normal,0.1f);
		}
		// Subscribers are assumed; the event has no null check, so calling it with no listener
		// throws.
		MuteAudio (false);
		Time.timeScale = 1;
		Game.isButton = false;
		if (currentPlayerTank.isTankMoving) {
			EnableUI (true, false);
		}
		
		if (levelfailScreenGameObj.activeSelf) {
			levelfailScreenGameObj.SetActive (false);
		}
		
		ReSetPlayerHealth ();
	}

	/// <summary>
	/// /Sets numbers of aisr strike , shiel and medical kit .
	/// </summary>
	void SetLables ()
	{
		data = CurrentData.GetInstance ().CurrentDataObj;
		airStrikeLabel.text = "" + data.AirStricks;
		medicalLabel.text = "" + data.MedicalKit;
		shieldLabel.text = "" + data.Shields;
	}

	/// <summary>
	/// /Enables the air plane and play voice. after some time deactivate.
	/// </summary>
	private void EnableAirPlane ()
	{
		// The plane starts 40 units up, just behind the player, and Update moves it along its
		// right axis at 50 units per second.
		airPlaneTrans.position = new Vector3 (currentPlayerTank.transform.position.x, 40, currentPlayerTank.transform.position.z - 2);
		airPlaneTrans.eulerAngles = new Vector3 (0, tankCheckPointArray [checkPointNo].getAirstrike ().GetAngle (), 0);
		airPlaneTrans.gameObject.SetActive (true);
		AudioSource voiceAirPlane = airPlaneTrans.GetComponent<AudioSource> ();
		voiceAirPlane.Stop ();
		voiceAirPlane.Play ();
		// Cancelling first restarts the ten second timer, so a second strike doesn't hide the
		// plane early.
		CancelInvoke ("DeActivatePlane");
		Invoke ("DeActivatePlane", 10f);
	}

	/// <summary>
	/// calls when the timer runs out: airstrike hits the player tank and then all tanks are destroyed.
	/// </summary>
	private void EnablePlayerAirStrikeEffect ()
	{
		currentPlayerTank.airStrikeEffect.SetActive (true);
		currentPlayerTank.StopTank ();
		currentPlayerTank.DieWithAirStrike ();
		currentPlayerTank.enabled = false;
		Invoke ("DestroyEverything", 2.5f);
	}

	/// <summary>
	/// destroy tank in list.
	/// </summary>
	void DestroyEverything ()
	{
		currentPlayerTank.DestroyTank ();
		for (int i = 0; i < enemyList.Count; i++) {
			if (enemyList [i] != null) {
				enemyList [i].DestroyTank ();
			}
		}
		for (int i = 0; i < teamMateTankList.Count; i++) {
			if (teamMateTankList [i] != null) {
				Destroy (teamMateTankList [i].gameObject);
			}
		}
		for (int i = 0; i < damageTankList.Count; i++) {
			if (damageTankList [i] != null) {
				Destroy (damageTankList [i].gameObject);
			}
		}
		for (int i = 0; i < enemyTargetList.Count; i++) {
			if (enemyTargetList [i] != null) {
				Destroy (enemyTargetList [i].gameObject);
			}
		}
		for (int i = 0; i < airStrikeEffectList.Count; i++) {
			if (airStrikeEffectList [i] != null) {
				Destroy (airStrikeEffectList [i].gameObject);
			}
		}
		enemyList.Clear ();
		teamMateTankList.Clear ();
		damageTankList.Clear ();
		enemyTargetList.Clear ();
		airStrikeEffectList.Clear ();

		}

	/// <summary>
	/// Sets zoom for player pointer.
	/// </summary>
	/// <param name="isZoom">If set to <c>true</c> is zoom.</param>
	private void SetPointerZoom (bool isZoom)
	{
		if (isZoom) {
			pointerZoomAmount = pointerZoomIn;
		} else {
			pointerZoomAmount = pointerZoomOut;
		}
	}
	/// <summary>
	/// Updates the pointer zoom.
	/// </summary>
	private void UpdatePointerZoom ()
	{
		if (pointerTexture) {
			// Eases the pointer toward its target size at a rate scaled by frame time, so zooming
			// looks the same at any frame rate.
			pointerSize = Mathf.Lerp (pointerSize, pointerZoomAmount, Time.deltaTime * pointerZoomSpeed);
			pointerTexture.width = (int)pointerSize;
			pointerTexture.height = (int)pointerSize;
		}
	}

	/// <summary>
	/// Called on Player Hit ,check Player Health is zero.
	/// if yes then game is over else active scren shake and reduce player health.
	/// also call blooding effect depends on health.
	/// </summary>
	/// <param name="isPlayerDead">If set to <c>true</c> is player dead.</param>
	/// <param name="health">Health.</param>
	private void PlayerHealth (bool isPlayerDead, float health)
	{
		cameraShake.enabled = true; 
		if (isPlayerDead) {
			playerHealthSprite.width = 0;
			for (int i = 0; i < enemyList.Count; i++) {
				enemyList [i].TankCollider (false);
			}
			GameFinished (isPlayerDead, false, 2.0f);
		} else {
			playerHealthSprite.width = playerHealthSprite.width - playerHealthGUIReduce;
			bloodEffect.PlayerGotHit ();
			// Danger effect starts at 30 health or less, on a 100 scale set by ReSetPlayerHealth.
			if (health <= 30) {
				bloodEffect.PlayerInDanger ();
			}
		}
	}

	private void ActivateAllButtons ()
	{
		Game.isButton = false;
		tankCamera.buttonFingerID = -1;
		if (!currentPlayerTank.isTankMoving) {
			EnableUI (true, true);
		}
	}

	void CameraShootEffect (float time)
	{
		StartCoroutine (tankCamera.LerpOutCamera (time));
	}
	/// <summary>
	/// Activates or deactivates the checkpoint UI or the death UI.
	/// </summary>
	void EnableUI (bool isCheckPoint, bool isUIActive)
	{
		
		if (isCheckPoint) {
			for (int i = 0; i < nextCheckPointGameObjArray.Length; i++) {
				nextCheckPointGameObjArray [i].SetActive (isUIActive);
			}
		} else {
			for (int i = 0; i < dieGameObjArray.Length; i++) {
				dieGameObjArray [i].SetActive (isUIActive);
			}
		}
	}

	private IEnumerator WaitAndFinishGame (bool isGameFinished, bool isVictory, float screenActiveTime)
	{
		// Set before the wait so Update stops the timer and zoom while the end screen is delayed.
		Game.isGameOver = isGameFinished;
		
		yield return new WaitForSeconds (screenActiveTime);

		EnableUI (false, !isGameFinished);
		if (isVictory) {
			MuteAudio (true);
			VictoryAchieved ();
			DestroyEverything ();
			tankCamera.StopSound ();
		} else {
			levelfailScreenGameObj.SetActive (isGameFinished);
		}
		

	}

	/// <summary>
	/// Called on Tank Run out of life or when the last checkpoint is cleared.
	/// </summary>
	/// <param name="isGameFinished">If set to <c>true</c> is game finished.</param>
	/// <param name="screenActiveTime">Screen active time.</param>
	private void GameFinished (bool isGameFinished, bool isVictory, float screenActiveTime)
	{
		// Stops a second finish from starting once either end screen is up.
		if (victoryScreenGameObj.activeSelf || levelfailScreenGameObj.activeSelf) {
			return;
		}

		StartCoroutine (WaitAndFinishGame (isGameFinished, isVictory, screenActiveTime));
	}

	private void ReSetPlayerHealth ()
	{
		currentPlayerTank.tank.Health = 100;
		playerHealthSprite.width = playerInitialHealthWidth;
		// Each hit takes a tenth of the full bar width, so ten hits empty it whatever the damage
		// was.
		playerHealthGUIReduce = playerInitialHealthWidth / 10;
		bloodEffect.LifeNotInDanger();
		currentPlayerTank.ResetPlayerTank ();
	}

	/// <summary>
	/// Deacivate air plane and disable button after 10 seconds.
	/// </summary>
	void DeActivatePlane ()
	{
		DisableAirPlane (airPlaneTrans, airStrikeButton, 0.1f);
		SetButtonState (airStrikeButton, UIButtonColor.State.Disabled, 0.1f);
	}

	/// <summary>
	/// Updates the game timer.
	/// </summary>
	void UpdateGameTimer ()
	{
		gameTime -= Time.deltaTime;
		if (gameTime < 0) {
			gameTime = 0f;
		}
		int minutes = (int)gameTime / 60;
		int seconds = (int)gameTime % 60;
		// Hundredths of a second for the label: 75.437 seconds gives 7543 % 100 = 43, and minutes
		// 1, seconds 15, shown as "01 : 15 : 43".
		int fraction = (int)(gameTime * 100) % 100;
		timerLabel.text = minutes.ToString ("00") + " : " + seconds.ToString ("00") + " : " + fraction.ToString ("00");
		if (gameTime < 10) {
			if (timerLabel.color.g > 0) {
				// Color takes 0..1 components, so 255 saturates to full red; the green check makes
				// this assignment run once, after which only alpha changes each frame.
				timerLabel.color = new Color (255, 0, 0, 255);
			}
			timerLabel.color = new Color (timerLabel.color.r, timerLabel.color.g, timerLabel.color.b, PingPong (Time.time, 0.2f, 1));
			// gameTime was clamped to zero above, so this fires on the first frame the timer runs
			// out; isTimerEnable is cleared so the plane and the player strike are only triggered
			// once.
			if (gameTime <= 0) {
				EnableAirPlane ();
				timerLabel.color = new Color (timerLabel.color.r, timerLabel.color.g, timerLabel.color.b, 1);
				Invoke ("EnablePlayerAirStrikeEffect", 1f);
				isTimerEnable = false;
			}
		} else if (timerLabel.color.g < 255) {
			timerLabel.color = new Color (255, 255, 255, 255);
		}
	}

	/// <summary>
	/// enable victory screen,
	/// /setScreen deactive und active described value.
	/// </summary>
	void VictoryAchieved ()
	{
		victoryScreenScript.level = tankLevelScript;
		victoryScreenScript.SetScreen ();
		victoryScreenGameObj.SetActive (true);
	}

	/// <summary>
	/// /Pings the pong between max and min to change aure effect..
	/// </summary>
	/// <returns>The pong.</returns>
	/// <param name="time">Time.</param>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>

	private float PingPong (float time, float min, float max)
	{
		// Shifts Mathf.PingPong's 0..(max-min) range up by min, so the result oscillates between
		// min and max; with min 0.2 and max 1 the timer alpha never drops below 0.2.
		return Mathf.PingPong (time, max - min) + min;
	}

	/// <summary>
	/// Saves the current data using PPSerialization.
	/// </summary>

	public void SaveData ()
	{
		// Saves the shared CurrentData object, not the Data field, so the whole current state is
		// written under one key.
		CurrentData data = CurrentData.GetInstance ();
		serialization.Save ("current_data_tag", data);
	}

	/// <summary>
	/// Uploads the data.
	/// </summary>
	/// <param name="data">Data.</param>
	void UploadData (string data)
	{
		string url = "https://websrv.game-backend.example/setdata.php";
		WWWForm form = new WWWForm ();
		form.AddField ("data", data);
		WWW www = new WWW (url, form);
	}


	/// <summary>
	/// upload data with SaveCHanged Json file  if game is going to back ground.
	/// </summary>
	/// <param name="pauseStatus">If set to <c>true</c> pause status.</param>
	void OnApplicationPause (bool pauseStatus)
	{
		// Saves and uploads only when the app goes to the background, not when it returns.
		if (pauseStatus) {
			SaveData ();
			UploadData (SaveChangesInJsonFile.GetInstance ().MakeChangesInJsonFile ());
		}
	}
	private void PlayPointerAnimation ()
	{
		pointerAnimator.Play (pointerAnimationState);
	}
}
