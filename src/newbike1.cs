/*
 * Drives a two-wheel vehicle from the static touch flags in multipletouch. Update copies them,
 * derives a rounded speed from rear-wheel rpm, picks a gear, then sets motor torque, a reverse
 * brake and a pitch rotation. FixedUpdate places the wheel meshes on the ground and rewrites the
 * static isair from both wheels' ground hits.
 */
using UnityEngine;

public class newbike1 : MonoBehaviour {

	public Transform CoM;
	
	public float currentSpeed;
	public float MinSpeed;
	private int CurGear;
	public WheelCollider WheelF;
	public WheelCollider WheelR;
	
	public Transform WFmesh;
	public Transform WRmesh;
	
	private float SteerAngle;
	private float RotVal1;
	private float RotVal2;
	public float engrpm;
	
	
	
	public static bool accelarate=false;

	private bool tiltLeft=false,tiltRight=false;

	private	Rect acc;
	
	private Rect righttilt;
	private Rect lefttilt;
	
	public static bool isair=false;
	
	public float maxReverseSpeed=30f;
	
	private float deacclerationSpeed=20f;
	
	private int appropriategear; //use for gear
	public int currentgear;

	public float tiltvalue=10f;

	
	public float MaxSpeed=200f;
	
	public float inputValue=1f;

	private float[] Gears = {2.7f,2.2f,1.88f,1.44f,1.11f,0.93f,0.63f};
	
	private float MinRpm=30f;
	private float MaxRpm=30f;
	
	
	private float Freno=-20f;
	
	
	private float engtorque=15f;
	
	private float mass=1600f;

	// Use this for initialization
	void Start () 
	{


		rigidbody.centerOfMass= CoM.localPosition;
}

	
	// Update is called once per frame
	void Update()
	{

		accelarate = multipletouch.acc;
		
		tiltRight = multipletouch.right;
		tiltLeft = multipletouch.left;


		// Example: radius 0.5 and rpm 100 give 6*0.5*100*60/1000 = 18; a negative rpm gives a
		// negative speed.
		currentSpeed = 6*WheelR.radius*WheelR.rpm*60/1000;
		currentSpeed = Mathf.Round(currentSpeed);
		shiftgears ();
		

		// Torque is engtorque/ratio times inputValue, applied only below MaxSpeed (200).
		if(accelarate && currentSpeed < MaxSpeed )
		{	
		WheelF.motorTorque= engtorque/Gears[currentgear]*inputValue;
		WheelR.motorTorque= engtorque/Gears[currentgear]*inputValue;

		}
		
		else 
		{	
			// Without drive, a counter-torque of a fifth of the speed slows the wheels. At speed
			// 50 that is -10; at 0 or in reverse the torque is 0.
			deacclerationSpeed = currentSpeed/5;
			if(currentSpeed > 0)
			{
			WheelF.motorTorque = -deacclerationSpeed;
			WheelR.motorTorque =-deacclerationSpeed;

			}
			else
			{
		WheelF.motorTorque = 0;
		WheelR.motorTorque =0;
			}
		}
		
		// Reverse is limited with a small fixed brake torque, released again within the limit.
		if(currentSpeed < -maxReverseSpeed)
		{

		WheelF.brakeTorque = 2;
		WheelR.brakeTorque = 2;
		}
		else
		{
		WheelF.brakeTorque = 0;
		WheelR.brakeTorque = 0;
		}


		// Rotates about the local x axis at tiltvalue degrees per second, 10 by default; both
		// flags together cancel.
		if(tiltLeft)
		{

			transform.Rotate(-tiltvalue*Time.deltaTime,0,0);
		}
		
		if(tiltRight)
		{

			transform.Rotate(tiltvalue*Time.deltaTime,0,0);
	}
	}
	
	void FixedUpdate()
	{
		
		RaycastHit O1;
		Vector3 Center1 = WheelF.transform.TransformPoint(WheelF.center);
		if(Physics.Raycast(Center1,-WheelF.transform.up,out O1,WheelF.suspensionDistance+WheelF.radius))
		{
			WFmesh.transform.position=O1.point+WheelF.transform.up*WheelF.radius;
		}
		else
			WFmesh.transform.position=Center1-WheelF.transform.up*WheelF.suspensionDistance;
		
		
		
		WFmesh.transform.rotation=WheelF.transform.rotation*Quaternion.Euler(0,WheelF.steerAngle-90,-RotVal1);
		// rpm*6 converts revolutions per minute to degrees per second for the mesh spin.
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
			
			// isair is true when both wheels report a ground hit.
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
				// The upshift scan takes the first ratio whose product with front rpm falls under
				// 30, and keeps the gear if none does.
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
				// The downshift scan goes from the highest index down, taking the first one where
				// rear rpm times ratio exceeds 30; at rpm 20 that is index 2 (37.6).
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

	}
	
}
