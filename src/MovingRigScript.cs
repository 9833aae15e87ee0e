/*
 * Moves the bike's rigidbody along +x by a fixed step on every physics tick, and in normal play
 * that step slowly grows. Whenever the bike passes triggerX, Update places track section prefabs
 * at spawnX, 50 units further ahead, and moves both markers on by 50. In normal play the section
 * is picked at random from a range that widens with distance. In training, trainingPhase picks a
 * fixed section and also selects the instruction text and colour. That phase changes through touch
 * zones or the Back and Start buttons, and moving past either end loads the "menus" scene.
 */
using UnityEngine;

public class MovingRigScript : MonoBehaviour
{

	/// <summary>
	/// Static, so it keeps its value across scene loads and instances; Start and Update only read
	/// it here.
	/// </summary>
	public static bool isTraining = false;
	private Touch touch;
	/// <summary>
	/// Base section that is placed with almost every spawn; tile01b takes its place alongside the
	/// ramp sections (cases 25 to 32 and training phases 5 and 6).
	/// </summary>
	public Transform tile01;
	public Transform tile01b;
	public Transform tile02;
	public Transform tile03;
	public Transform tile04;
	public Transform tile05;
	public Transform tile06;
	public Transform tile07;
	public Transform tile08;
	public Transform tile09;
	public Transform tile10;
	public Transform tile11;
	public Transform tile12;
	public Transform tile13;
	public Transform tile14;
	public Transform tile15;
	public Transform tile16;
	public Transform tile17;
	public Transform tile18;
	public Transform tile19;
	public Transform tile20;
	public Transform tile21;
	public Transform tile22;
	public Transform tile23;
	public Transform tile24;
	public Transform tile25;
	public Transform tile26;
	public Transform tile27;
	public Transform tile28;
	public Transform tile29;
	public Transform tile30;
	public Transform tile31;
	public Transform tile32;
	public Transform tile33;
	public Transform tile34;
	public Transform tile35;
	public Transform tile36;
	public Transform tile37;
	
	/// <summary>
	/// Refreshed from the transform at the start of every Update.
	/// </summary>
	public static float playerX = 0.0f;
	
	/// <summary>
	/// Distance moved per FixedUpdate, not scaled by time. It grows by 0.0001 per physics step
	/// outside training, so after 1000 steps it is 0.6. Start never resets it, so its value carries
	/// over between scene loads.
	/// </summary>
	static public float bikeSpeed = 0.5f;
	/// <summary>
	/// True in a frame when any finger is inside the central band (30% to 70% of width, 60% to 90%
	/// of height); it is used only to re-arm canTouch.
	/// </summary>
	public bool isTouching = false;
	/// <summary>
	/// The two markers always stay 50 apart, because every spawn branch adds 50 to both.
	/// </summary>
	public int triggerX;
	public int spawnX;

	/// <summary>
	/// Valid values are 1 to 9, and reaching 0 or 10 loads the menus. The colour lookup and the
	/// text split still index with 0 or 10, so trainingTextColor needs entries 0 to 10 and
	/// trainingText needs at least 22 lines.
	/// </summary>
	public int trainingPhase = 1;
	/// <summary>
	/// Debounce flag: one held tap changes the phase only once, until every finger has left the
	/// central band.
	/// </summary>
	public bool canTouch = true;

	public TextAsset trainingText;
	public Renderer trainingTextDisplay;
	public TextMesh trainingTextText;
	public Color[] trainingTextColor;
	public AudioSource trainingTextClick;
	/// <summary>
	/// Appended under the two instruction lines; Start and the input checks in Update swap it to
	/// match the last input used.
	/// </summary>
	public string tutorialControls = "\n\n< BACK     NEXT >";

	/// <summary>
	/// Each group's first spawn uses the group's entry section (tile14, tile26 or tile30) and sets
	/// its flag. Only after that can the group's harder variants appear.
	/// </summary>
	public bool hasJumped = false;
	public bool hasRamped = false;
	public bool hasJumpRamped = false;
	
	static public bool isGoing = true;

	/// <summary>
	/// Cleared on the first touch and never set again, so mouse drift cannot switch the labels back
	/// to the keyboard text.
	/// </summary>
	public bool canMouse = true;

	void Start()
	{
		// The first section is spawned once x passes 50, and it is placed at 100.
		triggerX = 50;


		spawnX = 100;




		// The instruction text is visible only in training mode.
		if (isTraining) {
			trainingTextDisplay.enabled = true;
		} else {
			trainingTextDisplay.enabled = false;
		}


		// Reset on every load, so each run starts by showing the entry section of each group.
		hasJumped = false;
		hasRamped = false;
		hasJumpRamped = false;

		// Any value other than 2 or 3 keeps the touch labels.
		if (MenuScript.controlMethod == 2) {//Keyboard and Mouse
			tutorialControls = "\n\n< ESC     ENTER >";
		}
		if (MenuScript.controlMethod == 3) {//Controller
			tutorialControls = "\n\n< BACK     START >";
		}

	}

	void Update ()
	{

		playerX = transform.position.x;

		if (transform.position.x > triggerX && isTraining == false) {

			// Random.Range with ints excludes the upper bound, which is floor(min(x/50, 37)). At x
			// = 51 the bound is 1, so case 0 is always chosen. At x = 260 the bound is 5, giving
			// cases 0 to 4. The cap of 37 limits picks to cases 0 to 36.
			switch (Random.Range(0, Mathf.FloorToInt(Mathf.Min(transform.position.x / 50, 37)))) {


			// Case 0 places only the base section; every other case places its section plus a base
			// section.
			case 0:
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 1:
				Instantiate(tile02, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 2:
				Instantiate(tile03, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 3:
				Instantiate(tile04, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 4:
				Instantiate(tile05, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 5:
				Instantiate(tile06, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 6:
				Instantiate(tile07, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 7:
				Instantiate(tile08, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 8:
				Instantiate(tile09, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 9:
				Instantiate(tile10, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 10:
				Instantiate(tile11, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 11:
				Instantiate(tile12, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 12:
				Instantiate(tile13, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			// Entry section of the jump group; it unlocks cases 14 to 17.
			case 13:
				Instantiate(tile14, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);

				hasJumped = true;

				break;
			// Cases 14 to 17 fall back to tile14 when no jump section has been placed yet. For
			// example, case 15 on a fresh run spawns tile14, and a later case 15 spawns tile16.
			case 14:

				if (hasJumped) {
					Instantiate(tile15, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile14, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumped = true;

				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 15:

				if (hasJumped) {
					Instantiate(tile16, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile14, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumped = true;

				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 16:

				if (hasJumped) {
					Instantiate(tile17, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile14, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumped = true;

				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 17:

				if (hasJumped) {
					Instantiate(tile18, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile14, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumped = true;

				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 18:
				Instantiate(tile19, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 19:
				Instantiate(tile20, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 20:
				Instantiate(tile21, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 21:
				Instantiate(tile22, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 22:
				Instantiate(tile23, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 23:
				Instantiate(tile24, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 24:
				Instantiate(tile25, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			// Entry section of the ramp group, placed with tile01b instead of tile01; it unlocks
			// cases 26 to 28.
			case 25:
				Instantiate(tile26, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);

				hasRamped = true;

				break;
			case 26:

				if (hasRamped) {
					Instantiate(tile27, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile26, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasRamped = true;

				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 27:

				if (hasRamped) {
					Instantiate(tile28, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile26, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasRamped = true;

				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 28:

				if (hasRamped) {
					Instantiate(tile29, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile26, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasRamped = true;

				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			// Entry section of the jump-ramp group; it unlocks cases 30 to 32.
			case 29:
				Instantiate(tile30, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);

				hasJumpRamped = true;

				break;
			case 30:

				if (hasJumpRamped) {
					Instantiate(tile31, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile30, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumpRamped = true;

				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 31:

				if (hasJumpRamped) {
					Instantiate(tile32, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile30, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumpRamped = true;

				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 32:

				if (hasJumpRamped) {
					Instantiate(tile33, new Vector3(spawnX, 0, 0), Quaternion.identity);
				} else {
					Instantiate(tile30, new Vector3(spawnX, 0, 0), Quaternion.identity);
				}

				hasJumpRamped = true;

				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 33:
				Instantiate(tile34, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 34:
				Instantiate(tile35, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 35:
				Instantiate(tile36, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 36:
				Instantiate(tile37, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;
			case 37:
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
				break;




			}

			// Moving both markers forward makes the next spawn happen after another 50 units of
			// travel.
			triggerX += 50;
			spawnX += 50;


		} else if (transform.position.x > triggerX && isTraining == true) {

			// Each phase keeps spawning its own lesson section every 50 units. Changing the phase
			// only affects sections still to come, not ones already placed. Phases 1, 8 and 9
			// place only the base section.
			if (trainingPhase == 1) {
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 2) {
				Instantiate(tile02, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 3) {
				Instantiate(tile14, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 4) {
				Instantiate(tile18, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);

				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 5) {
				Instantiate(tile29, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 6) {
				Instantiate(tile32, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01b, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 7) {
				Instantiate(tile35, new Vector3(spawnX, 0, 0), Quaternion.identity);
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 8) {
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			} else if (trainingPhase == 9) {
				Instantiate(tile01, new Vector3(spawnX, 0, 0), Quaternion.identity);
	
				triggerX += 50;
				spawnX += 50;
			}


		}

		
		// Cleared every frame and set again only while a finger is held in the band.
		isTouching = false;


		for (int i = 0; i < Input.touchCount; i++) {
			touch = Input.GetTouch (i);

			// This band covers both the back and next zones, so holding either one keeps canTouch
			// false.
			if (touch.position.x > Screen.width * .3f && touch.position.x < Screen.width * .7f && touch.position.y > Screen.height * .6f && touch.position.y < Screen.height * .9f) {
				isTouching = true;
			}

			if (canTouch) {
				if (isTraining) {
					// Left half of the band (30% to 50% of width) steps back one phase.
					if (touch.position.x > Screen.width * .3f && touch.position.x < Screen.width * .5f && touch.position.y > Screen.height * .6f && touch.position.y < Screen.height * .9f) {
						canTouch = false;
						--trainingPhase;

						// The three-argument Color constructor sets alpha to 1, so any alpha
						// stored in trainingTextColor is ignored.
						trainingTextDisplay.material.color = new Color(trainingTextColor[trainingPhase].r, trainingTextColor[trainingPhase].g, trainingTextColor[trainingPhase].b);

						// Stepping back from phase 1 leaves training.
						if (trainingPhase == 0) {
							Application.LoadLevel("menus");
						}

						trainingTextClick.Play();
					}
				}
					if (isTraining) {
						// Right half of the band (50% to 70% of width, 60% to 90% of height)
						// advances one phase.
						if (touch.position.x > Screen.width * .5f && touch.position.x < Screen.width * .7f && touch.position.y > Screen.height * .6f) {
							if (touch.position.y < Screen.height * .9f) {
								canTouch = false;
								++trainingPhase;

								trainingTextDisplay.material.color = new Color(trainingTextColor[trainingPhase].r, trainingTextColor[trainingPhase].g, trainingTextColor[trainingPhase].b);

								// Advancing past phase 9 ends training.
								if (trainingPhase == 10) {
									Application.LoadLevel("menus");
								}

								trainingTextClick.Play();
							}
						}
					}
			}
		}


		// GetButtonDown is true only in the frame the button is pressed, so these do not need the
		// canTouch debounce.
		if (isTraining && Input.GetButtonDown("Back")) {
			--trainingPhase;

			trainingTextDisplay.material.color = new Color(trainingTextColor[trainingPhase].r, trainingTextColor[trainingPhase].g, trainingTextColor[trainingPhase].b);

			if (trainingPhase == 0) {
				Application.LoadLevel("menus");
			}

			trainingTextClick.Play();
		}
		if (isTraining && Input.GetButtonDown("Start")) {
			++trainingPhase;
			
			trainingTextDisplay.material.color = new Color(trainingTextColor[trainingPhase].r, trainingTextColor[trainingPhase].g, trainingTextColor[trainingPhase].b);
			
			if (trainingPhase == 10) {
				Application.LoadLevel("menus");
			}
			
			trainingTextClick.Play();
		}


		// Re-arms tapping only once no finger is in the band.
		if (isTouching == false) {
			canTouch = true;
		}




		// The label follows the last input kind used. The checks run in this order, so when
		// several inputs happen in one frame, the keyboard or mouse label wins.
		if (Input.touchCount > 0) {
			tutorialControls = "\n\n< BACK     NEXT >";
			canMouse = false;
		}
		if (Input.GetAxis ("Vertical 3") != 0) {
			tutorialControls = "\n\n< BACK     START >";
		}
		if (Input.GetKey("w") || Input.GetKey("s") || Input.GetKey("up") || Input.GetKey("down") || (Input.GetAxis("Mouse Y") != 0 && canMouse)) {
			tutorialControls = "\n\n< ESC     ENTER >";
		}

		trainingTextText.text = trainingText.text.Split ('\n')[trainingPhase*2] + "\n" + trainingText.text.Split ('\n')[trainingPhase*2+1] + tutorialControls;


	}

	/// <summary>
	/// Adds the same offset on every physics step, so speed depends on the physics rate rather than
	/// the frame rate.
	/// </summary>
	void FixedUpdate ()
	{

		// Movement stops while this static flag is false; in training, bikeSpeed stays at whatever
		// value it already had.
		if (isGoing) {
			rigidbody.MovePosition(rigidbody.position + new Vector3(bikeSpeed,0,0));
			if (isTraining == false) {
				bikeSpeed += .0001f;
			}
		}
	}

}
