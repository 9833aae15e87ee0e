/*
 * When an object named "player" enters this trigger, the door sound plays and a flag is set; from
 * then on, every physics step disables the door's collider and lowers the door by 0.6 units.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public Transform doorTransform;
	public BoxCollider doorCollider;
	public bool isTriggered;
	public AudioSource doorSound;

	// Use this for initialization
	void Start () {
		isTriggered = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate () {
		if (isTriggered) {
			doorCollider.enabled = false;
			doorTransform.position += new Vector3(0, -0.6f, 0);
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == ("player")) {
			isTriggered = true;
			doorSound.Play();
		}
	}

}
