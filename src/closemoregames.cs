/*
 * Hides its own GUITexture and the "banner" object's GUITexture at start and again on a click
 * inside its own screen rect, while repositioning "banner" and "webclose" every frame; static
 * enableClose shows them again.
 */
using UnityEngine;
public class closemoregames : MonoBehaviour {

	GUITexture close;

	// Use this for initialization
	void Start () {
		this.GetComponentInChildren<GUITexture>().enabled=false;
		
		
		GameObject banner=GameObject.Find("banner");
		if (banner!=null)
		{
			banner.GetComponentInChildren<GUITexture>().enabled=false; 
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)) 
		{
			// guiTexture is this object's texture, so only clicks inside its rect count.
			if(guiTexture.GetScreenRect().Contains(Input.mousePosition)) 
			{
				this.GetComponentInChildren<GUITexture>().enabled=false; 

				 
				GameObject banner=GameObject.Find("banner");
				if (banner!=null)
				{
					banner.GetComponentInChildren<GUITexture>().enabled=false; 
				}
			}
		}
 
		
		// Looked up by name every frame; if the object is absent, the step is skipped.
		GameObject bannerToPlace=GameObject.Find("banner");

		if (bannerToPlace!=null)

		{
			// GUITexture positions are in viewport units, so with a height of 480 this gives
			// 480/600 = 0.8, approaching 1 on taller screens.
			float bannerPosY=Screen.height/(Screen.height+120f);
			bannerToPlace.transform.position = new Vector3 (bannerToPlace.transform.position.x,bannerPosY,bannerToPlace.transform.position.z);
		}
		
		GameObject webclose=GameObject.Find("webclose");

		if (webclose!=null)

		{
			
			float newwebcloseposY=Screen.height/(Screen.height+80f);
			
			// X also derives from screen height, e.g. 480/530 ≈ 0.906.
			float newwebcloseposX=Screen.height/(Screen.height+50f);
			
			webclose.transform.position = new Vector3 (newwebcloseposX,newwebcloseposY,webclose.transform.position.z);
			
			
			}
	
	
	
	}

	
	/// <summary>
	/// Static and instance-free; it re-enables both textures, which a click only partly reverses
	/// because webclose is not hidden there.
	/// </summary>
	public static void enableClose()
	{ 
		GameObject banner=GameObject.Find("banner");
		if (banner!=null)
		{
			banner.GetComponentInChildren<GUITexture>().enabled=true; 
		}
		
		GameObject webclose=GameObject.Find("webclose");
		if (webclose!=null)
		{
			webclose.GetComponentInChildren<GUITexture>().enabled=true; 
		}

		
	}

}
