using UnityEngine;

/// <summary>
/// Level selection: one button per level. The choice is kept in levelname and
/// Motorcycle_Controller.CurrentLevel, then the truck selection opens.
/// </summary>
public class Levels : MonoBehaviour {
	public static string levelname = string.Empty;

	void OnGUI()
	{
		for(int i=1; i<=10; i++)
		{
			if(GUI.Button(new Rect(Screen.width/12+((i-1)%5)*Screen.width/6, Screen.height/4+((i-1)/5)*Screen.height/4, Screen.width/8, Screen.height/8), "Level"+i))
			{
				levelname="Level"+i;
				Motorcycle_Controller.CurrentLevel=i;
				Application.LoadLevel("VehicleSelection");
			}
		}
	}
}
