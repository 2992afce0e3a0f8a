/*
 * On collision with an object named "motorcycle mm", springs objectToMove along one axis to
 * refObject's coordinate on that axis over timeTravel seconds via iTween.
 */
using UnityEngine;

public class TrackFill : MonoBehaviour {
	
	public float timeTravel = 1.0f;
	/// <summary>
	/// Only "x", "y" or "z" move anything; any other value makes the collision do nothing.
	/// </summary>
	public string axisToMove;
	public GameObject objectToMove, refObject;
	
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision col){
		
	if(col.gameObject.name == "motorcycle mm"){
			switch(axisToMove){
				case "x":
				iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.x, "time", timeTravel, "delay", 0, "easetype", "spring"));
				break;
				case "y":
				iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.y, "time", timeTravel, "delay", 0, "easetype", "spring"));
				break;
				case "z":
				iTween.MoveTo(objectToMove,iTween.Hash(axisToMove, refObject.transform.position.z, "time", timeTravel, "delay", 0, "easetype", "spring"));
				break;
			}
		}
	}
}
