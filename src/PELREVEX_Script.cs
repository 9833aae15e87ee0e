/*
 * Plays the intro splash, then loads the menus scene. Each physics step slides the smoke and fade
 * objects and raises the black overlay's alpha. Once fade3 reaches a set height, the scene
 * switches. Jump, Start or a touch skips ahead at any time.
 */
using UnityEngine;

public class PELREVEX_Script : MonoBehaviour {
	
	public Transform purpleSmoke;
	public Transform purpleSmoke2;
	public Transform fade1;
	public Transform fade2;
	public Transform fade3;
	public Renderer fadeToBlack;
	public float fadeAmount;
	public Renderer loadingText;

	// Use this for initialization
	void Start () {
		
		// A stored value of 5 turns sound on and 7 turns it off; any other value leaves the
		// setting unchanged.
		if (PlayerPrefs.GetInt("sound") == 5) MenuScript.soundOnOffState = true;
		else if (PlayerPrefs.GetInt("sound") == 7) MenuScript.soundOnOffState = false;
		
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetButtonDown("Jump") || Input.GetButtonDown("Start")) {
			loadingText.enabled = true;
			MenuScript.menuHighlights = true;
			Application.LoadLevel("menus");
		}
		
		// A skip by touch turns menu highlights off, while a skip by button turns them on.
		if (Input.touchCount > 0) {
			loadingText.enabled = true;
			MenuScript.menuHighlights = false;
			Application.LoadLevel("menus");
		}
		
	}
	
	void FixedUpdate() {
		purpleSmoke.position += new Vector3(-0.1f,0.01f,0);
		purpleSmoke2.position += new Vector3(-0.04f,0.003f,0);
		fade1.position += new Vector3(-0.1f,0,0);
		fade2.position += new Vector3(0.1f,0,0);
		fade3.position += new Vector3(0,0.1f,0);
		// Alpha rises by 0.01 each step, and Max keeps it from going below zero.
		fadeToBlack.material.color = new Color(0,0,0,Mathf.Max(0,fadeAmount));
		fadeAmount += 0.01f;
		
		if (fade3.position.y >= 2.78f) {
			loadingText.enabled = true;
			MenuScript.menuHighlights = false;
			MenuScript.controlMethod = 0;
			Application.LoadLevel("menus");
		}
	}

}
