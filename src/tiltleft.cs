using UnityEngine;

public class tiltleft : MonoBehaviour {

	public static bool leftrot=false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	/// <summary>
	/// The flag is held only between mouse or touch down and up on this collider.
	/// </summary>
	void  OnMouseDown (){
		 leftrot=true;
	}
	
	 void OnMouseUp (){
		 leftrot=false;
	}
}
