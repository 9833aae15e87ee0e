using UnityEngine;

public class recordLineScript : MonoBehaviour
{

	
	// Use this for initialization
	void Start ()
	{
		transform.position = new Vector3(PlayerPrefs.GetFloat("Record Distance"), transform.position.y, transform.position.z);
		// No saved record or a training run parks the line at x = -20, behind the start.
		if(PlayerPrefs.GetFloat("Record Distance") == 0 || MovingRigScript.isTraining)
		{
			transform.position = new Vector3(-20f, transform.position.y, transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
