using UnityEngine;

/// <summary>
/// The menu's store buttons, which IntegerInApps hides once their purchase is made.
/// </summary>
public class IOSStore : MonoBehaviour {
	public static GUITexture buybutton, buybutton1, buybutton2;

	void Start()
	{
		buybutton=GameObject.Find("buybutton").guiTexture;
		buybutton1=GameObject.Find("buybutton1").guiTexture;
		buybutton2=GameObject.Find("buybutton2").guiTexture;
	}
}
