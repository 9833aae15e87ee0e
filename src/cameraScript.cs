using UnityEngine;

public class cameraScript : MonoBehaviour
{
	public AudioSource aliveMusic;
	public AudioSource deadMusic;
	public AudioSource trainingMusic;
	public bool deadYet;
	public bool isPaused;
	
	// Use this for initialization
	void Start ()
	{
		if(MovingRigScript.isTraining)
		{
			trainingMusic.Play();
		}
		else
		{
			aliveMusic.Play();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Music switches only when the sound preference holds 5.
		if(!MovingRigScript.isGoing && !deadYet && PlayerPrefs.GetInt("sound") == 5)
		{
			deadMusic.Play();
			deadYet = true;
		}
		
		// Pausing is detected from timeScale being 0, and only alive music is paused and resumed,
		// so training, which never plays it, leaves the music alone.
		if(!isPaused && Time.timeScale == 0 && PlayerPrefs.GetInt("sound") == 5 && !MovingRigScript.isTraining)
		{
			isPaused = true;
			aliveMusic.Pause();
		}
		if(isPaused && Time.timeScale > 0 && PlayerPrefs.GetInt("sound") == 5)
		{
			isPaused = false;
			aliveMusic.Play();
		}
	}
	
	void FixedUpdate()
	{
		if(!MovingRigScript.isGoing)
		{
			// Alive music fades out at 0.05 per step on crash and back in up to 0.5 while going.
			aliveMusic.volume -= 0.05f;
		}
		else
		{
			aliveMusic.volume = Mathf.Min((aliveMusic.volume + 0.02f), 0.5f);
		}
		
		if(MovingRigScript.isGoing)
		{
			deadMusic.volume -= 0.01f;
			// Resetting deadYet lets the crash music play again on the next crash.
			deadYet = false;
		}
		else deadMusic.volume = 0.5f; //small hack
	}
}
