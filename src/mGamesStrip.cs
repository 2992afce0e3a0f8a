/*
 * Downloads the image at gameImg when the object starts and shows it on this object's GUITexture.
 */
using UnityEngine;
using System.Collections;

public class mGamesStrip : MonoBehaviour {
	public string gameImg, gameName, gameDes, gameLinkTo;
	public GameObject imgcompp;
	// Use this for initialization
	void Start () {
		//image load
		
		imgcompp = GameObject.Find("imageComp");
		StartCoroutine("LoadImage");
		
	}
 	
	IEnumerator LoadImage()
    {
        // The 100×100 size is only a starting point; LoadImageIntoTexture resizes the texture to
        // match the downloaded image.
        Texture2D texture = new Texture2D(100, 100);
        WWW www2 = new WWW(gameImg);
        yield return www2;
        www2.LoadImageIntoTexture(texture);
        guiTexture.texture = texture;
    }
	
}
