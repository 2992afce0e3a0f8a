/*
 * Turns touches on named colliders into static acc, left and right flags that other scripts read.
 * With no touches, all three flags are cleared; otherwise each touch is raycast from the main
 * camera, and a flag is set only on the frame its touch begins. Flags set this way stay true until
 * no fingers remain on the screen.
 */
using UnityEngine;

public class multipletouch : MonoBehaviour {
	public static bool acc, left, right;
	
	
	void Update () {
		if(Input.touches.Length<=0)
		{
			acc = false;
			left = false;
			right  = false;
		}
		else
		{
			for(int i = 0; i<Input.touchCount; i++)
			{
		        RaycastHit hit;
		        Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(i).position);
		        if(Physics.Raycast(ray, out hit))
		        {
		             // Acceleration also requires the touch to fall inside this object's
		             // GUITexture.
		             if(guiTexture.HitTest(Input.GetTouch(i).position))
		             {
		             	if(hit.collider.name == "Accelarate")
		             	{
		                	if(Input.GetTouch(i).phase == TouchPhase.Began)
		                	{
		                		acc = true;
		                	}
		             	}
		             }
		         
		             if(hit.collider.name == "Left")
		             {
		               if(Input.GetTouch(i).phase == TouchPhase.Began)
		                {
		                	left = true;
		                }
		             }
		         
		              if(hit.collider.name == "Right")
		              {
		                if(Input.GetTouch(i).phase == TouchPhase.Began)
		                {
		                	right = true;
		                }
		              }
		          }
			}
		}
	}
}
