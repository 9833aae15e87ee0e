/*
 * Drives the player's hover bike in a side-scrolling runner. Update reads mouse, keyboard, gamepad
 * and touch to steer along z and to jump. FixedUpdate moves the rigidbody forward by
 * MovingRigScript.bikeSpeed and applies a vertical speed that keeps falling. OnTriggerEnter turns
 * obstacle and ramp hits into lost lives, game over or launches. After the final crash, Update
 * runs a game-over menu with continue, menu and retry, and doContinue revives the run. Lives,
 * score, records and a pool of up to four continues are static and persisted through PlayerPrefs;
 * Start must run first, as it loads them and resets visibility and thresholds.
 */
using UnityEngine;
using System;

public class PlayerScript : MonoBehaviour {
	/// <summary>
	/// Scratch copy of the touch being handled in each touch loop.
	/// </summary>
	private Touch touch;

	public bool mouseControl = true;
	public bool touchControl;
	/// <summary>
	/// Height the bike rests at. Grounded checks compare y to it exactly, which holds because
	/// FixedUpdate limits the downward step so y lands on this value instead of below it.
	/// </summary>
	public float ground;

	/// <summary>
	/// Vertical distance moved per physics step, not an acceleration: jump() and ramps set it
	/// positive and FixedUpdate lowers it by 0.075 every step.
	/// </summary>
	public float gravity;
	
	public Transform hoverBike;

	public bool isSteering;
	/// <summary>
	/// Next z when easing toward steerTarget; FixedUpdate moves it at most 0.8 per step, so z 3
	/// with target 0 gives 2.2.
	/// </summary>
	public float zSmooth;
	public float steerTarget;

	public static float highScore;
	public static float recordDistance;
	public bool isInLava;

	public static float score;
	/// <summary>
	/// Reset to 3 in Start, capped at 7 by extra lives and set to 7 by a continue; at 0 the next
	/// obstacle hit ends the run.
	/// </summary>
	public static int lives = 3;

	/// <summary>
	/// x position of the next extra life; Start sets 1375 and each award adds 1250.
	/// </summary>
	public float nextExtraLife;
	public GameObject oneUpLine;

	public float nextDistanceScoreBonus = 200f;
	/// <summary>
	/// Continues on hand, from 0 to 4, saved under "continuesLeft" whenever they change.
	/// </summary>
	public static int continuesLeft;
	/// <summary>
	/// When the next continue is refilled; stored as DateTime.ToBinary text under
	/// "nextContinueTime".
	/// </summary>
	public static DateTime nextContinueTime;
	public static TimeSpan nextContinueTimeLeft;
	/// <summary>
	/// Time between continue refills.
	/// </summary>
	public TimeSpan continueDelay = new TimeSpan(6, 0, 0);

	/// <summary>
	/// x position at which collisions and the intact bike visuals come back after a crash or
	/// continue.
	/// </summary>
	public float canCollideAgain;
	public bool canCollide = true;

	public bool isPausing;
	public bool canPause = true;

	public Renderer pauseButton;
	public TextMesh pauseButtonText;

	public Renderer bikeRenderer;
	public Renderer dudeRenderer;
	public Projector bikeProjector;

	public Renderer wreckedBikeRenderer;
	public Renderer wreckedDudeRenderer;
	public Projector wreckedBikeProjector;
	public ParticleSystem wreckedBikeEmitter;
	public Transform explosion;

	public Animation riderPose;
	
	public Renderer scoreDisplay;
	public Renderer finalScoreDisplay;
	public Renderer highScoreDisplay;

	public Renderer howToPlay;
	public Renderer UI1;
	public Renderer UI2;
	public Renderer UI3;
	public Renderer UI4;
	public Renderer UI5;
	public Renderer UI6;
	public Renderer UI7;
	public Renderer dragToSteer;
	public Renderer tapToJump;

	public float dragToSteerFade = 0.5f;
	public float tapToJumpFade = 0.5f;
	public bool dragToSteerIsFading;
	public bool tapToJumpIsFading;

	public Renderer trainingX;

	public Camera gameCamera;

	public bool canCheer = true;
	public bool canCheerScore = true;
	
	public Renderer continueText;

	public Renderer menuText;
	public Renderer retryText;

	public Renderer continueButton;

	public Renderer nextContinueTextRenderer;
	public TextMesh nextContinueTextText;

	public Renderer continueBlock1;
	public Renderer continueBlock2;
	public Renderer continueBlock3;
	public Renderer continueBlock4;

	public Renderer menuButton;
	public Renderer retryButton;

	public Transform gameOverBG;
	public Renderer gameOverBGRenderer;
	public Renderer gameOverText;

	public Renderer fadeFromWhite;
	/// <summary>
	/// Alpha of the white crash flash; crashes set it and FixedUpdate fades it toward 0.
	/// </summary>
	public static float fadeFromWhiteAlpha;

	/// <summary>
	/// Time.time of the final crash, used to delay the game-over menu by two seconds.
	/// </summary>
	public float crashTime;
	public bool hasContinued;
	public bool canContinue;
	public bool canNavigate = true;

	public AudioSource jumpSound;
	public AudioSource rampSound;
	public AudioSource oneUpSound;
	public AudioSource crashSound;
	public AudioSource recordSound;

	public Transform recordLine;

	/// <summary>
	/// z positions from the last six physics steps, newest first; lastZ6 feeds the bike's pitch.
	/// </summary>
	public float lastZ1 = 0f;
	public float lastZ2 = 0f;
	public float lastZ3 = 0f;
	public float lastZ4 = 0f;
	public float lastZ5 = 0f;
	public float lastZ6 = 0f;

	public AudioListener listener;

	public bool gamePadControl;
	public bool keyControl;

	/// <summary>
	/// Game-over menu selection: 0 none, 1 continue, 2 menu, 3 retry.
	/// </summary>
	public int highlightPosition;
	/// <summary>
	/// Index 0 is the normal text color and index 1 the highlight, so at least two entries are
	/// needed.
	/// </summary>
	public Color[] menuColor;
	public AudioSource click;

	public Collider continueCollider;
	public Collider menuCollider;
	public Collider retryCollider;

	public Texture dragToSteer2;
	public Texture dragToSteer3;
	public Texture tapToJump2;
	public Texture tapToJump3;
	public Texture tapToJump4;
	// Use this for initialization
	void Start () {
		// Puts the intact bike back, hides the wrecked one and every game-over element, so the
		// scene starts in riding state.
		bikeRenderer.enabled = true; 
		dudeRenderer.enabled = true; 
		bikeProjector.enabled = true; 

		wreckedBikeRenderer.enabled = false; 
		wreckedDudeRenderer.enabled = false; 
		wreckedBikeProjector.enabled = false; 

		wreckedBikeEmitter.enableEmission = false;

		scoreDisplay.enabled = true;
		finalScoreDisplay.enabled = false;
		highScoreDisplay.enabled = false;

		continueText.enabled = false;

		menuButton.enabled = false;
		retryButton.enabled = false;
		
		menuText.enabled = false;
		retryText.enabled = false;
		
		continueButton.enabled = false;
		
		nextContinueTextRenderer.enabled = false;

		continueBlock1.enabled = false;
		continueBlock2.enabled = false;
		continueBlock3.enabled = false;
		continueBlock4.enabled = false;
		
		menuButton.enabled = false;
		retryButton.enabled = false;
		
		gameOverText.enabled = false;

		// A missing key reads as 0; the record cheers in Update stay silent while the stored value
		// is 0.
		highScore = PlayerPrefs.GetFloat("High Score");
		recordDistance = PlayerPrefs.GetFloat("Record Distance");

		// Reset here even though lives is static, so a value left by an earlier run, such as the
		// -1 set on retry, becomes 3.
		lives = 3;
		nextExtraLife = 1375f;
		nextDistanceScoreBonus = 200f;
		// In training the extra-life marker is not placed and Update never awards lives; the
		// training X shows instead.
		if(MovingRigScript.isTraining == false)
		{
			oneUpLine.transform.position = new Vector3 (nextExtraLife, oneUpLine.transform.position.y, oneUpLine.transform.position.z);
			trainingX.enabled = false;
		}
		else
		{
			trainingX.enabled = true;
		}

		canCollide = true;
		// Seeding every history slot with the current z makes the first pitch 0 instead of a tilt
		// from z 0.
		lastZ1 = transform.position.z;
		lastZ2 = transform.position.z;
		lastZ3 = transform.position.z;
		lastZ4 = transform.position.z;
		lastZ5 = transform.position.z;
		lastZ6 = transform.position.z;
		fadeFromWhite.material.color = new Color(1f, 1f, 1f, 0f);

		// Rider tint from saved RGB; missing keys give 0 for each channel.
		dudeRenderer.material.color = new Color(PlayerPrefs.GetFloat("riderR"), PlayerPrefs.GetFloat("riderG"), PlayerPrefs.GetFloat("riderB"));
		wreckedDudeRenderer.material.color = new Color(PlayerPrefs.GetFloat("riderR"), PlayerPrefs.GetFloat("riderG"), PlayerPrefs.GetFloat("riderB"));

		dragToSteer.enabled = true;
		// The hints start at alpha 0.5, matching the starting values of dragToSteerFade and
		// tapToJumpFade.
		dragToSteer.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, 0.5f);
		tapToJump.enabled = true; 
		tapToJump.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, 0.5f);

		// A stored 7 mutes all audio; any other value, including the default when the key is
		// absent, plays at full volume.
		if(PlayerPrefs.GetInt("sound", 5) == 7)
		{
			AudioListener.volume = 0f;
		}
		else
		{
			AudioListener.volume = 1f;
		}

		gameOverBGRenderer.material.color = new Color(1f, 1f, 1f, 0f);

		Screen.showCursor = false;

		// The first run gets the full four continues; later runs load the saved count.
		if(PlayerPrefs.GetInt("hasPlayedBefore") != 1)
		{
			PlayerPrefs.SetInt("hasPlayedBefore", 1);
			continuesLeft = 4;
			PlayerPrefs.SetInt("continuesLeft", continuesLeft);
		}
		else
		{
			continuesLeft = PlayerPrefs.GetInt("continuesLeft");
		}

		// If the stored text doesn't parse, temp stays 0, giving the earliest DateTime, so
		// Update's refill check passes at once.
		long temp;
		long.TryParse(PlayerPrefs.GetString("nextContinueTime"), out temp);
		nextContinueTime = DateTime.FromBinary(temp);

		continueCollider.enabled = false;
		menuCollider.enabled = false;
		retryCollider.enabled = false;

		// Picks hint textures for touch (1), keyboard and mouse (2) or gamepad (3); Update repeats
		// this each frame.
		if(MenuScript.controlMethod == 1)
		{
			dragToSteer.material.mainTexture = dragToSteer2;
			tapToJump.material.mainTexture = tapToJump2;
		}
		else if(MenuScript.controlMethod == 2)
		{
			dragToSteer.material.mainTexture = dragToSteer3;
			tapToJump.material.mainTexture = tapToJump3;
		}
		else if(MenuScript.controlMethod == 3)
		{
			dragToSteer.material.mainTexture = dragToSteer3;
			tapToJump.material.mainTexture = tapToJump4;
		}
	}

	void Update () {
		// Steering and jumping only run while the rig moves and the game isn't paused.
		if (MovingRigScript.isGoing == true && Time.timeScale > 0f)
		{
			// Any mouse movement clears the gamepad, touch and keyboard flags.
			if(Input.GetAxis("Mouse Y") != 0)
			{
				gamePadControl = false;
				touchControl = false;
				keyControl = false;
			}
			
			if (touchControl == false && mouseControl == true)
			{
				// Mouse Y moves z directly, one axis unit per frame, held within ±5.
				transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z + Input.GetAxis("Mouse Y"), -5f, 5f));
			}

			if(Input.GetAxis("Mouse Y") != 0)
			{
				if(MovingRigScript.isTraining == false && Input.touchCount == 0)
				{
					dragToSteerIsFading = true;
				}
			}

			if (Input.GetButtonDown ("Jump")) {
				// Needs the bike exactly on the ground and a time scale of exactly 1.
				if (transform.position.y == ground && Time.timeScale == 1f) {
					jump();
					if(MovingRigScript.isTraining == false)
					{
						tapToJumpIsFading = true;
					}
				}
			}
			
			if(Input.GetAxis("Vertical 2") != 0)
			{
				keyControl = true;
				gamePadControl = false;
				touchControl = false;
				if(MovingRigScript.isTraining == false)
				{
					dragToSteerIsFading = true;
				}
			}

			// Full deflection sets steerTarget to ±5, and z is taken from zSmooth, so the bike
			// eases there at most 0.8 per physics step instead of snapping.
			if(keyControl == true)
			{
				steerTarget = (Input.GetAxis("Vertical 2")*5);
				if(transform.position.z > 0)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, zSmooth);
				}
				else
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, zSmooth);
				}
			}
			
			if(Input.GetAxis("Vertical") != 0)
			{
				gamePadControl = true;
				touchControl = false;
				keyControl = false;
				if(MovingRigScript.isTraining == false)
				{
					dragToSteerIsFading = true;
				}
			}

			if(gamePadControl == true)
			{
				// The gamepad axis maps straight to z with no easing: full deflection puts the
				// bike at ±5.
				transform.position = new Vector3(transform.position.x, transform.position.y, (Input.GetAxis("Vertical")*5));
			}



			// Cleared every frame and set again only while a touch sits in the left quarter of the
			// screen.
			isSteering = false;
			for(int i = 0; i < Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);
				touchControl = true;
				gamePadControl = false;
				mouseControl = false;
				keyControl = false;
				if (MovingRigScript.isGoing) {
					if (MovingRigScript.isTraining == false) {
						pauseButton.enabled = true;
					}
				}
				if (touch.position.x < Screen.width * 0.25f) {
					isSteering = true;
					if(MovingRigScript.isTraining == false)
					{
						dragToSteerIsFading = true;
					}
				}
				
				if (touch.position.x < Screen.width * 0.25f &&
				    touch.phase == TouchPhase.Moved) {
					// Drag distance over 2.5: a 10-pixel upward drag moves the bike 4 units, held
					// within ±6.5, a wider band than the mouse's ±5.
					transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.Clamp (transform.position.z + touch.deltaPosition.y / 2.5f, -6.5f, 6.5f));
				}
				
				// Bottom-right area jumps, only on the touch's Began phase, so holding a finger
				// there doesn't jump again on landing.
				if (touch.position.x > Screen.width * 0.75f &&
				    touch.position.y < Screen.height * 0.5f) {
					if (touch.phase == TouchPhase.Began) {
						if (transform.position.y == ground) {
							jump();
							if(MovingRigScript.isTraining == false)
							{
								tapToJumpIsFading = true;
							}
						}
					}
				}
				// In training the top-right corner leaves to the menus scene; outside training the
				// same corner is the pause button further down.
				if (touch.position.x > Screen.width * 0.8f &&
				    touch.position.y > Screen.height * 0.8f) {
					if (MovingRigScript.isTraining == true) {
						Application.LoadLevel("menus");
					}
				}
			}
			
			if (MovingRigScript.isGoing == false) {
				pauseButton.enabled = false;
			}
			
			// With no finger steering, z eases toward steerTarget through zSmooth instead of
			// staying where the drag left it.
			if ((Input.touchCount == 0 && touchControl == true) || (isSteering == false && touchControl == true)) {
				if (transform.position.z > 0) {
					transform.position = new Vector3 (transform.position.x, transform.position.y, zSmooth);
				} else {
					transform.position = new Vector3 (transform.position.x, transform.position.y, zSmooth);
				}
			}
		}		
		
		if(transform.position.y == ground)
		{
			// Pitch is ten times the z change over six physics steps: moving 0.6 units in that
			// time tilts the bike 6 degrees.
			hoverBike.eulerAngles = new Vector3((transform.position.z-lastZ6)*10, 0f, 0f);
			riderPose.CrossFade("idle", 0.2f); 
		}
		else
		{
			// In the air the bike holds a fixed 20 degree roll and the rider plays the jump pose.
			hoverBike.eulerAngles = new Vector3(0f, 0f, 20f);
			riderPose.CrossFade("jump", 0.2f); 
		}
		
		// The menu waits two seconds after the final crash and for all fingers to lift, so a touch
		// still held from riding doesn't count as a menu tap.
		if(Input.touchCount == 0 && MovingRigScript.isGoing == false && Time.time >= crashTime + 2f)
		{
			canContinue = true;
		}
		
		// The game-over menu takes Jump, Start and clicks, and the scene it loads keeps the time
		// scale, so no pause press counts while the menu is up.
		bool onGameOverMenu = canContinue;
		if(canContinue == true)
		{
			if(hasContinued == false)
			{
				// The continue prompt only shows when a continue is available.
				if(continuesLeft > 0)
				{
					continueText.enabled = true;
				}

				menuButton.enabled = true;
				retryButton.enabled = true;
				
				continueButton.enabled = true;

				nextContinueTextRenderer.enabled = true;

				continueBlock1.enabled = true;
				continueBlock2.enabled = true;
				continueBlock3.enabled = true;
				continueBlock4.enabled = true;
				
				menuText.enabled = true;
				retryText.enabled = true;

				menuButton.enabled = true;
				retryButton.enabled = true;
				
				gameOverText.enabled = false;

				continueCollider.enabled = true;
				menuCollider.enabled = true;
				retryCollider.enabled = true;

				// From no selection, up picks continue only when continues remain, down or left
				// picks menu, right picks retry; canNavigate allows one step per stick push.
				if(highlightPosition == 0){

					if(Input.GetAxis("Vertical 3") > 0.5f)
					{
						if(canNavigate && (continuesLeft > 0))
						{
							highlightPosition = 1;
							canNavigate = false;
							click.Play();
						}
					}
					if(Input.GetAxis("Vertical 3") < -0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 2;
							canNavigate = false;
							click.Play();
						}
					}
					if(Input.GetAxis("Horizontal 3") < -0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 2;
							canNavigate = false;
							click.Play();
						}
					}
					if(Input.GetAxis("Horizontal 3") > 0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 3;
							canNavigate = false;
							click.Play();
						}
					}
				}

				if(highlightPosition == 1){
					
					if(Input.GetAxis("Vertical 3") < -0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 2;
							canNavigate = false;
							click.Play();
						}
					}
					if(Input.GetAxis("Horizontal 3") < -0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 2;
							canNavigate = false;
							click.Play();
						}
					}
					if(Input.GetAxis("Horizontal 3") > 0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 3;
							canNavigate = false;
							click.Play();
						}
					}
				}

				if(highlightPosition == 2){
					if(Input.GetAxis("Vertical 3") > 0.5f)
					{
						if(canNavigate && (continuesLeft > 0))
						{
							highlightPosition = 1;
							canNavigate = false;
							click.Play();
						}
					}
					if(Input.GetAxis("Horizontal 3") > 0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 3;
							canNavigate = false;
							click.Play();
						}
					}
				}

				if(highlightPosition == 3){
					if(Input.GetAxis("Vertical 3") > 0.5f)
					{
						if(canNavigate)
						{
							if(continuesLeft > 0)
							{
								highlightPosition = 1;
								canNavigate = false;
								click.Play();
							}
						}
					}
					if(Input.GetAxis("Horizontal 3") < -0.5f)
					{
						if(canNavigate)
						{
							highlightPosition = 2;
							canNavigate = false;
							click.Play();
						}
					}
				}

				// The stick must return inside ±0.2 on both axes before another step is allowed.
				if(Input.GetAxis("Horizontal 3") > -0.2f && Input.GetAxis("Horizontal 3") < 0.2f && Input.GetAxis("Vertical 3") > -0.2f && Input.GetAxis("Vertical 3") < 0.2f && canNavigate == false)
				{
					canNavigate = true;
				}

				if(MovingRigScript.isGoing == false)
				{
					// Mouse hover picks the item whose collider object name matches; skipped under
					// touch control so taps rely on the screen zones below.
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					if ( Physics.Raycast ( ray, out hit ) && hit.collider != null && !touchControl)
					{
						if(hit.collider.gameObject.name == "continueText")
						{
							highlightPosition = 1;
						}
						
						if(hit.collider.gameObject.name == "menuRetryText")
						{
							highlightPosition = 2;
						}
						
						if(hit.collider.gameObject.name == "menuRetryText2")
						{
							highlightPosition = 3;
						}
					} 
				}
			}
				
			// Touch zones: bottom third left half goes to menus, bottom third right half retries,
			// the band from 60% to 80% of the height continues.
			for (int i = 0; i < Input.touchCount; i++) {
				touch = Input.GetTouch (i);
				touchControl = true;
				if (touch.position.x < Screen.width / 2) {
					if (touch.position.y < Screen.height / 3) {
						hasContinued = true;
						Application.LoadLevel ("menus");
						continueText.enabled = false;
						menuButton.enabled = false;
						retryButton.enabled = false;
					}
				}
				if (touch.position.x > Screen.width / 2) {
					if (touch.position.y < Screen.height / 3) {
						// Retry clears score and sets lives to -1 before loading level3.
						hasContinued = true;
						MovingRigScript.isGoing = true;
						MovingRigScript.bikeSpeed = 0.5f;
						score = 0;
						scoreDisplay.enabled = false;
						finalScoreDisplay.enabled = false;
						lives = -1;
						Application.LoadLevel ("level3");
						continueText.enabled = false;
						menuButton.enabled = false;
						retryButton.enabled = false;
					}
				}
				
				if (touch.position.y > Screen.height * 0.6f) {
					if (touch.position.y < Screen.height * 0.8f) {
						doContinue();
					}
				}
			}
			
			// Jump, Start or the left mouse button confirm the highlighted item; GetMouseButton is
			// true every frame the button is held, not only on the press.
			if (Input.GetButtonDown ("Jump") || Input.GetButtonDown ("Start") || Input.GetMouseButton (0)) {
				if (highlightPosition == 1) {
					doContinue();
				}
			}
			
			if (Input.GetButtonDown ("Jump") || Input.GetButtonDown ("Start") || Input.GetMouseButton (0)) {
				if (highlightPosition == 2) {
					hasContinued = true;
					Application.LoadLevel ("menus");
					continueText.enabled = false;
					menuButton.enabled = false;
					retryButton.enabled = false;
				}
			}
			
			if (Input.GetButtonDown ("Jump") || Input.GetButtonDown ("Start") || Input.GetMouseButton (0)) {
				if (highlightPosition == 3) {
					hasContinued = true;
					MovingRigScript.isGoing = true;
					MovingRigScript.bikeSpeed = 0.5f;
					score = 0;
					scoreDisplay.enabled = false;
					finalScoreDisplay.enabled = false;
					lives = -1;
					Application.LoadLevel ("level3");
					continueText.enabled = false;
					menuButton.enabled = false;
					retryButton.enabled = false;
				}
			}
		}
		
		
		// Once x reaches canCollideAgain, collisions resume and the intact bike shows again; the
		// smoke keeps emitting while no lives are left.
		if (transform.position.x >= canCollideAgain)
		{
			canCollide = true;
			bikeRenderer.enabled = true; 
			dudeRenderer.enabled = true; 
			bikeProjector.enabled = true; 
			
			wreckedBikeRenderer.enabled = false; 
			wreckedDudeRenderer.enabled = false; 
			wreckedBikeProjector.enabled = false; 
			
			if(lives > 0)
			{
				wreckedBikeEmitter.enableEmission = false;
			}
		}
		
		// Training shows only the how-to-play panel in place of the seven gameplay UI renderers.
		if(MovingRigScript.isTraining == true)
		{
			howToPlay.enabled = true;
			UI1.enabled = false;
			UI2.enabled = false;
			UI3.enabled = false;
			UI4.enabled = false;
			UI5.enabled = false;
			UI6.enabled = false;
			UI7.enabled = false;
		}
		else
		{
			howToPlay.enabled = false;
			UI1.enabled = true;
			UI2.enabled = true;
			UI3.enabled = true;
			UI4.enabled = true;
			UI5.enabled = true;
			UI6.enabled = true;
			UI7.enabled = true;
		}

		// Read every frame, so a changed sound setting takes effect mid-run.
		if(PlayerPrefs.GetInt("sound", 5) == 7)
		{
			AudioListener.volume = 0f;
		}
		else
		{
			AudioListener.volume = 1f;
		}
		
		// Awards at x 1375, 2625, 3875 and on. Lives cap at 7, and score gains 2 only when the new
		// count is 6 or less: 5 to 6 scores, 6 to 7 doesn't. The marker hides at 7 lives.
		if (transform.position.x > nextExtraLife && MovingRigScript.isTraining == false)
		{
			lives = Mathf.Min(lives + 1, 7);
			if(lives <= 6)
			{
				score = score + 2;
			}

			if(lives >= 7)
			{
				oneUpLine.renderer.enabled = false;
			}
			else
			{
				oneUpLine.renderer.enabled = true;
			}

			oneUpSound.Play();
			ScoreDisplayScript.flashGreen = true;
			nextExtraLife = nextExtraLife + 1250f;
			oneUpLine.transform.position = new Vector3 (nextExtraLife, oneUpLine.transform.position.y, oneUpLine.transform.position.z);
		}

		// The threshold steps 25 units forward each time it is passed.
		if (transform.position.x > nextDistanceScoreBonus && MovingRigScript.isTraining == false)
		{
			nextDistanceScoreBonus = nextDistanceScoreBonus + 25f;
		}
		
		// Pause or Start toggles the time scale between 1 and 0; training can't pause but can
		// unpause.
		if ((Input.GetButtonDown ("Pause") || Input.GetButtonDown ("Start")) && !onGameOverMenu)
		{
			if(Time.timeScale == 1f && MovingRigScript.isTraining == false)
			{
				Time.timeScale = 0f;
			}
			else if(Time.timeScale == 0f)
			{
				Time.timeScale = 1f;
			}
		}
		
		// A touch in the top-right 20% corner toggles pause. canPause lets one held touch toggle
		// only once, and continue skips the unpause check for the touch that just paused.
		if (MovingRigScript.isGoing == true)
		{
			isPausing = false;
			for(int i = 0; i < Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);
				touchControl = true;
				if (touch.position.x > Screen.width*0.8f &&
				    touch.position.y > Screen.height*0.8f) {
					isPausing = true;
				}
				if (touch.position.x > Screen.width*0.8f &&
				    touch.position.y > Screen.height*0.8f &&
				    Time.timeScale == 1f &&
				    canPause == true &&
				    MovingRigScript.isTraining == false) {
					Time.timeScale = 0f;
					canPause = false;
					continue;
				}
				if(touch.position.x > Screen.width*0.8f &&
				   touch.position.y > Screen.height*0.8f){
					if(touch.position.y > Screen.height*0.8f &&
					   Time.timeScale == 0f &&
					   canPause == true){
						Time.timeScale = 1f;
						canPause = false;
					}
				}
			}
			// The latch reopens only after every finger leaves the pause corner.
			if(isPausing == false)
			{
				canPause = true;
			}
		}

		// Cheers once per scene load when score passes a saved high score above 0.
		if(score > PlayerPrefs.GetFloat("High Score") && canCheerScore == true && PlayerPrefs.GetFloat("High Score") > 0)
		{
			canCheerScore = false;
			recordSound.Play();
		}
		
		// canCheer clears even when x is 100 or less, so a record line passed that early stays
		// silent for the rest of the run.
		if (transform.position.x >= recordLine.position.x && canCheer == true && MovingRigScript.isTraining == false && PlayerPrefs.GetFloat("Record Distance") > 0)
		{
			canCheer = false;
			if(transform.position.x > 100)
			{
				recordSound.Play();
			}
		}
		
		// Highlighted items use menuColor[1], the rest menuColor[0].
		if(highlightPosition == 1)
		{
			continueText.material.color = new Color(menuColor[1].r, menuColor[1].g, menuColor[1].b, 1f);
		}
		else
		{
			continueText.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, 1f);
		}
		
		if(highlightPosition == 2)
		{
			menuText.material.color = new Color(menuColor[1].r, menuColor[1].g, menuColor[1].b, 1f);
		}
		else
		{
			menuText.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, 1f);
		}
		
		if(highlightPosition == 3)
		{
			retryText.material.color = new Color(menuColor[1].r, menuColor[1].g, menuColor[1].b, 1f);
		}
		else
		{
			retryText.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, 1f);
		}

		// One continue per frame, so missed intervals catch up over several frames: 13 hours past
		// the stored time with 1 continue gives 2, 3, then 4, leaving the next time 18 hours after
		// the stored one.
		if(nextContinueTime <= DateTime.Now && continuesLeft < 4)
		{
			continuesLeft++;
			PlayerPrefs.SetInt("continuesLeft", continuesLeft);
			nextContinueTime = nextContinueTime.Add(continueDelay);
		}
		
		nextContinueTimeLeft = nextContinueTime.Subtract(DateTime.Now);

		// Saves only when the binary text differs, avoiding a write every frame.
		if(PlayerPrefs.GetString("nextContinueTime") != (nextContinueTime.ToBinary().ToString()))
		{
			PlayerPrefs.SetString("nextContinueTime", nextContinueTime.ToBinary().ToString());
		}

		// Later checks overwrite earlier ones in the same frame, so touch wins over keyboard and
		// mouse, which win over gamepad.
		if(Input.GetAxis("Horizontal 3") != 0 || Input.GetAxis("Vertical 3") != 0 || Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") )

		{
			MenuScript.controlMethod = 3;
		}

		if(Input.GetKey("w") || Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || Input.GetKey("up") || Input.GetKey("down") || Input.GetKey("left") || Input.GetKey("right") || Input.GetAxis("Mouse Y") != 0 || Input.GetAxis("Mouse X") != 0 || Input.GetKey("space") || Input.GetKey("enter"))
		{
			MenuScript.controlMethod = 2;
		}

		if(Input.touchCount > 0)
		{
			MenuScript.controlMethod = 1;
		}

		if(MenuScript.controlMethod == 1)
		{
			dragToSteer.material.mainTexture = dragToSteer2;
			tapToJump.material.mainTexture = tapToJump2;
		}
		else if(MenuScript.controlMethod == 2)
		{
			dragToSteer.material.mainTexture = dragToSteer3;
			tapToJump.material.mainTexture = tapToJump3;
		}
		else if(MenuScript.controlMethod == 3)
		{
			dragToSteer.material.mainTexture = dragToSteer3;
			tapToJump.material.mainTexture = tapToJump4;
		}
	}
	
	void FixedUpdate () {
		if(MovingRigScript.isGoing == true)
		{
			// The y step is never below ground - y, so falling lands exactly on ground: y = ground
			// + 0.3 with gravity -0.5 steps down 0.3.
			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + new Vector3(MovingRigScript.bikeSpeed, Mathf.Max(gravity, ground-transform.position.y), 0f));
			// A jump's 0.75 shrinks by 0.075 per step, so the bike rises for 10 steps before
			// falling.
			gravity = gravity - 0.075f;
			// Eases the camera's negative x offset back toward 0 by 4% of the offset per step.
			if(gameCamera.transform.localPosition.x < 0)
			{
				gameCamera.transform.localPosition = gameCamera.transform.localPosition + new Vector3((gameCamera.transform.localPosition.x*-0.04f), 0f, 0f);
			}
		}
		else
		{
			if(gameOverBGRenderer.material.color.a < 1)
			{
				// Fades the game-over backdrop in by 0.004 alpha per step, about 250 steps from
				// clear to opaque.
				gameOverBGRenderer.material.color = gameOverBGRenderer.material.color + new Color(0f, 0f, 0f, 0.004f);
			}
			if(gameCamera.transform.localPosition.x > -11.5f)
			{
				// Slides the camera toward x -11.5 by 2% of the remaining distance per step.
				gameCamera.transform.localPosition = gameCamera.transform.localPosition - new Vector3(((gameCamera.transform.localPosition.x+11.5f)*0.02f), 0f, 0f);
			}
		
			// Off lava, the wreck drops 0.8 per step and snaps onto ground; in lava this is
			// skipped so the bike keeps sinking.
			if(isInLava == false)
			{
				if(transform.position.y > ground)
				{
					transform.position = transform.position + new Vector3(0f , -0.8f , 0f);
				}
				if(transform.position.y < ground)
				{
					transform.position = new Vector3(transform.position.x, ground, transform.position.z);
				}
			}
		}

		// Moves zSmooth from the current z toward steerTarget by at most 0.8, without passing it.
		if(transform.position.z > steerTarget)
		{
			zSmooth = Mathf.Max(transform.position.z - 0.8f, steerTarget);
		}
		else
		{
			zSmooth = Mathf.Min(transform.position.z + 0.8f, steerTarget);
		}
		
		if(isInLava == true)
		{
			// A lava wreck sinks 0.01 per step with no floor.
			transform.position = transform.position - new Vector3(0f, 0.01f, 0f);
		}
		
		// Shifts the z history one slot per step, oldest first, so lastZ6 is six steps behind.
		lastZ6 = lastZ5;
		lastZ5 = lastZ4;
		lastZ4 = lastZ3;
		lastZ3 = lastZ2;
		lastZ2 = lastZ1;
		lastZ1 = transform.position.z;
		
		// Fades 0.04 per step: the 0.8 flash of a final crash clears in 20 steps, the 0.4 of a
		// normal crash in 10.
		fadeFromWhiteAlpha = Mathf.Max(fadeFromWhiteAlpha-0.04f, 0f);
		fadeFromWhite.material.color = new Color(1f, 1f, 1f, fadeFromWhiteAlpha);

		// Hints fade by 0.01 per step from 0.5, reaching clear after 50 steps.
		if (dragToSteerIsFading == true)
		{
			dragToSteerFade = dragToSteerFade - 0.01f;
			dragToSteer.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, dragToSteerFade);
		}
		if(tapToJumpIsFading == true)
		{
			tapToJumpFade = tapToJumpFade - 0.01f;
			tapToJump.material.color = new Color(menuColor[0].r, menuColor[0].g, menuColor[0].b, tapToJumpFade);
		}
	}
	
	/// <summary>
	/// Sets an upward speed of 0.75 per step and plays the jump sound; callers check that the bike
	/// is grounded.
	/// </summary>
	void jump() {
		gravity = 0.75f;
		jumpSound.Play();
	}
	
	/// <summary>
	/// Revives the run if a continue remains: 7 lives, collisions off for the next 100 units of x,
	/// the bike lifted to y 3.5, and every game-over element and collider hidden. Speed is averaged
	/// with 0.5, so 1.1 becomes 0.8.
	/// </summary>
	void doContinue()
	{
		if (continuesLeft > 0)
		{
			lives = 7;
			MovingRigScript.bikeSpeed = (MovingRigScript.bikeSpeed+0.5f)/2f;
			canCollideAgain = transform.position.x + 100f;
			canCollide = false;
			MovingRigScript.isGoing = true;
			bikeRenderer.enabled = true; 
			dudeRenderer.enabled = true; 
			bikeProjector.enabled = true; 
			
			wreckedBikeRenderer.enabled = false; 
			wreckedDudeRenderer.enabled = false; 
			wreckedBikeProjector.enabled = false; 
			
			wreckedBikeEmitter.enableEmission = false;
			
			finalScoreDisplay.enabled = false;
			highScoreDisplay.enabled = false;

			gameOverText.enabled = false;
			
			pauseButton.enabled = true;
			
			continueText.enabled = false;

			menuButton.enabled = false;
			retryButton.enabled = false;

			continueButton.enabled = false;

			nextContinueTextRenderer.enabled = false;

			continueBlock1.enabled = false;
			continueBlock2.enabled = false;
			continueBlock3.enabled = false;
			continueBlock4.enabled = false;
			
			menuText.enabled = false;
			retryText.enabled = false;

			menuButton.enabled = false;
			retryButton.enabled = false;
			
			canContinue = false;
			
			gameOverBGRenderer.material.color = new Color(1f, 1f, 1f, 0f);
			
			highlightPosition = 0;
			
			isInLava = false;

			continueCollider.enabled = false;
			menuCollider.enabled = false;
			retryCollider.enabled = false;
			transform.position = new Vector3(transform.position.x, 3.5f, transform.position.z);

			// The refill clock only starts when the pool was full; otherwise the running countdown
			// is kept.
			if(continuesLeft == 4)
			{
				nextContinueTime = DateTime.Now;
				nextContinueTime = nextContinueTime.Add(continueDelay);
			}

			continuesLeft--;
			PlayerPrefs.SetInt("continuesLeft", continuesLeft);

			Screen.showCursor = false;
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		// Obstacles are matched by object name. Setting canCollide false here keeps the next check
		// from also firing on the hit that takes lives from 1 to 0, so the run ends on the
		// following hit. Training hits never lower lives here.
		if((other.gameObject.name == "tallWall" || other.gameObject.name == "shortWall" || other.gameObject.name == "floatingWall"  || other.gameObject.name == "lavaPit" || other.gameObject.name == "movingWall" || other.gameObject.name == "door") && canCollide == true && lives > 0)
		{
			canCollide = false;
			if(MovingRigScript.isTraining == false)
			{
				lives--;
			}
			ScoreDisplayScript.flashRed = true;
			// Collisions stay off for the next 12.5 units of x.
			canCollideAgain = transform.position.x + 12.5f;
			Instantiate(explosion, hoverBike.position, Quaternion.identity);
			Instantiate(explosion, hoverBike.position + new Vector3(6, 0f, 0f), Quaternion.identity);
			wreckedBikeEmitter.enableEmission = true;
			fadeFromWhiteAlpha = 0.4f;
			crashSound.Play();
		}
		
		// A hit at 0 lives ends the run: the rig stops, the wrecked bike and final scores show,
		// the cursor returns, and crashTime starts the two-second wait for the menu.
		if((other.gameObject.name == "tallWall" || other.gameObject.name == "shortWall" || other.gameObject.name == "floatingWall" || other.gameObject.name == "lavaPit" || other.gameObject.name == "movingWall" || other.gameObject.name == "door") && canCollide == true && lives == 0)
		{
			MovingRigScript.isGoing = false;
			bikeRenderer.enabled = false; 
			dudeRenderer.enabled = false; 
			bikeProjector.enabled = false; 
			
			wreckedBikeRenderer.enabled = true; 
			wreckedDudeRenderer.enabled = true; 
			wreckedBikeProjector.enabled = true; 
			
			wreckedBikeEmitter.enableEmission = true;
			
			finalScoreDisplay.enabled = true;
			highScoreDisplay.enabled = true;
			
			gameOverText.enabled = true;
			
			pauseButton.enabled = false;

			canCollideAgain = transform.position.x + 12.5f;
			fadeFromWhiteAlpha = 0.8f;
			
			crashTime = Time.time;

			crashSound.Play();

			// Marks a lava death so FixedUpdate sinks the wreck instead of dropping it onto
			// ground.
			if(other.gameObject.name == "lavaPit")
			{
				isInLava = true;
			}
			
			jumpSound.Stop();
			rampSound.Stop();
			Instantiate(explosion, hoverBike.position, Quaternion.identity);
			Screen.showCursor = true;
		}
		
		// Ramps set an upward speed of 1.25, or 1.4 in training. There is no grounded check, so a
		// ramp touched in the air replaces the current vertical speed.
		if(other.gameObject.name == "ramp" || other.gameObject.name == "floatingRamp")
		{
			gravity = 1.25f;
			if(MovingRigScript.isTraining == true)
			{
				gravity = 1.4f;
			}
			rampSound.Play();
		}
	}
}
