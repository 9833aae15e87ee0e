using UnityEngine;

public class WhooshScript : MonoBehaviour
{
	public bool hasWhooshed;
	public AudioSource whooshSound;
	
	// Use this for initialization
	void Start ()
	{
		hasWhooshed = false;
		whooshSound.volume = 0.5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Plays once when the player comes within 15 units; pitch is random between 1 and 2.
		if(transform.position.x <= MovingRigScript.playerX + 15 && !hasWhooshed)
		{
			whooshSound.pitch = Random.value + 1.0f;
			whooshSound.Play();
			hasWhooshed = true;
		}
	}
}
