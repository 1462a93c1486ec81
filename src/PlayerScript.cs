/*
 * Moves the runner each frame while the game is Playing. It builds a forward move vector from
 * speed and any jetpack boost, applies gravity, moves the CharacterController, eases sideways
 * toward the current lane's x and clamps the height. SwipeControl calls the swipe handlers to
 * change lane, jump or roll. Trigger contacts collect coins and power-ups or end the run. Power
 * flags come from PlayerPowerManager, and tuning values come from GameManager. A player who is
 * blinking after a save ignores obstacles for roughly two seconds.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public static PlayerScript instance;
	private Transform myTransform;
	public GameObject playerFBX;
	public GameObject magnetObject;
    public GameObject jetPackObject;
    public GameObject Shield;
    public GameObject gameOverPopup;
    public float magnetRange = 15f;
    public float magnetPullSpeed = 60f;
    
    internal int currentLane = 1;
    internal float speedBoostDueToJetPack = 1f;
    private Vector3 moveDirection = Vector3.zero;

    public CharacterController controller;
	private float speed;
	public bool isGrounded;
	internal int previousLane;
	internal float baseHeight;
    internal int isJetPackActive;
    internal bool isRolling; 

	public GameObject Body;
	public float yPos;
    internal float gravity;
    private bool blink = false;
    public bool isBlinking = false;
    private float blinkCounter = 0;

	public ParticleSystem Rain;
	internal bool hasJumpedFromGround;
	private bool jumpJustPressed;
	private bool isRaining;

	void Awake()
	{
		instance = this;
		myTransform = transform;
	}

	void Start () {
		magnetObject.SetActive (false);
		jetPackObject.SetActive (false);
		previousLane = currentLane;
		gravity = GameManager.instance.gravity;
		speed = GameManager.instance.playerStartSpeed;

    }

	void StopRaining()
	{
		isRaining = false;
		Rain.Stop ();
	}

	void Update(){
        
        if (Game.gameState != Game.GameState.Playing) {
			return;
		}
		// Speed rises by one, up to 80, on frames where the truncated z is a multiple of 500. For
		// example, at z = 500.7 the remainder is 0.7, which casts to 0, so it fires. It can fire
		// on several frames in a row while z stays in [500, 501).
		if ((int)(gameObject.transform.position.z % 500)==0 && speed<80) {
			speed += 1f;
		}

		isGrounded = controller.isGrounded;
		// baseHeight follows the player only while grounded or flying, so during a jump it holds
		// the take-off height.
		if (controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled) {
			baseHeight = myTransform.position.y;
		}
		// On the frame after a jump this rebuild is skipped. Otherwise the upward velocity set in
		// UpSwiped would be overwritten while the controller still reports being grounded.
		if (controller.isGrounded && jumpJustPressed==false) {
			moveDirection = new Vector3 (0, isJetPackActive * 0.4f*speedBoostDueToJetPack, 1.0f*speedBoostDueToJetPack);
			moveDirection = myTransform.TransformDirection (moveDirection);
			moveDirection *= speed;
		}
		jumpJustPressed = false;

		// With the jetpack on, no gravity is applied, so the vertical speed stays constant until
		// the height clamp stops the climb.
		if (!PlayerPowerManager.instance.isJetpackEnabled) {
			moveDirection.y -= gravity * Time.deltaTime;		
		}

		moveDirection.y = Mathf.Max (-80, moveDirection.y);
		yPos = moveDirection.y;

        // Move the controller
        controller.Move(moveDirection * Time.deltaTime);

		//left and right
		myTransform.position = Vector3.MoveTowards(myTransform.position, new Vector3(GameManager.instance.lanePositions[currentLane], myTransform.position.y, myTransform.position.z), GameManager.instance.playerLeftRightSpeed * Time.deltaTime);
		myTransform.position = new Vector3(myTransform.position.x, Mathf.Clamp(myTransform.position.y, 0, GameManager.instance.jetPackHeight), myTransform.position.z);
		if (hasJumpedFromGround && controller.isGrounded) {
			print ("Has Touched Ground");
			hasJumpedFromGround = false;
			// Gravity differs from the default only after a downward swipe in the air, and
			// DownSwiped has already queued the run animation in that case.
			if (gravity == GameManager.instance.gravity) {
				PlayerAnimationController.instance.PlayRunAnimation ();
			}
			PlayerPowerManager.instance.isJetPackJustTurnedOff = false;
			gravity = GameManager.instance.gravity;
		}
		// Each frame searches every object tagged Coin and pulls those within magnetRange toward
		// the player at magnetPullSpeed.
		if (PlayerPowerManager.instance.isMagnetEnabled) {
			foreach (GameObject coin in GameObject.FindGameObjectsWithTag ("Coin")) {
				if (Vector3.Distance (coin.transform.position, myTransform.position) < magnetRange) {
					coin.transform.position = Vector3.MoveTowards (coin.transform.position, myTransform.position, magnetPullSpeed * Time.deltaTime);
				}
			}
		}

    }

	void OnTriggerEnter(Collider other)
	{
		switch (other.tag) {
		case "Coin":
			// A pooled coin goes back to its pool by being deactivated.
			other.gameObject.SetActive (false);
			// While the coin doubler is active, each coin counts as two for the total, the GUI and
			// the coin mission.
			int coins = PlayerPowerManager.instance.isCoinDoublerActive ? 2 : 1;
			Game.totalCoin += coins;
			GamePlayGUI.instance.AddCoins (coins);
			if (MissionPanel.instance.isCoinsIncluded) {
				MissionPanel.instance.UpdateMissionCoinsCollected (coins);
			}
			break;
		case "Magnet":
			Destroy (other.gameObject);
			PlayerPowerManager.instance.EnableMagnet ();
			break;
		case "Jetpack":
			Destroy (other.gameObject);
			PlayerPowerManager.instance.EnableJetPack ();
			break;
		case "Shield":
			Destroy (other.gameObject);
			PlayerPowerManager.instance.EnableShield ();
			break;
		case "CoinDoubler":
			Destroy (other.gameObject);
			PlayerPowerManager.instance.EnableCoinDoubler ();
			break;
		case "ScoreDoubler":
			Destroy (other.gameObject);
			PlayerPowerManager.instance.Enable2xMultiplier ();
			break;
		case "Obstacle":
			// The shield takes the hit, and a blinking player passes through.
			if (Shield.activeSelf) {
				PlayerPowerManager.instance.DisableSheild ();
			} else if (!isBlinking) {
				GameManager.instance.isDead = true;
				Game.gameState = Game.GameState.GameOver;
				if (GamePlayGUI.instance.score > Game.bestScore) {
					Game.bestScore = GamePlayGUI.instance.score;
					Game.SaveGameSettings ();
				}
				gameOverPopup.SetActive (true);
			}
			break;
		}
	}
    

    internal void UpSwiped()
    {
		// Jumping works only from the ground. jumpJustPressed keeps the next Update from replacing
		// the upward velocity.
		if (controller.isGrounded == false) {
			return;
		}
        SoundFxManager.instance.jumpSound.Play();
        jumpJustPressed = true;
        moveDirection.y = GameManager.instance.jumpHeight;
		PlayerAnimationController.instance.CancelInvoke ("PlayRunAnimation");
		playerFBX.GetComponent<Animation> ().Play ("Jump");
		hasJumpedFromGround = true;
    }

    internal void DownSwiped()
    {
		// Rolling is refused while flying and until the player lands after the jetpack ends.
		if (playerFBX.GetComponent<Animation> ().IsPlaying ("Flying") || PlayerPowerManager.instance.isJetPackJustTurnedOff) {
			return;
		}
        SoundFxManager.instance.jumpSound.Play();

		// In the air, a gravity of 1000 pulls the player down fast; it goes back to
		// GameManager.gravity on landing.
		if (!controller.isGrounded) {
			gravity = 1000;
		}
        isRolling = true;
        playerFBX.GetComponent<Animation>().Play("Roll");
        PlayerAnimationController.instance.CancelInvoke("PlayRunAnimation");
        PlayerAnimationController.instance.Invoke("PlayRunAnimation", 0.4f);
    }


    internal void RightSwiped()
    {
        if (currentLane == 2)
            return;
        SoundFxManager.instance.jumpSound.Play();
        previousLane = currentLane;
        currentLane++;
        if (isGrounded)
        {
            playerFBX.GetComponent<Animation>().Play("StepRight");
            PlayerAnimationController.instance.Invoke("PlayRunAnimation", 0.2f);
        }
    }

    internal void LeftSwiped()
    {
        if (currentLane == 0)
            return;
        SoundFxManager.instance.jumpSound.Play();
        previousLane = currentLane;
        currentLane--;
        if (isGrounded)
        {
            playerFBX.GetComponent<Animation>().Play("StepLeft");
            PlayerAnimationController.instance.Invoke("PlayRunAnimation", 0.2f);
        }
    }

    public void BlinkPlayer()
    {
       InvokeRepeating("Blink",0,0.2f);
       
    }

    /// <summary>
    /// Runs every 0.2 s. Each call toggles Body visibility and adds 0.1 to blinkCounter. After
    /// about ten toggles it shows the body, clears isBlinking and stops repeating.
    /// </summary>
    void Blink() 
    {
        
    if (blinkCounter < 1f)
        {
            isBlinking = true;
            blinkCounter += 0.1f;
            blink = !blink;
            Body.SetActive(blink);
        }
        else
        {
            isBlinking = false;
            blinkCounter = 0;
            Body.SetActive(true);
            CancelInvoke("Blink");
        }
    }

}
