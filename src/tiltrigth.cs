using UnityEngine;

public class tiltrigth : MonoBehaviour {
	
	public static bool rightrot=false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
		
	
	
	/// <summary>
	/// The flag is held only between mouse or touch down and up on this collider.
	/// </summary>
	void  OnMouseDown (){
		 rightrot=true;
	}
	
	 void OnMouseUp (){
		 rightrot=false;
	}
	
	
}
