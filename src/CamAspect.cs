/*
 * Fits this camera's viewport to a centred 16:9 area once at start, adding bars above and below or
 * at the sides.
 */
using UnityEngine;

public class CamAspect : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera camera = GetComponent<Camera>();
		// A 4:3 window gives a scaleheight of 0.75, so the viewport uses 75% of the height with
		// 12.5% bars above and below; a wider window narrows the width instead.
		if (scaleheight < 1.0f) {
			Rect rect = camera.rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			camera.rect = rect;
		}
		else
		{
			float scalewidth = 1.0f / scaleheight;
			Rect rect = camera.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			camera.rect = rect;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

}
