using UnityEngine;
public class closemoregames : MonoBehaviour {

	GUITexture close;

	// Use this for initialization
	void Start () {
		// Both stay hidden until enableClose runs.
		this.GetComponentInChildren<GUITexture>().enabled=false;
		
		
		GameObject extmisc=GameObject.Find("banner");
		if (extmisc!=null)
		{
			extmisc.GetComponentInChildren<GUITexture>().enabled=false; 
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)) 
		{
			if(guiTexture.GetScreenRect().Contains(Input.mousePosition)) 
			{
				this.GetComponentInChildren<GUITexture>().enabled=false; 

				 
				GameObject extmisc=GameObject.Find("banner");
				if (extmisc!=null)
				{
					extmisc.GetComponentInChildren<GUITexture>().enabled=false; 
				}
			}
		}
 
		
		GameObject exmisc=GameObject.Find("banner");

		if (exmisc!=null)

		{
			// GUITexture positions are viewport fractions; h/(h+120) keeps the banner just under
			// the top, e.g. 600/720 ≈ 0.83. Recomputed every frame.
			float s=Screen.height/(Screen.height+120f);
			exmisc.transform.position = new Vector3 (exmisc.transform.position.x,s,exmisc.transform.position.z);
		}
		
		GameObject exwebclose=GameObject.Find("webclose");

		if (exwebclose!=null)

		{
			
			// At height 600, y = 600/680 ≈ 0.88 and x = 600/650 ≈ 0.92.
			float newwebcloseposY=Screen.height/(Screen.height+80f);
			
			float zx=Screen.height/(Screen.height+50f);
			
			exwebclose.transform.position = new Vector3 (zx,newwebcloseposY,exwebclose.transform.position.z);
			
			
			}
	
	
	
	}

	
	public static void enableClose()
	{ 
		// Find returns null when no active object has this name.
		GameObject extmisc=GameObject.Find("banner");
		if (extmisc!=null)
		{
			extmisc.GetComponentInChildren<GUITexture>().enabled=true; 
		}
		
		GameObject exwebclose=GameObject.Find("webclose");
		if (exwebclose!=null)
		{
			exwebclose.GetComponentInChildren<GUITexture>().enabled=true; 
		}

		
	}

}
