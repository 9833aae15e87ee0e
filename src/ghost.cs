/*
 * Hides the object until the player is within 15 units, then shows it blinking between its
 * original colour and 0.7 alpha while moving it along x by bikeSpeed each fixed step. It destroys
 * itself after travelling 25 units past its start.
 */
using UnityEngine;

public class ghost : MonoBehaviour
{
	//ghost disappears after it's far past them and bike will never see it.
	public Vector3 startPos;
	public bool isSeen;
	public float blink;
	public Color startColor;

	void Start ()
	{
		startPos = transform.position;
		renderer.enabled = false;
		isSeen = false;
		startColor = renderer.material.color;
	}
	void Update ()
	{
		if(transform.position.x <= MovingRigScript.playerX + 15)
		{
			isSeen = true;
		}
		
		blink = Mathf.Sin(Time.time*60);
		
		if(isSeen)
		{
			renderer.enabled = true;
			if(blink >= 0)
			{
				renderer.material.color = startColor;
			}
			else renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0.7f);
		}
	}
	
	void FixedUpdate ()
	{
		if(isSeen)
		{
			transform.position = transform.position + new Vector3(MovingRigScript.bikeSpeed,0,0);
		}
		
		if(transform.position.x >= startPos.x + 25)
		{
			Destroy(gameObject);
		}
	}
}
