using UnityEngine;
using System.Collections;
using System.Xml;

public class loadMoreGames : MonoBehaviour {
	
	public static string gameimgPath;
	public static string gameLinkTo;
	
    public static bool imageIsAvailable = false;
    	
	IEnumerator Start () {
		
		
        string url = "http://moregames.example/mobilemoregames/moregames.xml";
 
        WWW www =new WWW(url);
		yield return www;
	        if (www.error == null) {
			// output the xml file in the Debug console
			 Debug.Log("Loaded following XML "+www.data);
		
		XmlDocument xmlDoc = new XmlDocument();
			// With no resolver set, external entities and DTDs in the downloaded XML are not
			// fetched.
			xmlDoc.XmlResolver = null;
			// Load XML downloaded from WWW (data)
			 xmlDoc.LoadXml(www.data);

		// Take the first node matching "games/newgame"
		XmlNode node = xmlDoc.SelectNodes("games/newgame")[0];
		
		// Only the first games/newgame node is read; if the list has none, indexing it fails
		// before any path is stored.
		gameimgPath = node.Attributes.GetNamedItem("icon").Value;
		gameLinkTo = node.Attributes.GetNamedItem("linkto").Value;
		
		
		Debug.Log("xmlDoc imgPath..."+gameimgPath+"...imgLinkTo"+gameLinkTo);
			
			
			// now I load the image...
			StartCoroutine("LoadImage");
			
		} else {
			Debug.Log("ERROR: "+www.error);
		}
        
    }
 
    IEnumerator LoadImage() {

	// Runs only after Start has stored gameimgPath from the XML.
	WWW www2 = new WWW(gameimgPath);
		yield return www2;
		//guiTexture is important because i'm adding this image in a GUI
		// if you are loading an ordinary image into a plane then replace
		// guiTexture with renderer
		Debug.Log("imageIsAvailable"+imageIsAvailable);
		// The banner is shown only when the image loaded and the noadsdata pref is not "true";
		// imageIsAvailable stays false otherwise.
		if(PlayerPrefs.GetString("noadsdata")!="true" && www2.error==null)
		{
		
		imageIsAvailable = true;
		guiTexture.texture = www2.texture;
		closemoregames.enableClose();
		}

    }
}
