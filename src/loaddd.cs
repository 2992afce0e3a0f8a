/*
 * Stretches the GUITexture on the Loading object to cover the full screen at start.
 */
using UnityEngine;

public class loaddd : MonoBehaviour 
{
   	GUITexture menuBg;


	// Use this for initialization
	void Start () 
	{
		menuBg = GameObject.Find("Loading").guiTexture;
		menuBg.pixelInset = new Rect(0f,0f,Screen.width,Screen.height); 
	}
	
}
