using UnityEngine;

public class start : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnGUI()
	{
		// The button sits a quarter of the way in from the top left and is one eighth of the
		// screen in each size.
		if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 8, Screen.height / 8), "START"))
		{
			Application.LoadLevel("LEVELS");
		}
	}
}
