/*
 * One component drives several on-screen displays, each instance picking its role through its bool
 * flags. Start loads the saved high score and record distance from PlayerPrefs into PlayerScript's
 * static fields, and Update walks the flags in a fixed order so only the first true flag's display
 * runs. The final score and final distance displays compare against those records and save new
 * ones outside training, while the lives display flashes red or green and FixedUpdate fades it
 * back.
 */
using UnityEngine;

public class ScoreDisplayScript : MonoBehaviour
{	//Works by having multiple ScoreDisplay objects in the game all based off of when bool is true.
	//low efficiency, however each display requires unique custom behavior, best as one script not many.
	//Handles score and distance

	public float score;
	public float distance;
	public bool isScore;
	public bool isFinalScore;
	public bool isHighScore;
	public bool newHighScore;
	public bool isInGameHighScore;
	public bool isLives;
	public bool isHealth;
	public int healthBlock;
	public bool isDistance;
	public bool isFinalDistance;
	public bool newRecordDistance;
	public bool isRecordDistanceLine;
	public bool isContinueBlock;
	public bool isNextContinue;
	public static bool flashRed;
	public static bool flashGreen;
	public bool isFadingRed;
	public bool isFadingGreen;
	public float fadingValue;
	public Color startColor;
	public Material[] continueBlockMaterial;

	void Start ()
	{
		newHighScore = false;
		newRecordDistance = false;
		
		PlayerScript.highScore = PlayerPrefs.GetFloat("High Score");
		PlayerScript.recordDistance = PlayerPrefs.GetFloat("Record Distance");
		// PlayerPrefs returns 0 for a missing key, so with no saved high score this display is
		// hidden.
		if(isHighScore && PlayerScript.highScore <= 0)
		{
			renderer.enabled = false;
		}
		
		if(isFinalDistance)
		{
			// Distance is divided by 1000 and truncated to two decimals: 12345 gives Floor(1234.5)
			// = 1234, then 12.34km.
			GetComponent<TextMesh>().text = ((Mathf.Floor(PlayerPrefs.GetFloat("Record Distance") / 10) / 100)).ToString() + "km";
		}
		
		startColor = GetComponent<TextMesh>().color;
		
		if(isRecordDistanceLine)
		{
			GetComponent<TextMesh>().text = ((Mathf.Floor(PlayerPrefs.GetFloat("Record Distance") / 10) / 100)).ToString() + "km";
		}
	}
	
	void Update ()
	{
		// Once the score falls below the stored high score, the final-score text goes back to the
		// Score / High form.
		if(PlayerScript.score < PlayerScript.highScore)
		{
			newHighScore = false;
		}
		if(distance < PlayerScript.recordDistance)
		{
			newRecordDistance = false;
		}
		if(isScore) //seperate for faster speed
		{
			// Example: playerX 500 gives Round(20) - 6 = 14, times 10 = 140; playerX 100 gives
			// Round(4) - 6 = -2, clamped to 0.
			score = (Mathf.Max(0, (Mathf.Round(MovingRigScript.playerX / 25) - 6)) * 10); //math to calculate score from block distance
			GetComponent<TextMesh>().text = PlayerScript.score.ToString("n0");
		}
		else 
		{
		if(isDistance)
		{
			 distance = MovingRigScript.playerX;
			 GetComponent<TextMesh>().text = ((Mathf.Floor(distance / 10) / 100)).ToString() + "km";
		}
		else{
		
		if(isFinalScore)
		{
			score = (Mathf.Max(0, (Mathf.Round(MovingRigScript.playerX / 25) - 6)) * 10); //math to calculate score from block distance
			// Skipped once a new high score is shown, so the New High Score text stays on later
			// frames.
			if(!newHighScore)
			{
				GetComponent<TextMesh>().text = "Score: " + PlayerScript.score.ToString("n0") + " / High: " + PlayerScript.highScore.ToString("n0");
			}
			// After highScore takes the score, this is false until the score grows again, so the
			// record is saved only when beaten.
			if(PlayerScript.score > PlayerScript.highScore && !MovingRigScript.isTraining)
			{
				PlayerScript.highScore = PlayerScript.score;
				GetComponent<TextMesh>().text = "New High Score! " + PlayerScript.score.ToString("n0");
				newHighScore = true;
				PlayerPrefs.SetFloat("High Score", PlayerScript.score);
			}
		}
		else
		{
		if(isFinalDistance)
		{
			distance = MovingRigScript.playerX;
			// Using >= keeps this branch running on later frames, since recordDistance now equals
			// distance, so the New Best text stays and the value is saved again each frame.
			if(distance >= PlayerScript.recordDistance && !MovingRigScript.isTraining)
			{
				PlayerScript.recordDistance = distance;
				newRecordDistance = true;
				PlayerPrefs.SetFloat("Record Distance", distance);
				GetComponent<TextMesh>().text = "New Best Distance! " + (Mathf.Floor(distance / 10) / 100).ToString() + "km";
			}
			else
			{
				GetComponent<TextMesh>().text = "Distance: " + (Mathf.Floor(distance / 10) / 100).ToString() + "km / Best: " + (Mathf.Floor(PlayerScript.recordDistance / 10) / 100).ToString() + "km";
			}
		}
		else
		{
		
		if(isRecordDistanceLine)
		{
			
		}
		else
		{
		if(isHighScore)
		{
			GetComponent<TextMesh>().text = "High Score: " + PlayerScript.highScore.ToString("n0");
		}
		else{
		
		if(isInGameHighScore)
		{
			GetComponent<TextMesh>().text = PlayerScript.highScore.ToString();
		}
		else{
		
		if(isLives)
		{
			GetComponent<TextMesh>().text = PlayerScript.lives.ToString();
			
			if(flashRed)
			{
				GetComponent<TextMesh>().color = new Color(1,0,0);
				flashRed = false;
				isFadingRed = true;
				fadingValue = 0;
			}
			if(flashGreen)
			{
				GetComponent<TextMesh>().color = new Color(0,1,0);
				flashGreen = false;
				isFadingGreen = true;
				fadingValue = 0;
			}
		}
		else{
		
		if(isHealth) //block visibility and colour based on lives left
		{
			// A block shows while its healthBlock is at most lives + 1: with 2 lives, blocks 1 to
			// 3 are visible.
			if(MovingRigScript.isGoing && healthBlock <= PlayerScript.lives + 1 && !MovingRigScript.isTraining)
			{
				renderer.enabled = true;
			}
			else renderer.enabled = false;
			
			switch (PlayerScript.lives) 
			{
				case 0: renderer.material.color = new Color(1.0f, 0.0f, 0.0f, 1.0f); break;
				case 1: renderer.material.color = new Color(1.0f, 0.5f, 0.0f, 1.0f); break;
				case 2: renderer.material.color = new Color(1.0f, 1.0f, 0.0f, 1.0f); break;
				case 3: renderer.material.color = new Color(0.0f, 1.0f, 0.0f, 1.0f); break;
				case 4: renderer.material.color = new Color(0.0f, 1.0f, 0.5f, 1.0f); break;
				case 5: renderer.material.color = new Color(0.0f, 1.0f, 1.0f, 1.0f); break;
				case 6: renderer.material.color = new Color(0.0f, 0.5f, 1.0f, 1.0f); break;
				case 7: renderer.material.color = new Color(0.0f, 0.0f, 1.0f, 1.0f); break;
 			}
		}
		else{
		
		if(isContinueBlock) //display based on continues left
		{
			// Blocks numbered above the continues left use material 1: with 2 continues, blocks 3
			// and up use it, so the array needs at least two entries.
			if(PlayerScript.continuesLeft < healthBlock)
			{
				renderer.material = continueBlockMaterial[1];
			}
			else renderer.material = continueBlockMaterial[0];
		}
		else{
		
		if(isNextContinue) //time until next free continue as h:mm:ss
		{
			if(PlayerScript.continuesLeft >= 4)
			{
				renderer.enabled = false;
			}
			// Hours is only the hours part of the TimeSpan, so 1 h 5 min 9 s gives 1:05:09 and
			// whole days are not shown.
			var hourString = string.Format("{0:D1}:{1:D2}:{2:D2}", PlayerScript.nextContinueTimeLeft.Hours, PlayerScript.nextContinueTimeLeft.Minutes, PlayerScript.nextContinueTimeLeft.Seconds);
			GetComponent<TextMesh>().text = "Free continue in " + hourString;
		}
		}}}}}}}}}
		}
	}
	
	void FixedUpdate()
	{
		if(isFadingRed)
		{
			// Fade runs 50 fixed steps of 0.02 from red back to startColor; red and green share
			// fadingValue.
			if(fadingValue >= 1)
			{
				isFadingRed = false;
			}
			fadingValue += 0.02f;
			GetComponent<TextMesh>().color = Color.Lerp(new Color(1,0,0), startColor, fadingValue);
		}
		
		if(isFadingGreen)
		{
			// When both fades are active, each adds 0.02 to the shared value per tick and the
			// green lerp, applied last, sets the colour.
			if(fadingValue >= 1)
			{
				isFadingGreen = false;
			}
			fadingValue += 0.02f;
			GetComponent<TextMesh>().color = Color.Lerp(new Color(0,1,0), startColor, fadingValue);
		}
	}
}
