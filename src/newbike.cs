/*
 * Drives a two-wheel vehicle. OnGUI sets the accelarate and brake flags, and Update turns them and
 * the Vertical axis into wheel torque after shiftgears picks a gear from wheel rpm. Each physics
 * step adds extra gravity, applies air-control torque, places the wheel meshes and rewrites the
 * static isair.
 */
using UnityEngine;

public class newbike : MonoBehaviour {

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
/// Torque is engtorque divided by the ratio, so index 0 gives about 5.6 and index 6 about 23.8.
/// </summary>
private float[] Gears = {2.7f,2.2f,1.88f,1.44f,1.11f,0.93f,0.63f};
	
	

/// <summary>
/// With MaxRpm and MinRpm both 30, engrpm at exactly 30 runs both shift scans; this class never
/// assigns engrpm.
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
// Use this for initialization
void Start () 
{
rigidbody.centerOfMass= CoM.localPosition;
}
	
// Update is called once per frame
void Update()
{
	
shiftgears ();
		WheelR.motorTorque= engtorque/Gears[currentgear]*Input.GetAxis("Vertical");
		WheelF.motorTorque= engtorque/Gears[currentgear]*Input.GetAxis("Vertical");

if(accelarate && !brake )
		{	
		WheelF.motorTorque= engtorque/Gears[currentgear]*1;
		WheelR.motorTorque= engtorque/Gears[currentgear]*1;
		WheelR.brakeTorque=0f;
		}
		
		// With neither flag set and no axis input this zeroes motor torque.
		if(!accelarate && !brake && Input.GetAxis("Vertical")==0)
		{	
		WheelF.motorTorque=0;
		WheelR.motorTorque=0;
		}
		
		if(brake)
		{
			WheelF.motorTorque=0;
			WheelR.motorTorque=0;
		
			// Only the rear wheel brakes, with mass/2 = 800, and accelerating sets it back to 0.
			WheelR.brakeTorque=mass/2;
			
			// Both flags are cleared once handled, so the motor stays cut until Accelarate is
			// pressed again.
			brake=false;
			accelarate=false;
		
		}
}

void FixedUpdate()
{
	// Adds extra downward force every physics step.
	rigidbody.AddForce(mass*Physics.gravity);
		
	// Pitch and roll torque apply only while a wheel is off the ground.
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
		
		// Vector3.left*-100 equals Vector3.right*100, so W and S apply the same torque and the
		// axis sign sets its direction; A and D below match in the same way.
		rigidbody.AddRelativeTorque(Vector3.left*-100*Input.GetAxis("Vertical"));
			
		}
		
		if(Input.GetKey(KeyCode.D))
		{
			
		rigidbody.AddRelativeTorque(Vector3.back*550*Input.GetAxis("Horizontal"));
			}
		
		if(Input.GetKey(KeyCode.A))
		{
		rigidbody.AddRelativeTorque(Vector3.forward*-550*Input.GetAxis("Horizontal"));
			}
	}	
	
		RaycastHit O1;
		Vector3 Center1 = WheelF.transform.TransformPoint(WheelF.center);
		if(Physics.Raycast(Center1,-WheelF.transform.up,out O1,WheelF.suspensionDistance+WheelF.radius))
		{
			WFmesh.transform.position=O1.point+WheelF.transform.up*WheelF.radius;
		}
		else
			WFmesh.transform.position=Center1-WheelF.transform.up*WheelF.suspensionDistance;
		
		WFmesh.transform.rotation=WheelF.transform.rotation*Quaternion.Euler(0,WheelF.steerAngle-90,-RotVal1);
	// rpm*6 turns revolutions per minute into degrees per second.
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
				// Picks the lowest index whose ratio times front rpm is under 30. At rpm 12, 2.7
				// gives 32.4 and 2.2 gives 26.4, so the gear is 1; with no match the gear is kept.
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
				// Scans from the top ratio down for rear rpm times ratio over 30; at rpm 20 that
				// first holds at 1.88, which is gear 2.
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
