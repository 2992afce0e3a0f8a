using UnityEngine;

/// <summary>
/// On the truck body: SavePoint1 stores the respawn position, cam1 and cam2 pick the camera view.
/// </summary>
public class BodyTriggerCs : MonoBehaviour {
	public static Vector3 SavedPos;
	public static string cameraName;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="SavePoint1")
		{
			SavedPos=col.transform.position;
		}
		if(col.gameObject.name=="cam1" || col.gameObject.name=="cam2")
		{
			cameraName=col.gameObject.name;
		}
	}
}
