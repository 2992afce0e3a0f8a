using UnityEngine;

/// <summary>
/// The loading screen opens the level that the truck selection stored.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start()
	{
		Application.LoadLevel(levelName);
	}
}
