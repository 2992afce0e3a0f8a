/*
 * Each frame, casts a ray through every touch and sets bikemove.accelarate or bikemove.brake when
 * a touch begins on the collider named btn1 or btn2.
 */
using UnityEngine;

public class multi : MonoBehaviour 
{
	public static float tiltvalue;
	
	void Update()
	{
		if(Input.touches.Length>0)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				
				RaycastHit hit;
				Ray tRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				
				if (Physics.Raycast (tRay, out hit)) 
				{
				
					if (hit.collider.name=="btn1") 
					{
						
						if (Input.GetTouch (i).phase == TouchPhase.Began) 
						{

							bikemove.accelarate=true;
							
						}

						}

					}

				if (hit.collider!=null && hit.collider.name=="btn2") 
				{
						
					if (Input.GetTouch (i).phase == TouchPhase.Began) 
					{
						
					bikemove.brake=true;
						
					}
						
				}


				}
				
				}
		
		else
		{
			
		// The flags are cleared only when no finger is on the screen.
		bikemove.accelarate=false;
		
		bikemove.brake=false;
			

		}


}}
