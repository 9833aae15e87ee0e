using UnityEngine;

public class lavaFlowScript : MonoBehaviour
{
	public float offset;
	public Transform lavaRoot;

	void Start ()
	{
		offset = 0;
	}
	
	void Update ()
	{
	}
	
	void FixedUpdate () //for physics, prevents variable speed issue due to unity rendering
	{
		// Offset follows player distance in x so the texture tracks the track, plus a slow
		// constant drift.
		renderer.material.SetTextureOffset("_MainTex", (new Vector2(offset*2 + -MovingRigScript.playerX/10, offset)));
		offset = offset - 0.01f;
	}
}
