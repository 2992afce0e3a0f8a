using UnityEngine;

/// <summary>
/// The level's flip effect and flip text, found as the level starts.
/// </summary>
public class JControlledCar : MonoBehaviour {
	public static bool ispoint;
	public static GameObject flipEffect;
	public static GUIText FlipText;

	void Start()
	{
		flipEffect=GameObject.Find("flipEffect");
		FlipText=GameObject.Find("FlipText").GetComponent<GUIText>();
	}
}
