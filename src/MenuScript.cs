/*
 * Runs the title screen as a page machine keyed by pagenumber. Start restores sound and rider
 * colour from PlayerPrefs and resets the layout. Each frame, Update first handles touches and
 * button presses once the camera has finished sliding back. It then shows the renderers of the
 * current page and acts on presses there, colours and moves the highlight, and ray-casts the mouse
 * to move the highlight. Keyboard, gamepad and mouse all share highlightPosition, so a press acts
 * on the highlighted item, while touches act on fixed screen regions. FixedUpdate slides the
 * camera, spins the rider preview and scrolls the credits; starting a ride sets statics on other
 * scripts and loads level3.
 */
using UnityEngine;

/// <summary>
/// Must sit on a GameObject that has both a Renderer and a TextMesh, because renderer and
/// GetComponent&lt;TextMesh&gt;() are used for the instruction and loading text.
/// </summary>
public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Renderers for the main menu backdrop and its items; the page blocks in Update switch them on
    /// and off.
    /// </summary>
    public Renderer mainMenu;
    public Renderer highScoreText;
	public Renderer logoImage;
	public Renderer start;
    public Renderer howToPlayText;
    public Renderer options;
    /// <summary>
    /// Set when a ride begins. Once it is true, the page 1 block no longer re-enables the menu, so
    /// the Loading... text stays up while the level loads.
    /// </summary>
    public bool hasStarted = false;
	/// <summary>
	/// True only when no finger was down at the end of the previous frame. A touch is therefore
	/// acted on in its first frame and ignored while it stays held.
	/// </summary>
	public bool canStart = true;
    /// <summary>
    /// FixedUpdate slides it from z = 2 to z &lt;= -10, and menu input waits until it gets there.
    /// </summary>
    public Transform camera;

    public AudioListener listener;
    public AudioSource music;
    /// <summary>
    /// Holds the touch being examined inside the touch loop of Update.
    /// </summary>
    private Touch touch;

    /// <summary>
    /// Current page: 1 main menu, 2 instructions, 3 options, 4 rider colour, 7 reset confirmation,
    /// 0 credits. Each value has its own visibility block in Update.
    /// </summary>
    public int pagenumber;

    /// <summary>
    /// closeWindow is the options close button, which is highlight 8 and the collider named x.
    /// </summary>
    public Renderer closeWindow;
    public Renderer creditScreen;
    public Renderer creditStuff1;
    public Renderer creditStuff2;
    /// <summary>
    /// Parent of the credits text. FixedUpdate moves it upward, and every exit from the credits
    /// puts it back at (0, -2, -3.3).
    /// </summary>
    public Transform creditScroll;

    public Renderer optionsScreen;
    public Renderer optionsScreenText1;
    public Renderer optionsScreenText2;
    public Renderer optionsScreenText3;
    public Renderer optionsScreenText4;
    /// <summary>
    /// Shows On or Mute on the options page.
    /// </summary>
    public TextMesh soundOnOffText;
    /// <summary>
    /// Static, and mirrored in the PlayerPrefs key sound (7 for mute, 5 for on). Update copies it
    /// into AudioListener.volume every frame.
    /// </summary>
    public static bool soundOnOffState;

    /// <summary>
    /// Rider preview. Its material colour is both what the player sees and what a save stores.
    /// </summary>
    public Renderer optionsRider;
    /// <summary>
    /// Spun a little on every physics step by FixedUpdate.
    /// </summary>
    public Transform optionsRiderTransform;

    /// <summary>
    /// Working rider colour channels edited on page 4. The step code keeps each of them in [0, 1],
    /// and they reach PlayerPrefs only when the colour is saved.
    /// </summary>
    public float optionsRiderR;
    public float optionsRiderG = 0f;
    public float optionsRiderB = 0f;

    /// <summary>
    /// Eleven swatches per channel. R00 and R10 (and likewise G and B) are placed in the scene as
    /// the two ends of a bar, and the nine between them are repositioned evenly along it every
    /// frame on page 4.
    /// </summary>
    public GameObject R00;
    public GameObject R01;
    public GameObject R02;
    public GameObject R03;
    public GameObject R04;
    public GameObject R05;
    public GameObject R06;
    public GameObject R07;
    public GameObject R08;
    public GameObject R09;
    public GameObject R10;
    public GameObject G00;
    public GameObject G01;
    public GameObject G02;
    public GameObject G03;
    public GameObject G04;
    public GameObject G05;
    public GameObject G06;
    public GameObject G07;
    public GameObject G08;
    public GameObject G09;
    public GameObject G10;
    public GameObject B00;
    public GameObject B01;
    public GameObject B02;
    public GameObject B03;
    public GameObject B04;
    public GameObject B05;
    public GameObject B06;
    public GameObject B07;
    public GameObject B08;
    public GameObject B09;
    public GameObject B10;
    /// <summary>
    /// Markers that slide along each bar to show the current value of that channel.
    /// </summary>
    public GameObject R;
    public GameObject G;
    public GameObject B;

    /// <summary>
    /// Labels on the rider colour page. 02/03, 05/06 and 08/09 are the down/up arrows for red,
    /// green and blue, 10 is cancel and 12 is save, matching highlights 9 to 16.
    /// </summary>
    public Renderer riderColorText01;
    public Renderer riderColorText02;
    public Renderer riderColorText03;
    public Renderer riderColorText04;
    public Renderer riderColorText05;
    public Renderer riderColorText06;
    public Renderer riderColorText07;
    public Renderer riderColorText08;
    public Renderer riderColorText09;
    public Renderer riderColorText10;
    public Renderer riderColorText11;
    public Renderer riderColorText12;

    /// <summary>
    /// Confirmation texts: 2 is yes (highlight 17) and 4 is no (highlight 18).
    /// </summary>
    public Renderer areYouSureText1;
    public Renderer areYouSureText2;
    public Renderer areYouSureText3;
    public Renderer areYouSureText4;

    public Renderer howTo1;

    /// <summary>
    /// Start reads the initial local scale and z rotation of these transforms into the fields
    /// below.
    /// </summary>
    public Transform startButton;
    public Transform howToPlay;
    public Transform credits;
    public Transform logo;

    public Vector3 logoScale;
    public Vector3 creditsScale;
    public Vector3 howToPlayScale;
    public Vector3 startButtonScale;

    public float startButtonAngle;
    public float howToPlayAngle;
    public float creditsAngle;
    public float logoAngle;

    /// <summary>
    /// Selected item, shared by stick, keys and mouse hover: 1 training, 2 normal ride, 3 options,
    /// 4 to 7 the options entries, 8 close, 9 to 14 colour arrows, 15 cancel, 16 save, 17 yes, 18
    /// no, and 0 for nothing. A press acts on this value, not on where the pointer is.
    /// </summary>
    public int highlightPosition = 2;
    public Renderer startHighlight;
    public Renderer howToPlayHighlight;
    public Renderer optionsHighlight;
    public int cursorPosition;
    /// <summary>
    /// logoEgg goes onto logoImage when the stored rider colour is exactly (0, 1, 0); otherwise
    /// logoReal is used.
    /// </summary>
    public Material logoReal;
    public Material logoEgg;

    /// <summary>
    /// titleMusic starts in Start. click sounds on most page and highlight changes.
    /// </summary>
    public AudioSource titleMusic;
    public AudioSource click;

    /// <summary>
    /// Last kind of input seen, set at the end of Update: 1 touch, 2 keyboard or mouse, 3 gamepad
    /// axes or buttons. While it is 1, mouse hover and highlight colouring are off.
    /// </summary>
    public static int controlMethod = 0;

    /// <summary>
    /// Latch that lets a held stick move the highlight only one step. A move clears it, and it is
    /// set again only when both axes come back within 0.2 of centre.
    /// </summary>
    public bool canNavigate = true;
    /// <summary>
    /// Latch that stops the press that changed the page from also acting on the new page. It is
    /// restored on a frame in which the buttons are released.
    /// </summary>
    public bool canPress = true;
    /// <summary>
    /// Turns highlight colouring on once a stick moves or the mouse hovers an item; touch input
    /// turns it off again.
    /// </summary>
    public static bool menuHighlights = false;
    /// <summary>
    /// Index 0 is the normal text colour and index 1 the highlight colour. Both are read with alpha
    /// forced to 1, so the array needs at least two entries.
    /// </summary>
    public Color[] menuColor;
    /// <summary>
    /// Cleared by touch input; nothing in this class sets it back to true.
    /// </summary>
    public bool canMouse = true;

    /// <summary>
    /// Hover targets, enabled per page so the mouse ray can only hit items on the page being shown:
    /// 1 to 3 main menu, 4 to 8 options, 9 to 16 rider colour, 17 and 18 confirmation.
    /// </summary>
    public Collider menu1;
    public Collider menu2;
    public Collider menu3;
    public Collider menu4;
    public Collider menu5;
    public Collider menu6;
    public Collider menu7;
    public Collider menu8;
    public Collider menu9;
    public Collider menu10;
    public Collider menu11;
    public Collider menu12;
    public Collider menu13;
    public Collider menu14;
    public Collider menu15;
    public Collider menu16;
    public Collider menu17;
    public Collider menu18;
    

    void Start()
    {
        // Captures the starting scale and z rotation of the main buttons and the logo.
        startButtonScale = startButton.localScale;
        startButtonAngle = startButton.eulerAngles.z;
        howToPlayScale = howToPlay.localScale;
        howToPlayAngle = howToPlay.eulerAngles.z;
        creditsScale = credits.localScale;
        creditsAngle = credits.eulerAngles.z;
        logoScale = logo.localScale;
        logoAngle = logo.eulerAngles.z;
        // Every session opens on the main menu, with the camera at z = 2 so that FixedUpdate can
        // slide it back.
        pagenumber = 1;
        camera.position = new Vector3(0, 1, 2);
        cursorPosition = 2;   
        
        // In the sound key, 7 means muted and anything else, including the 0 returned when the key
        // is missing, means on and is rewritten as 5. The second test reads the key again, so once
        // the first branch has stored 7 the second one does not run.
        if (PlayerPrefs.GetInt("sound") == 7)
        {
            soundOnOffState = false;
            PlayerPrefs.SetInt("sound", 7);
            soundOnOffText.text = "Mute";
            AudioListener.volume = 0;
        }
        if (PlayerPrefs.GetInt("sound") != 7)
        {
            soundOnOffState = true;
            PlayerPrefs.SetInt("sound", 5);
            soundOnOffText.text = "On";
            AudioListener.volume = 1;
        }

        // On the first run, the default colour keys are seeded from the material's scene colour,
        // because GetFloat falls back to its second argument when a key is missing, and then
        // written back. On later runs the stored default overwrites the material. For example, a
        // scene colour of (0.2, 0.4, 0.6) becomes the permanent default.
        optionsRider.material.color = new Color(PlayerPrefs.GetFloat("defaultRiderR", optionsRider.material.color.r), PlayerPrefs.GetFloat("defaultRiderG", optionsRider.material.color.g), PlayerPrefs.GetFloat("defaultRiderB", optionsRider.material.color.b));
        PlayerPrefs.SetFloat("defaultRiderR", optionsRider.material.color.r);
        PlayerPrefs.SetFloat("defaultRiderG", optionsRider.material.color.g);
        PlayerPrefs.SetFloat("defaultRiderB", optionsRider.material.color.b);


        // The chosen rider colour is then laid on top in the same way. Missing keys fall back to
        // the default just applied, so a new player starts with the default colour.
        optionsRider.material.color = new Color(PlayerPrefs.GetFloat("riderR", optionsRider.material.color.r), PlayerPrefs.GetFloat("riderG", optionsRider.material.color.g), PlayerPrefs.GetFloat("riderB", optionsRider.material.color.b));
        PlayerPrefs.SetFloat("riderR", optionsRider.material.color.r);
        PlayerPrefs.SetFloat("riderG", optionsRider.material.color.g);
        PlayerPrefs.SetFloat("riderB", optionsRider.material.color.b);
                
        // Working copies that page 4 edits and the logo test reads.
        optionsRiderR = optionsRider.material.color.r;
        optionsRiderG = optionsRider.material.color.g;
        optionsRiderB = optionsRider.material.color.b;

        // The credits start below the view, and FixedUpdate scrolls them upward from here.
        creditScroll.position = new Vector3(0, -2f, -3.3f);

        // Exact float test on the stored colour: (0, 1, 0) shows logoEgg, while (0, 0.9, 0) shows
        // logoReal.
        if (optionsRiderR == 0 && optionsRiderG == 1 && optionsRiderB == 0)
        {
            logoImage.material = logoEgg;
        }
        else
        {
            logoImage.material = logoReal;
        }

        titleMusic.Play();

        // Keeps the pointer visible so that mouse hover can drive the highlight.
        Screen.showCursor = true;

        // Normal ride starts out highlighted.
        highlightPosition = 2;
    }



    /// <summary>
    /// Runs in a fixed order each frame: input mode, start-screen presses, the canStart latch, page
    /// visibility and per-page presses, volume, highlight colours, highlight movement, latch
    /// resets, mouse hover, and then control method detection. Later steps see any values that
    /// earlier steps changed in the same frame.
    /// </summary>
    void Update()
    {
        #region control method switcher

        // controlMethod becomes 1 after a touch in an earlier frame. From then on, hover and
        // highlight colouring stay off, and with highlight 0 a stray button press finds nothing to
        // act on.
        if (Input.touchCount > 0 || controlMethod == 1)
        { 
            canMouse = false;
            highlightPosition = 0;
            menuHighlights = false;
        }

        #endregion control method switcher    

            #region what to do when the player wants to play
        // Also used by the mouse ray cast near the end of Update.
        RaycastHit hit;
        // canStart holds last frame's no-touch state, so touches are handled in their first frame
        // only.
        if(canStart)
        {
			// No input is taken until the camera slide in FixedUpdate has finished.
			if(camera.position.z <= -10)
			{

                #region touch screen stuff
                // Each touch is tested against screen-fraction regions for the current page, and
                // the first matching else-if branch wins. When several touches arrive in one
                // frame, each one is handled in turn.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    touch = Input.GetTouch(i);

                    canMouse = false;

                    //start "Normal ride"
                    if (touch.position.x > Screen.width * .3f && touch.position.x < Screen.width * .7f && pagenumber == 1)
                    {
                        // Reached for x between 30% and 70% of the width on page 1, for example
                        // 300 to 700 on a 1000-pixel-wide screen. It sets statics on
                        // MovingRigScript and PlayerScript, clears the score, then starts loading
                        // level3.
                        click.Play();
                        hasStarted = true;
                        MovingRigScript.isGoing = true;
                        MovingRigScript.bikeSpeed = .5f;
                        highScoreText.enabled = false;
                        MovingRigScript.isTraining = false;
                        PlayerScript.score = 0;
                        Application.LoadLevel("level3");
                        
                        // Application.LoadLevel returns to this code, so these lines still run:
                        // the menu items hide and this object's text turns into the loading
                        // message.
                        renderer.enabled = true;
                        logoImage.enabled = false;
                        howToPlayText.enabled = false;
                        start.enabled = false;
                        options.enabled = false;
                        GetComponent<TextMesh>().text = "Loading...";
                    }


                    //start "Training mode"
                    else if (touch.position.x < Screen.width * .3f && pagenumber == 1)
                    {
                        // The left 30% of the width starts training mode, with bikeSpeed 0.75
                        // instead of 0.5 and fixed ground, wall and lava colours and phases set on
                        // Tile1MaterialSwap.
                        click.Play();
                        hasStarted = true;
                        MovingRigScript.isGoing = true;
                        MovingRigScript.bikeSpeed = .75f;
                        MovingRigScript.isTraining = true;
						Tile1MaterialSwap.groundR = 0f;
						Tile1MaterialSwap.groundG = 1f;
						Tile1MaterialSwap.groundB = 0f;
						Tile1MaterialSwap.groundPhase = 0;
						
						Tile1MaterialSwap.wallR = 0f;
						Tile1MaterialSwap.wallG = 0f;
						Tile1MaterialSwap.wallB = 1f;
						Tile1MaterialSwap.wallPhase = 2;
						
						Tile1MaterialSwap.lavaR = 1f;
						Tile1MaterialSwap.lavaG = 0f;
						Tile1MaterialSwap.lavaB = 0f;
						Tile1MaterialSwap.lavaPhase = 0;
                        PlayerScript.score = 0;
                        Application.LoadLevel("level3");
                        
                        renderer.enabled = true;
                        logoImage.enabled = false;
                        howToPlayText.enabled = false;
                        start.enabled = false;
                        options.enabled = false;
                        GetComponent<TextMesh>().text = "Loading...";
                    }

                    //go to "options"
                    else if (touch.position.x > Screen.width * .7f && pagenumber == 1)
                    {
                        // The right 30% of the width on the main page opens options.
                        pagenumber = 3;

                        click.Play();

                    }

                    //return to main menu from "how to play"
                    else if (touch.position.x > Screen.width * .8f && touch.position.y > Screen.height * .8f && pagenumber == 2)
                    {
                        // The top-right corner, 20% by 20% of the screen, closes the instruction
                        // page.
                        pagenumber = 1;

                        click.Play();
                    }

                    //return to main menu from "options"
                    else if (touch.position.x > Screen.width * .8f && touch.position.y > Screen.height * .8f && pagenumber == 3)
                    {
                        // The same corner closes options. It is tested before the left-side option
                        // rows, but the regions do not overlap.
                        pagenumber = 1;

                        click.Play();

                    }


                    //click "Rider Color" box
                    else if (touch.position.x < Screen.width * .6f && touch.position.y > Screen.height * .8f && pagenumber == 3)
                    {
                        // The left 60% of the width and top 20% of the height opens the rider
                        // colour page.
                        pagenumber = 4;
                        click.Play();
                    }

                    //click "Sound:" box
                    else if (touch.position.x < Screen.width * .6f && touch.position.y < Screen.height * .8f && touch.position.y > Screen.height * .6f && pagenumber == 3)
                    {
                        // The band from 60% to 80% of the height toggles sound. Only the state and
                        // the preference change here; the volume follows in the sound region later
                        // in this frame.
                        soundOnOffState = !soundOnOffState;
                        if (soundOnOffState) { soundOnOffText.text = "On"; PlayerPrefs.SetInt("sound", 5); }
                        else { soundOnOffText.text = "Mute"; PlayerPrefs.SetInt("sound", 7); }

                        click.Play();
                    }

                    //click "Credits" box
                    else if (touch.position.x < Screen.width * .6f && touch.position.y < Screen.height * .6f && touch.position.y > Screen.height * .4f && pagenumber == 3)
                    {
                        // The band from 40% to 60% opens the credits. With canPress false and
                        // highlight 0, the mouse-button test on the credits page cannot close
                        // them, so the touch branch further down does that.
                        pagenumber = 0;
                        canPress = false;
                        highlightPosition = 0;
                        click.Play();
                    }

                    //click "Reset High Score" box
                    else if (touch.position.x < Screen.width * .6f && touch.position.y < Screen.height * .4f && pagenumber == 3)
                    {
                        // Anything below 40% of the height in the left column opens the reset
                        // confirmation.
                        pagenumber = 7;
                        click.Play();
                    }



                    //Color for rider, change red, "left"
                    else if (touch.position.x < Screen.width * .2f && touch.position.y > Screen.height * .75f && pagenumber == 4)
                    {
                        // Top band, left 20% of the width: red goes down one step of 0.1, floored
                        // at 0, so 0.05 becomes 0. The preview and bars update in the page 4
                        // block.
                        optionsRiderR = Mathf.Max(optionsRiderR - .1f, 0);
                        click.Play();
                    }

                    //Color for rider, change red, "right"
                    else if (touch.position.x > Screen.width * .55f && touch.position.x < Screen.width * .65f && touch.position.y > Screen.height * .75 && pagenumber == 4)
                    {
                        // Top band, 55% to 65% of the width: red goes up, capped at 1, so 0.95
                        // becomes 1.
                        optionsRiderR = Mathf.Min(optionsRiderR + .1f, 1);
                        click.Play();
                    }


                    //Color for rider, change green, "left"
                    else if (touch.position.x < Screen.width * .2f && touch.position.y < Screen.height * .75f && touch.position.y > Screen.height * .55f && pagenumber == 4)
                    {
                        // Band from 55% to 75% of the height, left edge: green goes down.
                        optionsRiderG = Mathf.Max(optionsRiderG - .1f, 0);
                        click.Play();
                    }

                    //Color for rider, change green, "right"
                    else if (touch.position.x > Screen.width * .55f && touch.position.x < Screen.width * .65f && touch.position.y < Screen.height * .75f && touch.position.y > Screen.height * .55f && pagenumber == 4)
                    {
                        // Same band, 55% to 65% of the width: green goes up.
                        optionsRiderG = Mathf.Min(optionsRiderG + .1f, 1);
                        click.Play();
                    }


                    //Color for rider, change blue, "left"
                    else if (touch.position.x < Screen.width * .2f && touch.position.y < Screen.height * .55f && touch.position.y > Screen.height * .3f && pagenumber == 4)
                    {
                        // Band from 30% to 55% of the height, left edge: blue goes down.
                        optionsRiderB = Mathf.Max(optionsRiderB - .1f, 0);
                        click.Play();
                    }

                    //Color for rider, change blue, "right"
                    else if (touch.position.x > Screen.width * .55f && touch.position.y < Screen.height * .55f && touch.position.x < Screen.width * .65f && touch.position.y > Screen.height * .3f && pagenumber == 4)
                    {
                        // Same band, 55% to 65% of the width: blue goes up.
                        optionsRiderB = Mathf.Min(optionsRiderB + .1f, 1);
                        click.Play();
                    }


                    //return to "options" from color change
                    else if (touch.position.x < Screen.width * .4f && touch.position.y < Screen.height * .3f && pagenumber == 4)
                    {
                        // Bottom-left is cancel. The material and working channels are reloaded
                        // from the saved rider keys, which drops any unsaved steps.
                        optionsRider.material.color = new Color(PlayerPrefs.GetFloat("riderR"), PlayerPrefs.GetFloat("riderG"), PlayerPrefs.GetFloat("riderB"));
                        optionsRiderR = optionsRider.material.color.r;
                        optionsRiderG = optionsRider.material.color.g;
                        optionsRiderB = optionsRider.material.color.b;

                        pagenumber = 3;
                        click.Play();

                    }


                    //save the chosen color
                    else if (touch.position.x > Screen.width * .4f && touch.position.x < Screen.width * .65f && touch.position.y < Screen.height * .3f && pagenumber == 4)
                    {
                        // Bottom, 40% to 65% of the width, is save. It stores the material colour,
                        // which the page 4 block sets from the working channels every frame.
                        PlayerPrefs.SetFloat("riderR", optionsRider.material.color.r);
                        PlayerPrefs.SetFloat("riderG", optionsRider.material.color.g);
                        PlayerPrefs.SetFloat("riderB", optionsRider.material.color.b);

                        pagenumber = 3;

                        // Same logo rule as in Start, tested on the working channels that were
                        // just saved.
                        if (optionsRiderR == 0 && optionsRiderG == 1 && optionsRiderB == 0)
                        {
                            logoImage.material = logoEgg;
                        }
                        else
                        {
                            logoImage.material = logoReal;
                        }

                        click.Play();
                    }


                    //return from "credits" by touching the screen
                    else if (pagenumber == 0 && canPress)
                    {
                        // On the credits page, any touch returns to options once canPress is set
                        // again, and the scroll goes back to its start.
                        creditScroll.position = new Vector3(0, -2f, -3.3f);
                        pagenumber = 3;
                        canPress = false;
                        click.Play();
                    }

                    //restore factory defaults yes
                    else if (touch.position.x < Screen.width * .25f && touch.position.y < Screen.height * .3f && pagenumber == 7)
                    {
                        // Touch reset zeroes the scores, restores the default rider colour and
                        // sets continues back to 4, as the button/mouse reset below does.
                        PlayerPrefs.SetFloat("High Score", 0);
                        PlayerScript.highScore = 0;

                        PlayerPrefs.SetFloat("Record Distance", 0);
                        PlayerScript.recordDistance = 0;

                        pagenumber = 3;

                        // The saved colour is replaced by the defaults recorded in Start and then
                        // loaded into the material and the working channels, so the preview
                        // matches.
                        PlayerPrefs.SetFloat("riderR", PlayerPrefs.GetFloat("defaultRiderR"));
                        PlayerPrefs.SetFloat("riderG", PlayerPrefs.GetFloat("defaultRiderG"));
                        PlayerPrefs.SetFloat("riderB", PlayerPrefs.GetFloat("defaultRiderB"));

                        

                        optionsRider.material.color = new Color(PlayerPrefs.GetFloat("riderR"), PlayerPrefs.GetFloat("riderG"), PlayerPrefs.GetFloat("riderB"));
                        optionsRiderR = optionsRider.material.color.r;
                        optionsRiderG = optionsRider.material.color.g;
                        optionsRiderB = optionsRider.material.color.b;

                        if (optionsRiderR == 0 && optionsRiderG == 1 && optionsRiderB == 0)
                        {
                            logoImage.material = logoEgg;
                        }
                        else
                        {
                            logoImage.material = logoReal;
                        }

                        PlayerPrefs.SetInt("continuesLeft", 4);
                        PlayerScript.continuesLeft = 4;
                        
                        click.Play();

                    }

                    //restore factory defaults no
                    else if (touch.position.x > Screen.width * .25f && touch.position.x < Screen.width * .55f && touch.position.y < Screen.height * .3f && pagenumber == 7)
                    {
                        // Bottom, 25% to 55% of the width, is no: back to options with nothing
                        // changed.
                        pagenumber = 3;
                        click.Play();

                    }
                }
                #endregion touch stuff




                #region mouse input
                // Button and mouse presses act on highlightPosition, not on the pointer position,
                // so a click anywhere starts whatever is highlighted.
                if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
                {

                    // Highlight 2 is normal ride, with the same settings as the touch branch.
                    if (camera.position.z <= -10 && highlightPosition == 2)
                    {
                        click.Play();
                        hasStarted = true;
                        MovingRigScript.isGoing = true;
                        MovingRigScript.bikeSpeed = .5f;
                        highScoreText.enabled = false;
                        MovingRigScript.isTraining = false;
                        PlayerScript.score = 0;
                        Application.LoadLevel("level3");
                        renderer.enabled = true;
                        logoImage.enabled = false;
                        howToPlayText.enabled = false;
                        start.enabled = false;
                        options.enabled = false;
                        GetComponent<TextMesh>().text = "Loading...";
                    }
                }

                if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
                {
                    // Highlight 1 is training mode, with the same settings as the touch branch.
                    if (highlightPosition == 1) //What to do when training mode is clicked
                    {
                        if (camera.position.z <= -10)
                        {
                            click.Play();
                            hasStarted = true;
                            MovingRigScript.isGoing = true;
                            MovingRigScript.bikeSpeed = .75f;
                            MovingRigScript.isTraining = true;
                            Tile1MaterialSwap.groundR = 0f;
                            Tile1MaterialSwap.groundG = 1f;
                            Tile1MaterialSwap.groundB = 0f;
                            Tile1MaterialSwap.groundPhase = 0;

                            Tile1MaterialSwap.wallR = 0f;
                            Tile1MaterialSwap.wallG = 0f;
                            Tile1MaterialSwap.wallB = 1f;
                            Tile1MaterialSwap.wallPhase = 2;

                            Tile1MaterialSwap.lavaR = 1f;
                            Tile1MaterialSwap.lavaG = 0f;
                            Tile1MaterialSwap.lavaB = 0f;
                            Tile1MaterialSwap.lavaPhase = 0;
                            PlayerScript.score = 0;
                            Application.LoadLevel("level3");

                            renderer.enabled = true;
                            logoImage.enabled = false;
                            howToPlayText.enabled = false;
                            start.enabled = false;
                            options.enabled = false;
                            GetComponent<TextMesh>().text = "Loading...";
                        }
                    }
                }

                if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
                {
                    // Highlight 8 is the options close button. It is handled here, not in the page
                    // 3 block.
                    if (highlightPosition == 8 && camera.position.z <= -10) //return from the options screen
                    {
                        pagenumber = 1;
                        highlightPosition = 2;
                        click.Play();
                    }
                }

                if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
                {
                    // Highlight 3 opens options with rider colour (4) highlighted. Setting
                    // canPress false stops this same press from opening rider colour when the page
                    // 3 block runs later in this frame.
                    if (highlightPosition == 3) //what to do when options is clicked
                    {
                        if (camera.position.z <= -10)
                        {
                            pagenumber = 3;
                            highlightPosition = 4;
                            canPress = false;
                            click.Play();
                        }
                    }
                }

                #endregion mouse input
            }
        }
        #endregion what to do when the player wants to play




        #region what to do about transition

        // Updated after the touch handling, so next frame's touch handling sees whether any finger
        // was down in this frame.
        if (Input.touchCount == 0)
        {
            canStart = true;
        }
        else
        {
            canStart = false;
        }


        #region pagenumber = 1 - the main menu

        // Each page block sets every renderer it manages, so changing pagenumber alone changes the
        // screen the next time this runs. After hasStarted, page 1 matches no block, and the
        // screen stays as the start code left it.
        if (pagenumber == 1 && !hasStarted)
        {
            // Main menu: the backdrop and the three entries are visible, and every other page's
            // items are hidden.
            mainMenu.enabled = true;

            // The high score text is shown only once a score above 0 exists; at 0 this line leaves
            // it as it is.
            if (PlayerScript.highScore > 0) highScoreText.enabled = true;
            howTo1.enabled = false;
            closeWindow.enabled = false;
            optionsScreen.enabled = false;
            creditScreen.enabled = false;
            creditStuff1.enabled = false;
            creditStuff2.enabled = false;
            soundOnOffText.renderer.enabled = false;
            optionsScreenText1.enabled = false;
            optionsScreenText2.enabled = false;
            optionsScreenText3.enabled = false;
            optionsScreenText4.enabled = false;
            optionsRider.enabled = false;
            riderColorText01.enabled = false;
            riderColorText02.enabled = false;
            riderColorText03.enabled = false;
            riderColorText04.enabled = false;
            riderColorText05.enabled = false;
            riderColorText06.enabled = false;
            riderColorText07.enabled = false;
            riderColorText08.enabled = false;
            riderColorText09.enabled = false;
            riderColorText10.enabled = false;
            riderColorText11.enabled = false;
            riderColorText12.enabled = false;
            R00.renderer.enabled = false;
            R01.renderer.enabled = false;
            R02.renderer.enabled = false;
            R03.renderer.enabled = false;
            R04.renderer.enabled = false;
            R05.renderer.enabled = false;
            R06.renderer.enabled = false;
            R07.renderer.enabled = false;
            R08.renderer.enabled = false;
            R09.renderer.enabled = false;
            R10.renderer.enabled = false;
            G00.renderer.enabled = false;
            G01.renderer.enabled = false;
            G02.renderer.enabled = false;
            G03.renderer.enabled = false;
            G04.renderer.enabled = false;
            G05.renderer.enabled = false;
            G06.renderer.enabled = false;
            G07.renderer.enabled = false;
            G08.renderer.enabled = false;
            G09.renderer.enabled = false;
            G10.renderer.enabled = false;
            B00.renderer.enabled = false;
            B01.renderer.enabled = false;
            B02.renderer.enabled = false;
            B03.renderer.enabled = false;
            B04.renderer.enabled = false;
            B05.renderer.enabled = false;
            B06.renderer.enabled = false;
            B07.renderer.enabled = false;
            B08.renderer.enabled = false;
            B09.renderer.enabled = false;
            B10.renderer.enabled = false;
            R.renderer.enabled = false;
            G.renderer.enabled = false;
            B.renderer.enabled = false;
            areYouSureText1.enabled = false;
            areYouSureText2.enabled = false;
            areYouSureText3.enabled = false;
            areYouSureText4.enabled = false;

            // Main menu items are switched on last, after everything else is hidden.
            logoImage.enabled = true;
            howToPlayText.enabled = true;
            start.enabled = true;
            options.enabled = true;
        }

        #endregion pagenumber = 1 - the main menu




        #region pagenumber = 2 - the instruction page

        else if (pagenumber == 2)
        {
            // Instruction page: only howTo1 and this object's own text renderer are shown.
            mainMenu.enabled = false;

            highScoreText.enabled = false;
            howTo1.enabled = true;
            closeWindow.enabled = false;
            optionsScreen.enabled = false;
            creditScreen.enabled = false;
            creditStuff1.enabled = false;
            creditStuff2.enabled = false;
            soundOnOffText.renderer.enabled = false;
            optionsScreenText1.enabled = false;
            optionsScreenText2.enabled = false;
            optionsScreenText3.enabled = false;
            optionsScreenText4.enabled = false;
            optionsRider.enabled = false;
            riderColorText01.enabled = false;
            riderColorText02.enabled = false;
            riderColorText03.enabled = false;
            riderColorText04.enabled = false;
            riderColorText05.enabled = false;
            riderColorText06.enabled = false;
            riderColorText07.enabled = false;
            riderColorText08.enabled = false;
            riderColorText09.enabled = false;
            riderColorText10.enabled = false;
            riderColorText11.enabled = false;
            riderColorText12.enabled = false;
            R00.renderer.enabled = false;
            R01.renderer.enabled = false;
            R02.renderer.enabled = false;
            R03.renderer.enabled = false;
            R04.renderer.enabled = false;
            R05.renderer.enabled = false;
            R06.renderer.enabled = false;
            R07.renderer.enabled = false;
            R08.renderer.enabled = false;
            R09.renderer.enabled = false;
            R10.renderer.enabled = false;
            G00.renderer.enabled = false;
            G01.renderer.enabled = false;
            G02.renderer.enabled = false;
            G03.renderer.enabled = false;
            G04.renderer.enabled = false;
            G05.renderer.enabled = false;
            G06.renderer.enabled = false;
            G07.renderer.enabled = false;
            G08.renderer.enabled = false;
            G09.renderer.enabled = false;
            G10.renderer.enabled = false;
            B00.renderer.enabled = false;
            B01.renderer.enabled = false;
            B02.renderer.enabled = false;
            B03.renderer.enabled = false;
            B04.renderer.enabled = false;
            B05.renderer.enabled = false;
            B06.renderer.enabled = false;
            B07.renderer.enabled = false;
            B08.renderer.enabled = false;
            B09.renderer.enabled = false;
            B10.renderer.enabled = false;
            R.renderer.enabled = false;
            G.renderer.enabled = false;
            B.renderer.enabled = false;
            areYouSureText1.enabled = false;
            areYouSureText2.enabled = false;
            areYouSureText3.enabled = false;
            areYouSureText4.enabled = false;


            logoImage.enabled = false;
            howToPlayText.enabled = false;
            start.enabled = false;
            options.enabled = false;
            // Shows this object's text renderer, which the other pages hide.
            this.renderer.enabled = true;
        }

        #endregion pagenumber = 2 - the instruction page




        #region pagenumber = 3 - the options

        else if (pagenumber == 3)
        {
            // Options page: shows the entry list, the sound state, the close button and the
            // spinning rider preview.
            mainMenu.enabled = false;

            highScoreText.enabled = false;
            howTo1.enabled = false;
            closeWindow.enabled = true;
            optionsScreen.enabled = true;
            creditScreen.enabled = false;
            creditStuff1.enabled = false;
            creditStuff2.enabled = false;
            soundOnOffText.renderer.enabled = true;
            optionsScreenText1.enabled = true;
            optionsScreenText2.enabled = true;
            optionsScreenText3.enabled = true;
            optionsScreenText4.enabled = true;
            optionsRider.enabled = true;
            riderColorText01.enabled = false;
            riderColorText02.enabled = false;
            riderColorText03.enabled = false;
            riderColorText04.enabled = false;
            riderColorText05.enabled = false;
            riderColorText06.enabled = false;
            riderColorText07.enabled = false;
            riderColorText08.enabled = false;
            riderColorText09.enabled = false;
            riderColorText10.enabled = false;
            riderColorText11.enabled = false;
            riderColorText12.enabled = false;
            R00.renderer.enabled = false;
            R01.renderer.enabled = false;
            R02.renderer.enabled = false;
            R03.renderer.enabled = false;
            R04.renderer.enabled = false;
            R05.renderer.enabled = false;
            R06.renderer.enabled = false;
            R07.renderer.enabled = false;
            R08.renderer.enabled = false;
            R09.renderer.enabled = false;
            R10.renderer.enabled = false;
            G00.renderer.enabled = false;
            G01.renderer.enabled = false;
            G02.renderer.enabled = false;
            G03.renderer.enabled = false;
            G04.renderer.enabled = false;
            G05.renderer.enabled = false;
            G06.renderer.enabled = false;
            G07.renderer.enabled = false;
            G08.renderer.enabled = false;
            G09.renderer.enabled = false;
            G10.renderer.enabled = false;
            B00.renderer.enabled = false;
            B01.renderer.enabled = false;
            B02.renderer.enabled = false;
            B03.renderer.enabled = false;
            B04.renderer.enabled = false;
            B05.renderer.enabled = false;
            B06.renderer.enabled = false;
            B07.renderer.enabled = false;
            B08.renderer.enabled = false;
            B09.renderer.enabled = false;
            B10.renderer.enabled = false;
            R.renderer.enabled = false;
            G.renderer.enabled = false;
            B.renderer.enabled = false;
            areYouSureText1.enabled = false;
            areYouSureText2.enabled = false;
            areYouSureText3.enabled = false;
            areYouSureText4.enabled = false;


            logoImage.enabled = false;
            howToPlayText.enabled = false;
            start.enabled = false;
            options.enabled = false;
            this.renderer.enabled = false;

            // canPress stops the press that opened options from opening rider colour straight
            // away.
            if ((Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0)) && highlightPosition == 4 && canPress) //what to do when rider color is clicked
            {
                pagenumber = 4;
                highlightPosition = 9;
                click.Play();
            }
            else if ((Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0)) && highlightPosition == 5) //turn sound on and off
            {
                // The sound toggle has no canPress guard. The volume follows in the sound region
                // later in this frame.
                soundOnOffState = !soundOnOffState;
                if (soundOnOffState) { soundOnOffText.text = "On"; PlayerPrefs.SetInt("sound", 5); }
                else { soundOnOffText.text = "Mute"; PlayerPrefs.SetInt("sound", 7); }
            }
            else if ((Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0)) && highlightPosition == 6 && canPress) //what to do when the credits button is clicked
            {
                // Credits opened from a button or click keep highlight 6, unlike the touch route,
                // so a later click can close them.
                pagenumber = 0;
                canPress = false;
                click.Play();
            }
            else if ((Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0)) && highlightPosition == 7) //what to do when the restore defaults button is clicked
            {
                // The reset confirmation opens with no (18) highlighted.
                pagenumber = 7;
                highlightPosition = 18;
                click.Play();
            }
            else if (Input.GetButtonDown("Back")) //return to the main menu
            {
                // Back leaves options from any highlight.
                pagenumber = 1;
                highlightPosition = 2;
                click.Play();
            }
        }

        #endregion pagenumber = 3 - the options




        #region pagenumber = 4 - the rider color change

        else if (pagenumber == 4)
        {
            // Rider colour page: keeps the options backdrop and the preview, and shows the three
            // bars with their labels.
            mainMenu.enabled = false;

            highScoreText.enabled = false;
            howTo1.enabled = false;
            closeWindow.enabled = false;
            optionsScreen.enabled = true;
            creditScreen.enabled = false;
            creditStuff1.enabled = false;
            creditStuff2.enabled = false;
            soundOnOffText.renderer.enabled = false;
            optionsScreenText1.enabled = false;
            optionsScreenText2.enabled = false;
            optionsScreenText3.enabled = false;
            optionsScreenText4.enabled = false;
            optionsRider.enabled = true;
            riderColorText01.enabled = true;
            riderColorText02.enabled = true;
            riderColorText03.enabled = true;
            riderColorText04.enabled = true;
            riderColorText05.enabled = true;
            riderColorText06.enabled = true;
            riderColorText07.enabled = true;
            riderColorText08.enabled = true;
            riderColorText09.enabled = true;
            riderColorText10.enabled = true;
            riderColorText11.enabled = true;
            riderColorText12.enabled = true;
            R00.renderer.enabled = true;
            R01.renderer.enabled = true;
            R02.renderer.enabled = true;
            R03.renderer.enabled = true;
            R04.renderer.enabled = true;
            R05.renderer.enabled = true;
            R06.renderer.enabled = true;
            R07.renderer.enabled = true;
            R08.renderer.enabled = true;
            R09.renderer.enabled = true;
            R10.renderer.enabled = true;
            G00.renderer.enabled = true;
            G01.renderer.enabled = true;
            G02.renderer.enabled = true;
            G03.renderer.enabled = true;
            G04.renderer.enabled = true;
            G05.renderer.enabled = true;
            G06.renderer.enabled = true;
            G07.renderer.enabled = true;
            G08.renderer.enabled = true;
            G09.renderer.enabled = true;
            G10.renderer.enabled = true;
            B00.renderer.enabled = true;
            B01.renderer.enabled = true;
            B02.renderer.enabled = true;
            B03.renderer.enabled = true;
            B04.renderer.enabled = true;
            B05.renderer.enabled = true;
            B06.renderer.enabled = true;
            B07.renderer.enabled = true;
            B08.renderer.enabled = true;
            B09.renderer.enabled = true;
            B10.renderer.enabled = true;
            R.renderer.enabled = true;
            G.renderer.enabled = true;
            B.renderer.enabled = true;
            areYouSureText1.enabled = false;
            areYouSureText2.enabled = false;
            areYouSureText3.enabled = false;
            areYouSureText4.enabled = false;

            logoImage.enabled = false;
            howToPlayText.enabled = false;
            start.enabled = false;
            options.enabled = false;
            this.renderer.enabled = false;

            if (Input.GetButtonDown("Back")) //return to the options
            {
                // Back leaves without touching PlayerPrefs or the working channels.
                pagenumber = 3;
                highlightPosition = 4;
            }

            //What to do when mouse button clicked on each spot
            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                // Each arrow steps its channel by 0.1, clamped to [0, 1], and acts only while
                // canPress is set.
                if (highlightPosition == 9 && canPress) //red left
                {
                    optionsRiderR = Mathf.Max(optionsRiderR - .1f, 0);
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 10 && canPress) //red right
                {
                    optionsRiderR = Mathf.Min(optionsRiderR + .1f, 1);
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 11 && canPress) //green left
                {
                    optionsRiderG = Mathf.Max(optionsRiderG - .1f, 0);
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 12 && canPress) //green right
                {
                    optionsRiderG = Mathf.Min(optionsRiderG + .1f, 1);
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 13 && canPress) //blue left
                {
                    optionsRiderB = Mathf.Max(optionsRiderB - .1f, 0);
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 14 && canPress) //blue right
                {
                    optionsRiderB = Mathf.Min(optionsRiderB + .1f, 1);
                }
            }

            // The preview follows the working channels every frame while this page is open.
            optionsRider.material.color = new Color(optionsRiderR, optionsRiderG, optionsRiderB);


            // Each red swatch keeps G and B at their current values and shows red at its own
            // tenth, so the bar previews what each red step would give. R01 to R09 are placed by
            // Lerp between the scene positions of R00 and R10; for example, R03 sits 30% of the
            // way along.
            R00.renderer.material.color = new Color(0f, optionsRiderG, optionsRiderB);
            R01.renderer.material.color = new Color(.1f, optionsRiderG, optionsRiderB); R01.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .1f);
            R02.renderer.material.color = new Color(.2f, optionsRiderG, optionsRiderB); R02.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .2f);
            R03.renderer.material.color = new Color(.3f, optionsRiderG, optionsRiderB); R03.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .3f);
            R04.renderer.material.color = new Color(.4f, optionsRiderG, optionsRiderB); R04.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .4f);
            R05.renderer.material.color = new Color(.5f, optionsRiderG, optionsRiderB); R05.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .5f);
            R06.renderer.material.color = new Color(.6f, optionsRiderG, optionsRiderB); R06.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .6f);
            R07.renderer.material.color = new Color(.7f, optionsRiderG, optionsRiderB); R07.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .7f);
            R08.renderer.material.color = new Color(.8f, optionsRiderG, optionsRiderB); R08.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .8f);
            R09.renderer.material.color = new Color(.9f, optionsRiderG, optionsRiderB); R09.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, .9f);
            R10.renderer.material.color = new Color(1f, optionsRiderG, optionsRiderB);

            // Green bar, built the same way with R and B held.
            G00.renderer.material.color = new Color(optionsRiderR, 0f, optionsRiderB);
            G01.renderer.material.color = new Color(optionsRiderR, .1f, optionsRiderB); G01.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .1f);
            G02.renderer.material.color = new Color(optionsRiderR, .2f, optionsRiderB); G02.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .2f);
            G03.renderer.material.color = new Color(optionsRiderR, .3f, optionsRiderB); G03.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .3f);
            G04.renderer.material.color = new Color(optionsRiderR, .4f, optionsRiderB); G04.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .4f);
            G05.renderer.material.color = new Color(optionsRiderR, .5f, optionsRiderB); G05.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .5f);
            G06.renderer.material.color = new Color(optionsRiderR, .6f, optionsRiderB); G06.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .6f);
            G07.renderer.material.color = new Color(optionsRiderR, .7f, optionsRiderB); G07.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .7f);
            G08.renderer.material.color = new Color(optionsRiderR, .8f, optionsRiderB); G08.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .8f);
            G09.renderer.material.color = new Color(optionsRiderR, .9f, optionsRiderB); G09.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, .9f);
            G10.renderer.material.color = new Color(optionsRiderR, 1f, optionsRiderB);

            // Blue bar, built the same way with R and G held.
            B00.renderer.material.color = new Color(optionsRiderR, optionsRiderG, 0f);
            B01.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .1f); B01.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .1f);
            B02.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .2f); B02.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .2f);
            B03.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .3f); B03.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .3f);
            B04.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .4f); B04.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .4f);
            B05.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .5f); B05.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .5f);
            B06.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .6f); B06.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .6f);
            B07.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .7f); B07.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .7f);
            B08.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .8f); B08.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .8f);
            B09.renderer.material.color = new Color(optionsRiderR, optionsRiderG, .9f); B09.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, .9f);
            B10.renderer.material.color = new Color(optionsRiderR, optionsRiderG, 1f);

            // All three markers take the full current colour.
            R.renderer.material.color = new Color(optionsRiderR, optionsRiderG, optionsRiderB);
            G.renderer.material.color = new Color(optionsRiderR, optionsRiderG, optionsRiderB);
            B.renderer.material.color = new Color(optionsRiderR, optionsRiderG, optionsRiderB);

            // Each marker sits along its bar according to the channel value. Red 0.3 puts R 30% of
            // the way from R00 to R10, on top of R03.
            R.transform.position = Vector3.Lerp(R00.transform.position, R10.transform.position, optionsRiderR);
            G.transform.position = Vector3.Lerp(G00.transform.position, G10.transform.position, optionsRiderG);
            B.transform.position = Vector3.Lerp(B00.transform.position, B10.transform.position, optionsRiderB);


            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                // Cancel reloads the saved colour and returns to options with rider colour
                // highlighted.
                if (highlightPosition == 15 && canPress) //cancel and restore the saved color
                {
                    optionsRider.material.color = new Color(PlayerPrefs.GetFloat("riderR"), PlayerPrefs.GetFloat("riderG"), PlayerPrefs.GetFloat("riderB"));
                    optionsRiderR = optionsRider.material.color.r;
                    optionsRiderG = optionsRider.material.color.g;
                    optionsRiderB = optionsRider.material.color.b;
                    highlightPosition = 4;
                    pagenumber = 3;
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 16 && canPress) //save the chosen color
                {
                    // Save stores the material colour, which was set from the working channels
                    // earlier in this frame.
                    PlayerPrefs.SetFloat("riderR", optionsRider.material.color.r);
                    PlayerPrefs.SetFloat("riderG", optionsRider.material.color.g);
                    PlayerPrefs.SetFloat("riderB", optionsRider.material.color.b);

                    highlightPosition = 4;
                    pagenumber = 3;

                    // The logo is re-evaluated only when a colour is stored (save or reset), so
                    // previewing (0, 1, 0) without saving leaves the logo as it was.
                    if (optionsRiderR == 0 && optionsRiderG == 1 && optionsRiderB == 0)
                    {
                        logoImage.material = logoEgg;
                    }
                    else
                    {
                        logoImage.material = logoReal;
                    }
                }
            }
        }

        #endregion pagenumber = 4 - the rider color change



        #region pagenumber = 7 - are you sure? yes/no - reset high score

        else if (pagenumber == 7)
        {
            // Reset confirmation, shown over the options backdrop with the rider preview.
            mainMenu.enabled = false;

            highScoreText.enabled = false;
            howTo1.enabled = false;
            closeWindow.enabled = false;
            optionsScreen.enabled = true;
            creditScreen.enabled = false;
            creditStuff1.enabled = false;
            creditStuff2.enabled = false;
            soundOnOffText.renderer.enabled = false;
            optionsScreenText1.enabled = false;
            optionsScreenText2.enabled = false;
            optionsScreenText3.enabled = false;
            optionsScreenText4.enabled = false;
            optionsRider.enabled = true;
            riderColorText01.enabled = false;
            riderColorText02.enabled = false;
            riderColorText03.enabled = false;
            riderColorText04.enabled = false;
            riderColorText05.enabled = false;
            riderColorText06.enabled = false;
            riderColorText07.enabled = false;
            riderColorText08.enabled = false;
            riderColorText09.enabled = false;
            riderColorText10.enabled = false;
            riderColorText11.enabled = false;
            riderColorText12.enabled = false;
            R00.renderer.enabled = false;
            R01.renderer.enabled = false;
            R02.renderer.enabled = false;
            R03.renderer.enabled = false;
            R04.renderer.enabled = false;
            R05.renderer.enabled = false;
            R06.renderer.enabled = false;
            R07.renderer.enabled = false;
            R08.renderer.enabled = false;
            R09.renderer.enabled = false;
            R10.renderer.enabled = false;
            G00.renderer.enabled = false;
            G01.renderer.enabled = false;
            G02.renderer.enabled = false;
            G03.renderer.enabled = false;
            G04.renderer.enabled = false;
            G05.renderer.enabled = false;
            G06.renderer.enabled = false;
            G07.renderer.enabled = false;
            G08.renderer.enabled = false;
            G09.renderer.enabled = false;
            G10.renderer.enabled = false;
            B00.renderer.enabled = false;
            B01.renderer.enabled = false;
            B02.renderer.enabled = false;
            B03.renderer.enabled = false;
            B04.renderer.enabled = false;
            B05.renderer.enabled = false;
            B06.renderer.enabled = false;
            B07.renderer.enabled = false;
            B08.renderer.enabled = false;
            B09.renderer.enabled = false;
            B10.renderer.enabled = false;
            R.renderer.enabled = false;
            G.renderer.enabled = false;
            B.renderer.enabled = false;
            areYouSureText1.enabled = true;
            areYouSureText2.enabled = true;
            areYouSureText3.enabled = true;
            areYouSureText4.enabled = true;

            logoImage.enabled = false;
            howToPlayText.enabled = false;
            start.enabled = false;
            options.enabled = false;
            this.renderer.enabled = false;

            if (Input.GetButtonDown("Back")) //same as pressing "no"
            {
                pagenumber = 3;
                // Returns with the reset entry highlighted.
                highlightPosition = 7;
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 17 && canPress) //yes
                {
                    // Yes sets the high score and record distance to zero, both in PlayerPrefs and
                    // in the PlayerScript statics.
                    PlayerPrefs.SetFloat("High Score", 0);
                    PlayerScript.highScore = 0;

                    PlayerPrefs.SetFloat("Record Distance", 0);
                    PlayerScript.recordDistance = 0;

                    pagenumber = 3;
                    canPress = false;

                    click.Play();
                    highlightPosition = 7;

                    // The rider colour goes back to the defaults recorded in Start, and the
                    // preview, the working channels and the logo are refreshed from them.
                    PlayerPrefs.SetFloat("riderR", PlayerPrefs.GetFloat("defaultRiderR"));
                    PlayerPrefs.SetFloat("riderG", PlayerPrefs.GetFloat("defaultRiderG"));
                    PlayerPrefs.SetFloat("riderB", PlayerPrefs.GetFloat("defaultRiderB"));

                    optionsRider.material.color = new Color(PlayerPrefs.GetFloat("riderR"), PlayerPrefs.GetFloat("riderG"), PlayerPrefs.GetFloat("riderB"));
                    optionsRiderR = optionsRider.material.color.r;
                    optionsRiderG = optionsRider.material.color.g;
                    optionsRiderB = optionsRider.material.color.b;

                    if (optionsRiderR == 0 && optionsRiderG == 1 && optionsRiderB == 0)
                    {
                        logoImage.material = logoEgg;
                    }
                    else
                    {
                        logoImage.material = logoReal;
                    }
					
					// Continues go back to 4, both in the preference and in the static.
					PlayerPrefs.SetInt("continuesLeft", 4);
					PlayerScript.continuesLeft = 4;
                }
            }

            if (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || Input.GetMouseButtonDown(0))
            {
                if (highlightPosition == 18 && canPress) //no
                {
                    // No only returns to options.
                    pagenumber = 3;
                    canPress = false;
                    click.Play();
                    highlightPosition = 7;

                }
            }
        }

        #endregion pagenumber = 7 - restore factory defaults? yes/no




        #region pagenumber = 0 - the credits

        else if (pagenumber == 0)
        {
            // Credits page. The colour bars and swatches are not set here; they keep the hidden
            // state left by options, which is the only page that opens the credits.
            mainMenu.enabled = false;

            highScoreText.enabled = false;
            howTo1.enabled = false;
            closeWindow.enabled = false;
            optionsScreen.enabled = false;
            creditScreen.enabled = true;
            creditStuff1.enabled = true;
            creditStuff2.enabled = true;

            logoImage.enabled = false;
            howToPlayText.enabled = false;
            start.enabled = false;
            options.enabled = false;

            optionsScreenText1.enabled = false;
            optionsScreenText2.enabled = false;
            optionsScreenText3.enabled = false;
            optionsScreenText4.enabled = false;
            soundOnOffText.renderer.enabled = false;
            optionsRider.enabled = false;

            areYouSureText1.enabled = false;
            areYouSureText2.enabled = false;
            areYouSureText3.enabled = false;
            areYouSureText4.enabled = false;

            this.renderer.enabled = false;

            // Back, Jump or Start leave at once; a mouse click also needs canPress and a highlight
            // other than 0. The scroll is reset so the credits replay from the bottom next time.
            if (Input.GetButtonDown("Back") || (Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") || (Input.GetMouseButtonDown(0) && canPress && highlightPosition != 0)))
            {
                creditScroll.position = new Vector3(0, -2f, -3.3f);
                pagenumber = 3;
                canPress = false;
                click.Play();
            }
        }
        #endregion




        #region sounds on and off

        // Applied every frame, so a toggle on page 3 takes effect in the same frame.
        if (soundOnOffState) { AudioListener.volume = 1; }
        else { AudioListener.volume = 0; }

        #endregion sounds on and off
        
        #endregion what to do about transition



        #region highlight stuff

        // Any movement on these axes turns highlight colouring on.
        if (Input.GetAxis("Horizontal 3") != 0 || Input.GetAxis("Vertical 3") != 0)
        {
            menuHighlights = true;
        }

        // High lights

        if (highlightPosition == 1 && menuHighlights)  { howToPlayText.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { howToPlayText.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }

        // Each item shows menuColor[1] while it is the highlight and colouring is on, and
        // menuColor[0] otherwise. This runs every frame, whatever page is shown.
        if (highlightPosition == 2 && menuHighlights)  { start.material.color            = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { start.material.color            = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }

        if (highlightPosition == 3 && menuHighlights)  { options.material.color          = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { options.material.color          = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }
        
        if (highlightPosition == 4 && menuHighlights)  { optionsScreenText1.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { optionsScreenText1.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }
        
        if (highlightPosition == 5 && menuHighlights)  { optionsScreenText2.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { optionsScreenText2.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }
        
        if (highlightPosition == 6 && menuHighlights)  { optionsScreenText3.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { optionsScreenText3.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }
        
        if (highlightPosition == 7 && menuHighlights)  { optionsScreenText4.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { optionsScreenText4.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }
        
        if (highlightPosition == 8  && menuHighlights) { closeWindow.material.color      = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { closeWindow.material.color      = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }
        
        // When not highlighted, the colour arrows fall back to pure red, green or blue, matching
        // their channel, instead of menuColor[0].
        if (highlightPosition == 9  && menuHighlights) { riderColorText02.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText02.material.color = new Color (1, 0, 0, 1); }
        
        if (highlightPosition == 10 && menuHighlights) { riderColorText03.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText03.material.color = new Color (1, 0, 0, 1); }
        
        if (highlightPosition == 11 && menuHighlights) { riderColorText05.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText05.material.color = new Color (0, 1, 0, 1); }
        
        if (highlightPosition == 12 && menuHighlights) { riderColorText06.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText06.material.color = new Color (0, 1, 0, 1); }
        
        if (highlightPosition == 13 && menuHighlights) { riderColorText08.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText08.material.color = new Color (0, 0, 1, 1); }
        
        if (highlightPosition == 14 && menuHighlights) { riderColorText09.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText09.material.color = new Color (0, 0, 1, 1); }

        if (highlightPosition == 15 && menuHighlights) { riderColorText10.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText10.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }

        if (highlightPosition == 16 && menuHighlights) { riderColorText12.material.color = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { riderColorText12.material.color = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }

        if (highlightPosition == 17 && menuHighlights) { areYouSureText2.material.color  = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { areYouSureText2.material.color  = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }

        if (highlightPosition == 18 && menuHighlights) { areYouSureText4.material.color  = new Color (menuColor[1].r, menuColor[1].g, menuColor[1].b, 1); }
        else                                           { areYouSureText4.material.color  = new Color (menuColor[0].r, menuColor[0].g, menuColor[0].b, 1); }

        #endregion highlight stuff




        #region sort out the hightlight position

        // Moves the highlight one step per stick push past ±0.5 on Horizontal 3 or Vertical 3. The
        // cases form a grid for each page; for example, on options 4, 5, 6 and 7 go down in order,
        // and any of them goes right to 8.
        switch (highlightPosition)
        {
            case 1: //training mode selected
                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 2;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Normal ride sits between the other two: left goes to training, right to options.
            case 2: //normal ride selected
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 1;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 3;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Options entry: left goes back to normal ride.
            case 3: //options selected
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 2;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Rider colour entry: down goes to sound, right to close.
            case 4: //rider color highlighted
                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 5;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 8;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Sound entry: up to 4, down to 6, right to close.
            case 5: //sound on/off highlighted
                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 4;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 6;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 8;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Credits entry: up to 5, down to 7, right to close.
            case 6: //the credits button highlighted
                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 5;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 7;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 8;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Reset entry is the bottom of the list: up to 6, right to close.
            case 7: //reset high score
                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 6;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 8;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // The close button leads left to rider colour at 4.
            case 8: //x selected
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 4;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Colour page grid: each row has a left arrow (odd) and a right arrow (even), rows run
            // red, green, blue, and cancel 15 and save 16 sit below.
            case 9: //rider color red left highlighted
                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 10;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 11;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Red up arrow: left to 9, down to the green up arrow at 12.
            case 10: //rider color red right highlighted
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 9;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 12;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Green down arrow: right to 12, up to 9, down to 13.
            case 11: //rider color green left highlighted
                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 12;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 9;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 13;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Green up arrow: left to 11, up to 10, down to 14.
            case 12: //rider color green right highlighted
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 11;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 10;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 14;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Blue down arrow: right to 14, up to 11, down to cancel.
            case 13: //rider color blue left highlighted
                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 14;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 11;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 15;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Blue up arrow: left to 13, up to 12, down to save.
            case 14: //rider color blue right highlighted
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 13;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 12;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") < -.5f && canNavigate)
                {
                    highlightPosition = 16;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Cancel: right to save, up to the blue down arrow.
            case 15: //cancel selected
                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 16;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 13;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Save: left to cancel, up to the blue up arrow.
            case 16: //save selected
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 15;
                    canNavigate = false;
                    click.Play();
                }

                if (Input.GetAxis("Vertical 3") > .5f && canNavigate)
                {
                    highlightPosition = 14;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // Yes and no sit side by side, so only the horizontal axis moves between them.
            case 17: //restore factory defaults? yes
                if (Input.GetAxis("Horizontal 3") > .5f && canNavigate)
                {
                    highlightPosition = 18;
                    canNavigate = false;
                    click.Play();
                }
                break;





            // No: left goes to yes.
            case 18: //restore factory defaults? no
                if (Input.GetAxis("Horizontal 3") < -.5f && canNavigate)
                {
                    highlightPosition = 17;
                    canNavigate = false;
                    click.Play();
                }
                break;
        }

        //allow navigating
        if (Input.GetAxis("Horizontal 3") > -.2f && Input.GetAxis("Horizontal 3") < .2f && Input.GetAxis("Vertical 3") > -.2f && Input.GetAxis("Vertical 3") < .2f && canNavigate == false)
        {
            // Both axes must come back within ±0.2 before another step. Holding 0.8 right moves
            // once, and easing back to 0.3 after a push does not re-arm the latch.
            canNavigate = true;
        }

        // to allow presses
        if (!Input.GetButton("Jump") && !Input.GetButtonDown("Start") && !Input.GetMouseButton(0))
        {
            // canPress comes back once Jump and mouse button 0 are up and Start was not pressed
            // this frame.
            canPress = true;
        }

        #endregion sort out the hightlight position

        


        #region allow mouse input

        // Mouse hover only runs while no finger is down and touch has not turned canMouse off.
        if (canMouse && Input.touchCount == 0)
        {
            if (pagenumber == 1)
            {
                // A collider set for each page stops the ray from hitting items on hidden pages.
                // Pages 0 and 2 match no branch and leave the colliders as they were.
                menu1.enabled = true;
                menu2.enabled = true;
                menu3.enabled = true;
                menu4.enabled = false;
                menu5.enabled = false;
                menu6.enabled = false;
                menu7.enabled = false;
                menu8.enabled = false;
                menu9.enabled = false;
                menu10.enabled = false;
                menu11.enabled = false;
                menu12.enabled = false;
                menu13.enabled = false;
                menu14.enabled = false;
                menu15.enabled = false;
                menu16.enabled = false;
                menu17.enabled = false;
                menu18.enabled = false;

            }
            else if (pagenumber == 3)
            {
                menu1.enabled = false;
                menu2.enabled = false;
                menu3.enabled = false;
                menu4.enabled = true;
                menu5.enabled = true;
                menu6.enabled = true;
                menu7.enabled = true;
                menu8.enabled = true;
                menu9.enabled = false;
                menu10.enabled = false;
                menu11.enabled = false;
                menu12.enabled = false;
                menu13.enabled = false;
                menu14.enabled = false;
                menu15.enabled = false;
                menu16.enabled = false;
                menu17.enabled = false;
                menu18.enabled = false;
            }
            else if (pagenumber == 4)
            {
                menu1.enabled = false;
                menu2.enabled = false;
                menu3.enabled = false;
                menu4.enabled = false;
                menu5.enabled = false;
                menu6.enabled = false;
                menu7.enabled = false;
                menu8.enabled = false;
                menu9.enabled = true;
                menu10.enabled = true;
                menu11.enabled = true;
                menu12.enabled = true;
                menu13.enabled = true;
                menu14.enabled = true;
                menu15.enabled = true;
                menu16.enabled = true;
                menu17.enabled = false;
                menu18.enabled = false;
            }
            else if (pagenumber == 7)
            {
                menu1.enabled = false;
                menu2.enabled = false;
                menu3.enabled = false;
                menu4.enabled = false;
                menu5.enabled = false;
                menu6.enabled = false;
                menu7.enabled = false;
                menu8.enabled = false;
                menu9.enabled = false;
                menu10.enabled = false;
                menu11.enabled = false;
                menu12.enabled = false;
                menu13.enabled = false;
                menu14.enabled = false;
                menu15.enabled = false;
                menu16.enabled = false;
                menu17.enabled = true;
                menu18.enabled = true;
            }

            // Ray from the pointer through the main camera. The first collider hit is matched by
            // GameObject name, so renaming those objects stops hover from finding them.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit) && hit.collider != null)
            {
                // The != test makes the click play once when the pointer arrives on an item, not
                // on every frame it stays there.
                if (hit.collider.gameObject.name == "How to play - text" && pagenumber == 1 && highlightPosition != 1)
                {
                    menuHighlights = true;
                    highlightPosition = 1;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "Start! - text" && pagenumber == 1 && highlightPosition != 2)
                {
                    menuHighlights = true;
                    highlightPosition = 2;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "Options - text" && pagenumber == 1 && highlightPosition != 3)
                {
                    menuHighlights = true;
                    highlightPosition = 3;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "optionsScreenText1" && pagenumber == 3 && highlightPosition != 4)
                {
                    menuHighlights = true;
                    highlightPosition = 4;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "optionsScreenText2" && pagenumber == 3 && highlightPosition != 5)
                {
                    menuHighlights = true;
                    highlightPosition = 5;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "optionsScreenText3" && pagenumber == 3 && highlightPosition != 6)
                {
                    menuHighlights = true;
                    highlightPosition = 6;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "optionsScreenText4" && pagenumber == 3 && highlightPosition != 7)
                {
                    menuHighlights = true;
                    highlightPosition = 7;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "x" && pagenumber == 3 && highlightPosition != 8)
                {
                    menuHighlights = true;
                    highlightPosition = 8;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText02" && pagenumber == 4 && highlightPosition != 9)
                {
                    menuHighlights = true;
                    highlightPosition = 9;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText03" && pagenumber == 4 && highlightPosition != 10)
                {
                    menuHighlights = true;
                    highlightPosition = 10;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText05" && pagenumber == 4 && highlightPosition != 11)
                {
                    menuHighlights = true;
                    highlightPosition = 11;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText06" && pagenumber == 4 && highlightPosition != 12)
                {
                    menuHighlights = true;
                    highlightPosition = 12;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText08" && pagenumber == 4 && highlightPosition != 13)
                {
                    menuHighlights = true;
                    highlightPosition = 13;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText09" && pagenumber == 4 && highlightPosition != 14)
                {
                    menuHighlights = true;
                    highlightPosition = 14;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText10" && pagenumber == 4 && highlightPosition != 15)
                {
                    menuHighlights = true;
                    highlightPosition = 15;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "riderColorText12" && pagenumber == 4 && highlightPosition != 16)
                {
                    menuHighlights = true;
                    highlightPosition = 16;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "areYouSureText2" && pagenumber == 7 && highlightPosition != 17)
                {
                    menuHighlights = true;
                    highlightPosition = 17;
                    click.Play();
                }
                else if (hit.collider.gameObject.name == "areYouSureText4" && pagenumber == 7 && highlightPosition != 18)
                {
                    menuHighlights = true;
                    highlightPosition = 18;
                    click.Play();
                }
            }
        }

        #endregion

        // Input mode is decided last, in rising priority: gamepad axes or buttons give 3, keys or
        // mouse motion give 2, and any touch gives 1. The top of the next Update reads the result.
        if (Input.GetAxis("Horizontal 3") != 0 || Input.GetAxis("Vertical 3") != 0 || Input.GetButtonDown("Jump") || Input.GetButtonDown("Start"))
        {
            controlMethod = 3;
        }

        // Keyboard keys, or any mouse motion, override the gamepad value.
        if (Input.GetKey("w") || Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || Input.GetKey("up") || Input.GetKey("down") || Input.GetKey("left") || Input.GetKey("right")
        || Input.GetAxis("Mouse Y") != 0 || Input.GetAxis("Mouse X") != 0 || Input.GetKey("space") || Input.GetKey("enter"))
        {
            controlMethod = 2;
        }

        // A touch overrides both, which switches hover and highlight colouring off from the next
        // frame.
        if (Input.touchCount > 0)
        {
            controlMethod = 1;
        }
    }

    /// <summary>
    /// Runs once per physics step, so these motions advance by fixed amounts per step, not per
    /// rendered frame.
    /// </summary>
    void FixedUpdate()
    {
        // Moves 0.2 per step until z <= -10. Starting from the z = 2 set in Start, that takes 60
        // steps.
        if (camera.position.z > -10) { camera.position -= new Vector3(0, 0, .2f); }

        // The rider preview turns 0.4 degrees per step, making a full turn every 900 steps.
        optionsRiderTransform.eulerAngles += new Vector3(0, .4f, 0);

        if (pagenumber == 0)
        {
            // The credits rise 0.04 per step. Starting from y = -2, they reach 41 after about 1075
            // steps and then return to options on their own.
            creditScroll.position += new Vector3(0, .04f, 0);
            // && binds tighter than ||, so canPress gates only Start. Reaching the top, or
            // pressing Jump, returns regardless.
            if (creditScroll.position.y >= 41 || Input.GetButtonDown("Jump") || Input.GetButtonDown("Start") && canPress)
            {
                creditScroll.position = new Vector3(0, -2f, -3.3f);
                pagenumber = 3;
                canPress = false;
            }
        }
    }
}
