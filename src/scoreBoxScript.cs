using UnityEngine;

public class scoreBoxScript : MonoBehaviour
{ //score increment and once bike passes once it cannot increment again
	public float score;
	public bool hasScored;
	
	// Use this for initialization
	void Start ()
	{
		hasScored = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Matches the collider by object name "player"; hasScored stops repeat entries adding
		// again.
		if(other.gameObject.name == "player" && !hasScored)
		{
			PlayerScript.score = PlayerScript.score + score;
			hasScored = true;
		}
	}
}
