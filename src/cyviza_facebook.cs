/*
 * On a left click inside this object's GUITexture rect, sets the share text according to the
 * object's name; both recognised names produce the same message.
 */
using UnityEngine;

public class cyviza_facebook : MonoBehaviour {
	/// <summary>
	/// Stays null until a click on an object named ShareonFB or ShareonFBg; other names leave it
	/// unchanged.
	/// </summary>
	string shareMessage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)) {clickcontrol(Input.mousePosition);}
	}
	
	void clickcontrol(Vector3 pos)
	{if(guiTexture.GetScreenRect().Contains(pos)) {
			
			
			
			if(name=="ShareonFB")
			{
				
				shareMessage="Hi! friends im playing Monster Stunt 3D game https://itunes.apple.com/us/app/monster-stunt-3d/idYOUR_APP_ID?ls=1&mt=8";
			}
			else if(name=="ShareonFBg")
			{
				shareMessage="Hi! friends im playing Monster Stunt 3D game https://itunes.apple.com/us/app/monster-stunt-3d/idYOUR_APP_ID?ls=1&mt=8";
			}}}
}
