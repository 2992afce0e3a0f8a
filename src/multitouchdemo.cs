/*
 * Collects drive and steering input into static flags each frame. Update first clears Right, Left,
 * accelG and deAccelG. It then sets them from every touch and from the held mouse through
 * MovementControl, which hit-tests four on-screen GUITexture buttons, and from the arrow keys.
 * Because the flags are reset first, each one holds only while its input is held.
 */
using UnityEngine;

public class multitouchdemo : MonoBehaviour 
{
	
	
	public static bool accelG = false;
	public static bool deAccelG;
	
	public GUITexture buttonTurnRight;
	public GUITexture buttonTurnLeft;
	public GUITexture buttonDriveBackwards;
	public GUITexture buttonDrive;
	
	public static bool Right;
	public static bool Left;
	
	public bool DriveBackwards;
	public bool Drive;
	
	private int BTouchCount;
	private bool Released;
	
	GameObject playerAnim;
	
	void MovementControl(Vector2 position)
	{
		// BTouchCount counts calls that land on the right button; any point outside it resets the
		// count and sets Released.
		if (buttonTurnRight.GetScreenRect().Contains(position))
		{
			Right = true;
			
			BTouchCount++;
		}
		else
		{
			BTouchCount = 0;
			Released = true;
		}
		
		if (buttonTurnLeft.GetScreenRect().Contains(position))
		{
			Left = true;
		}
		
		if (buttonDrive.GetScreenRect().Contains(position))
		{
			accelG = true;
		}
		
		if (buttonDriveBackwards.GetScreenRect().Contains(position))
		{
			deAccelG = true;
		}
	}
		void Start()
		{
				 playerAnim = GameObject.Find("charwithanim");


			// Each button is a square one twelfth of the screen width across, for example 80
			// pixels on a 960-pixel-wide screen.
			buttonDrive.pixelInset=new Rect(0f,0f,Screen.width/12,Screen.width/12);
			buttonDriveBackwards.pixelInset=new Rect(0f,0f,Screen.width/12,Screen.width/12);

			buttonTurnRight.pixelInset=new Rect(0f,0f,Screen.width/12,Screen.width/12);
			buttonTurnLeft.pixelInset=new Rect(0f,0f,Screen.width/12,Screen.width/12);
		}
	



	// Update is called once per frame
	void Update () 
	{
		Right = false;
		Left = false;
		accelG = false;
		deAccelG = false;
		
		Input.multiTouchEnabled = true;
		for (int i = 0; i < Input.touchCount; ++i)
		{
			  MovementControl(Input.touches[i].position);
		}
		
		
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		
		if(Input.GetKey(KeyCode.UpArrow))
		{
			
			accelG = true;
		}
		
		if(Input.GetKey(KeyCode.DownArrow))
		{
			
			deAccelG = true;
		}
		
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			Left = true;
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
			Right = true;
		}
	}
}
