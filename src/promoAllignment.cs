using UnityEngine;

public class promoAllignment : MonoBehaviour {

	GUITexture promoAd;
	// Use this for initialization
	void Start () {
		promoAd = GameObject.Find("promo").guiTexture;
		// Half the screen wide and a quarter of the width high; on an 800-pixel screen that is 400
		// by 200.
		promoAd.pixelInset=new Rect(0f,0f,Screen.width/2,Screen.width/4);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
