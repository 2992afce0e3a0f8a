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
 
		
		float temp=0;
		GameObject exmisc=GameObject.Find("banner");

		if (exmisc!=null)

		{
			// GUITexture positions are viewport fractions; h/(h+120) keeps the banner just under
			// the top, e.g. 600/720 ≈ 0.83. Recomputed every frame.
			temp=Screen.height+120;
			float s=Screen.height/temp;
			exmisc.transform.position = new Vector3 (exmisc.transform.position.x,s,exmisc.transform.position.z);
		}
		
		GameObject exwebclose=GameObject.Find("webclose");

		if (exwebclose!=null)

		{
			
			// At height 600, y = 600/680 ≈ 0.88 and x = 600/650 ≈ 0.92.
			temp=Screen.height+80;
			float newwebcloseposY=Screen.height/temp;
			
			float ty=Screen.height+50;
			float zx=Screen.height/ty;
			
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
