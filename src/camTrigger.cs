/*
 * Responds to trigger colliders along the track. A collider named circle raises the static
 * iscirclepoint for three seconds. SavePoint1 or SavePoint2 sets the matching camer flag and
 * slides a save-point banner in, then out two seconds later. Start hides the banner at once.
 */
using UnityEngine;
using System.Collections;

public class camTrigger : MonoBehaviour {
	GameObject savePoint;
	GUITexture savePointText;
	public static bool iscirclepoint=false;
	void Start () {
		savePoint=GameObject.Find("savePointText");
		savePointText=savePoint.GetComponent<GUITexture>();
		// Banner size follows screen width, e.g. 1280 gives 320 by 160 pixels.
		savePointText.pixelInset=new Rect(0,0,Screen.width/4,Screen.width/8);
		iTween.FadeTo(savePoint.gameObject, iTween.Hash("alpha", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="circle")
		{
		StartCoroutine(wait(3.0f));
		}
		if(col.gameObject.name=="SavePoint1")
		{
			camer.savePoint1=true;
			iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
			iTween.MoveTo(savePointText.gameObject,iTween.Hash("x",0.4f,"time",1,"delay",1f,"easetype","easeOutQuint"));
			StartCoroutine(savePWait());
		}
		if(col.gameObject.name=="SavePoint2")
		{
			camer.savePoint2=true;
			iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
			iTween.MoveTo(savePointText.gameObject,iTween.Hash("x",0.5f,"time",1,"delay",1f,"easetype","easeOutQuint"));
			StartCoroutine(savePWait());
		}
	}

/// <summary>
/// Keeps the banner up for two seconds, then after a further one-second delay fades it out and
/// moves it to x 0.8 over 1.5 seconds.
/// </summary>
IEnumerator savePWait()
	{
		yield return new WaitForSeconds(2.0f);
		iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", 1, "easetype", "easeOutSine"));
		
		iTween.MoveTo(savePointText.gameObject,iTween.Hash("x",0.8f,"time",1.5,"delay",1,"easetype","easeOutSine"));
	}
	/// <summary>
	/// Each call clears the flag when its own wait ends, so with two circle hits one second apart
	/// the flag turns false at three seconds.
	/// </summary>
	IEnumerator wait(float seconds)
	{
		iscirclepoint=true;
		yield return new WaitForSeconds(seconds);
		iscirclepoint=false;
	}
}
