/*
 * Destroys this tile once it lies more than 70 units to the left of MovingRigScript.playerX.
 */
using UnityEngine;

public class KillTile : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x < MovingRigScript.playerX - 70) Destroy(gameObject);
	}
}
