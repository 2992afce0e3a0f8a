/*
 * Turns Accelarate and Brake GUI clicks plus the Vertical axis into wheel torque each frame, after
 * shiftgears picks a gear. OnGUI sets the shared flags and Update reads and clears them. Each
 * physics step adds extra gravity, applies torque while airborne, places and spins the wheel
 * meshes, and sets the static isair.
 */
using UnityEngine;

public class newbikecopy : MonoBehaviour {

public Transform CoM;

private float CurSpeed;
private float MinSpeed;
private int CurGear;
public WheelCollider WheelF;
public WheelCollider WheelR;

public Transform WFmesh;
public Transform WRmesh;

private float SteerAngle;
private float RotVal1;
private float RotVal2;
public float engrpm;
private float MaxSpeed=50f;
/// <summary>
/// These are ratios by gear index; dividing engtorque by them gives 5.6 in gear 0 and 23.8 in gear
/// 6.
/// </summary>
private float[] Gears = {2.7f,2.2f,1.88f,1.44f,1.11f,0.93f,0.63f};
	
	

/// <summary>
/// Both shift thresholds equal 30, and engrpm is never written in this class; at exactly 30 both
/// scans run.
/// </summary>
private float MaxRpm=30f;

private float MinRpm=30f;

private float Freno=-20f;
private float engtorque=15f;
private float mass=1600f;
private bool accelarate=false,brake=false;
public static bool isair=false;
private int appropriategear; //use for gear
public int currentgear;

void Start () 
{
rigidbody.centerOfMass= CoM.localPosition;
}
	
// Update is called once per frame
void Update()
{
	
shiftgears ();
		// Axis torque is overwritten below whenever a flag is set.
		WheelR.motorTorque= engtorque/Gears[currentgear]*Input.GetAxis("Vertical");
		WheelF.motorTorque= engtorque/Gears[currentgear]*Input.GetAxis("Vertical");

if(accelarate && !brake )
		{	
		WheelF.motorTorque= engtorque/Gears[currentgear]*1;
		WheelR.motorTorque= engtorque/Gears[currentgear]*1;
		WheelR.brakeTorque=0f;
		}
		
		if(!accelarate && !brake && Input.GetAxis("Vertical")==0)
		{	
		WheelF.motorTorque=0;
		WheelR.motorTorque=0;
		}
		
		if(brake)
		{
			WheelF.motorTorque=0;
			WheelR.motorTorque=0;
		
			// Only the rear wheel brakes, with 1600/2 = 800 brake torque, kept until accelerating
			// sets it to 0.
			WheelR.brakeTorque=mass/2;
			
			// Both flags are cleared after one frame, so the motor stays cut until the next
			// Accelarate.
			brake=false;
			accelarate=false;
		
		}
}

void FixedUpdate()
{
	// Extra downward force each physics step.
	rigidbody.AddForce(mass*Physics.gravity);
		
	if(WheelF.isGrounded && WheelR.isGrounded)
	{
	}
	else
	{
		if(Input.GetKey(KeyCode.W))
		{			
		rigidbody.AddRelativeTorque(Vector3.right*100*Input.GetAxis("Vertical"));
			}
		
		if(Input.GetKey(KeyCode.S))
		{	
		
		rigidbody.AddRelativeTorque(Vector3.left*-100*Input.GetAxis("Vertical"));
			
		}
		
		if(Input.GetKey(KeyCode.D))
		{
			
		rigidbody.AddRelativeTorque(Vector3.back*550*Input.GetAxis("Horizontal"));
			}
		
		if(Input.GetKey(KeyCode.A))
		{
		// Vector3.forward*-550 is Vector3.back*550, so A and D give identical torque and the
		// Horizontal sign picks the roll direction.
		rigidbody.AddRelativeTorque(Vector3.forward*-550*Input.GetAxis("Horizontal"));
			}
	}	
	
		RaycastHit O1;
		Vector3 Center1 = WheelF.transform.TransformPoint(WheelF.center);
		// The ray has length suspensionDistance+radius. On a hit the mesh sits one radius above
		// the contact point; otherwise it hangs at full suspension travel.
		if(Physics.Raycast(Center1,-WheelF.transform.up,out O1,WheelF.suspensionDistance+WheelF.radius))
		{
			WFmesh.transform.position=O1.point+WheelF.transform.up*WheelF.radius;
		}
		else
			WFmesh.transform.position=Center1-WheelF.transform.up*WheelF.suspensionDistance;
		
		
		
		// Yaw is steerAngle-90, and the roll is the accumulated spin RotVal1, advanced by rpm*6
		// degrees per second.
		WFmesh.transform.rotation=WheelF.transform.rotation*Quaternion.Euler(0,WheelF.steerAngle-90,-RotVal1);
	RotVal1+=WheelF.rpm*6*Time.deltaTime;
	
	
	
		RaycastHit O2;
		Vector3 Center2 = WheelR.transform.TransformPoint(WheelR.center);
		if(Physics.Raycast(Center2,-WheelR.transform.up,out O2,WheelR.suspensionDistance+WheelR.radius))
		{
			WRmesh.transform.position=O2.point+WheelR.transform.up*WheelR.radius;
		}
		else
			WRmesh.transform.position=Center2-WheelR.transform.up*WheelR.suspensionDistance;
		
		WRmesh.transform.rotation=WheelR.transform.rotation*Quaternion.Euler(0,WheelR.steerAngle-90,-RotVal2);
	RotVal2+=WheelR.rpm*6*Time.deltaTime;
	
	
	WheelHit H;
	WheelHit H2;
	if (WheelF.GetGroundHit(out H) && WheelR.GetGroundHit(out H2))
	{
		
		isair = true;
		
	}

else
{
	isair = false;

}
}

void shiftgears()
	{

		if(engrpm>=MaxRpm)
		{
			int appropriategear=currentgear;
			for(int i=0;i<Gears.Length;i++)
			{
				if(WheelF.rpm*Gears[i]<MaxRpm)
				{
					appropriategear=i;	
					break;
				}	
			}
			currentgear=appropriategear;
		}
		
			if(engrpm<=MinRpm)
		{
		
			this.appropriategear=currentgear;
			for(int i=Gears.Length-1;i>=0;i--)
			{
				// At rear rpm 20 the top-down scan gives 12.6, 18.6, 22.2, 28.8, then 37.6 at
				// index 2.
				if(WheelR.rpm*Gears[i]>MinRpm)
				{
					this.appropriategear=i;	
					break;
				}	
			}
			currentgear=this.appropriategear;
		}
}

void OnGUI()  
{
// Screen.width is an int, so the rects use integer division. At 1280x720, Accelarate sits at x
// 854, y 600 with size 128x72, and Brake sits at x 1024.
if(GUI.Button(new Rect((Screen.width-Screen.width/3),((Screen.height-Screen.height/6)),(Screen.width/10),(Screen.height/10)), "Accelarate"))
		{
	
			accelarate=true;
		}
	if(GUI.Button(new Rect((Screen.width-Screen.width/5),(Screen.height-Screen.height/6),(Screen.width/10),(Screen.height/10)), "Brake"))
		{
	
			brake=true;
		}
	
}

}
