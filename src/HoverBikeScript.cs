/*
 * Bobs this object along local y as a sine wave of ±0.25, about 1.6 times a second.
 */
using UnityEngine;
using System;

public class HoverBikeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(0, (float)Math.Sin(Time.time * 10) * 0.25f, 0);
	}

}
