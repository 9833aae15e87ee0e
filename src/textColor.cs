using UnityEngine;

public class textColor : MonoBehaviour
{
	public float red;
	public float green;
	public float blue;

	// Use this for initialization
	void Start ()
	{
		// Set once at start; later changes to the fields have no effect.
		renderer.material.color = new Color(red, green, blue);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
