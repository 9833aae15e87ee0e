/*
 * Fades a black overlay from opaque to transparent, lowering alpha by 0.01 each fixed step, about
 * 100 steps.
 */
using UnityEngine;

public class fadeToBlackScript : MonoBehaviour
{
	//fade out until black disappers
	public float fadeAlpha;
	
	void Start ()
	{
		fadeAlpha = 1;
		renderer.material.color = new Color(0,0,0,fadeAlpha);
	}
	
	void Update ()
	{
	}
	
	void FixedUpdate ()
	{
		if(fadeAlpha > 0)
		{
			renderer.material.color = new Color(0,0,0,fadeAlpha);
			fadeAlpha -= 0.01f;
		}
	}
}
