/*
 * Start switches the ground, wall and optional lava objects to their wire materials in training,
 * and FixedUpdate cycles each object's colour through a four-phase loop kept in static fields.
 * Ground and wall step their RGB channels by 0.005 and 0.004 per tick; lava keeps red at 1 and
 * ramps blue, then green, up and down by 0.006. Because the channels and phases are static, every
 * instance advances the same values, so two instances run the cycle twice as fast.
 */
using UnityEngine;

public class Tile1MaterialSwap : MonoBehaviour
{
	// swap materials at specified game conditions
	public Material groundTexture;
	public Material groundWire;
	public Material lavaTexture;
	public Material lavaWire;
	public Material wallTexture;
	public Material wallWire;
	public GameObject ground;
	public GameObject lava;
	public GameObject wall;
	public static float groundR;
	public static float groundG;
	public static float groundB;
	public static int groundPhase;
	public static float wallR;
	public static float wallG;
	public static float wallB;
	public static int wallPhase;
	public static float lavaR;
	public static float lavaG;
	public static float lavaB;
	public static int lavaPhase;
	void Start ()
	{
		if(MovingRigScript.isTraining)
		{
			ground.renderer.material = groundWire;
			wall.renderer.material = wallWire;
			if(lava != null)
			{
			lava.renderer.material = lavaWire;
			}
		}
		// Only groundPhase is reset here; the colour channels and other phases keep whatever
		// static values they already hold.
		groundPhase = 0;
	}
	void Update ()
	{
	}
	
	void FixedUpdate()
	{
		if(groundPhase == 0)
			{
				groundB += 0.005f;
				if(groundB >= 1)
				{
					groundPhase = 1;
				}
			}
			else if(groundPhase == 1)
			{
				groundG -= 0.005f;
				if(groundG <= 0)
				{
					groundPhase = 2;
				}
			}
			else if(groundPhase == 2)
			{
				groundR += 0.005f;
				if(groundR >= 1)
				{
					groundPhase = 3;
				}
			}
			else if(groundPhase == 3)
			{
				// Phase 3 moves red and blue down and green up together until green reaches 1,
				// then the loop starts over at phase 0.
				groundR -= 0.005f;
				groundG += 0.005f;
				groundB -= 0.005f;
				if(groundG >= 1)
				{
					groundPhase = 0;
				}
			}
				
			ground.renderer.material.color = new Color(groundR,groundG,groundB);
				
		if(wallPhase == 0)
			{
				wallB += 0.004f;
				if(wallB >= 1)
				{
					wallPhase = 1;
				}
			}
			else if(wallPhase == 1)
			{
				wallG -= 0.004f;
				if(wallG <= 0)
				{
					wallPhase = 2;
				}
			}
			else if(wallPhase == 2)
			{
				wallR += 0.004f;
				if(wallR >= 1)
				{
					wallPhase = 3;
				}
			}
			else if(wallPhase == 3)
			{
				wallR -= 0.004f;
				wallG += 0.004f;
				wallB -= 0.004f;
				if(wallG >= 1)
				{
					wallPhase = 0;
				}
			}
				
			wall.renderer.material.color = new Color(wallR,wallG,wallB);
				
		if(lavaPhase == 0)
			{
				lavaB += 0.006f;
				if(lavaB >= 1)
				{
					lavaPhase = 1;
				}
			}
			else if(lavaPhase == 1)
			{
				lavaB -= 0.006f;
				if(lavaB <= 0)
				{
					lavaPhase = 2;
				}
			}
			else if(lavaPhase == 2)
			{
				lavaG += 0.006f;
				if(lavaG >= 1)
				{
					lavaPhase = 3;
				}
			}
			else if(lavaPhase == 3)
			{
				lavaG -= 0.006f;
				if(lavaG <= 0)
				{
					lavaPhase = 0;
				}
			}
				
			if(lava != null)
			{
			lava.renderer.material.color = new Color(1,lavaG,lavaB);
			}
	}
}
