/*
 * A variant of the same driving loop with its own static accelarate and brake flags. It pushes
 * down with four times the body's weight and rolls around the local x axis from the
 * accelerometer's x value. Space holds accelarate, and brake torque builds up while coasting.
 * OnGUI always shows Reset, and shows NEXT LEVEL once the Finish trigger freezes time.
 */
using UnityEngine;

public class bikemove_3: MonoBehaviour 
{

	public WheelCollider frontwheel;
	public WheelCollider rearwheel;

	public float speed;
	public float engtorque=600;
	public float[] gearratio;
	public int currentgear;
	public float maxengrpm=3000;
	public float minengrpm=1000;
	public float engrpm;
	public static bool accelarate;
	public static bool brake;

	float mass = 10000;
	float tiltvalue=50f;
	bool rrvalue=false;
		bool Lrvalue=false;
		bool levelfail = false;
		float timer;
		public GUIText tex;
bool isfinish;
static public int levecompletecheck=1;
	bool nextlevel=false;
	int appropriategear;

		void Start()
		{
		GetComponent<Rigidbody>().centerOfMass+=new Vector3 (0,-1,0);
		accelarate=false;
		brake=false;
		// Torque starts at zero because the coasting branch builds brake torque up from its
		// current value.
		frontwheel.brakeTorque = 0;
		rearwheel.brakeTorque = 0;
		frontwheel.motorTorque = 0;
		rearwheel.motorTorque = 0;
		// Unlike bikemove, timeScale is restored with no condition.
		Time.timeScale=1;
		}

		void Update()
		{
			timer += Time.deltaTime;

			 		GetComponent<Rigidbody>().AddForce (Physics.gravity*GetComponent<Rigidbody>().mass*4f);

					engrpm= frontwheel.rpm*gearratio [currentgear];
					shiftgears();
					frontwheel.motorTorque=engtorque/gearratio[currentgear]*Input.GetAxis("Vertical");
					rearwheel.motorTorque=engtorque/gearratio[currentgear]*Input.GetAxis("Vertical");
	
					// This reads gearratio[2], so at least three ratios are needed.
					speed = (engrpm * 6.08F) /(gearratio [currentgear]* gearratio [2]* 88) * 1.609344F;
			if (accelarate && !brake) 
			{
				frontwheel.motorTorque = engtorque/gearratio[currentgear]*1f;
				rearwheel.motorTorque = engtorque/gearratio[currentgear]*1f;
				frontwheel.brakeTorque=0;
				rearwheel.brakeTorque=0;
			}
			if (!accelarate && !brake) 
			{
				frontwheel.motorTorque = 0;
				rearwheel.motorTorque = 0;
				// Coasting adds 0.1 brake torque per frame on both wheels, so 60 frames leave 6;
				// only the accelerate branch sets it back to 0.
				frontwheel.brakeTorque+=0.1f;
				rearwheel.brakeTorque+=0.1f;
			}
			if(brake)
			{
				frontwheel.motorTorque = 0;
				rearwheel.motorTorque = 0;
				// Only the rear wheel gets the 5000 braking, and brake is cleared, so it must be
				// set again every frame to keep braking.
				rearwheel.brakeTorque=mass/2;
				brake=false;
				
				
			}

			//accelerometer
			float bikerotationmax=50f;
			
			float bikemotionpercent_lr = Input.acceleration.x;
			
			if(GetComponent<Rigidbody>().angularVelocity.x <= bikerotationmax)
			{
				GetComponent<Rigidbody>().AddRelativeTorque(bikemotionpercent_lr*tiltvalue,0,0);
			}

		//tilt left and right
		bool rrvalue=false;
		bool Lrvalue=false;
		// These locals hide the fields for this frame. Both flagged branches apply the same
		// rotation of tilt*50 degrees per second around x, so a tilt of 0.2 gives 10; at tilt 0
		// neither runs.
		float tilt=Input.acceleration.x;
		if(tilt > 0)
			{
			rrvalue=true;
			}
			else
			if(tilt <0)
			{
				Lrvalue=true;
			}
				
		if(rrvalue)
		{
			transform.Rotate(tilt*Time.deltaTime*50,0,0);
		}
		if(Lrvalue)
		{
			transform.Rotate(tilt*Time.deltaTime*50,0, 0);
		}
		
		if(isfinish)
		{	
			Time.timeScale=0;
				nextlevel=true;
			
		}
		// Space sets accelarate on press and clears it on release.
		if(Input.GetKeyDown(KeyCode.Space))
		{
			
			accelarate=true;
			
			
			
		}
		if(Input.GetKeyUp(KeyCode.Space))
		{
			
			accelarate=false;
			
			
			
		}
		}

		void OnGUI()
		{
			// Reset is always drawn here and reloads the current scene.
			if(GUI.Button(new Rect(Screen.height/4,Screen.width/4,Screen.height/6,Screen.width/6),"Reset"))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
			if(nextlevel)
			{
				if(GUI.Button(new Rect(Screen.width/3,Screen.height/3.5f,Screen.width/6,Screen.height/6),"NEXT LEVEL"))
				{
					Motorcycle_Controller.CurrentLevel=levecompletecheck;
					camer.savePoint1=false;
					Application.LoadLevel("LEVEL"+levecompletecheck);
				}
				
			}
			if(GUI.Button(new Rect(Screen.width/2,Screen.height/128,Screen.width/10,Screen.height/20),"HOME"))
			{
				Application.LoadLevel("START");
			}
			if(GUI.Button(new Rect(Screen.width/3,Screen.height/128,Screen.width/10,Screen.height/20),"LEVELS"))
			{
				Application.LoadLevel("LEVELS");
			}
			
		}
		void OnTriggerEnter(Collider col)
		{
			if(col.gameObject.name=="Finish")
			{
				isfinish=true;
				levecompletecheck=Motorcycle_Controller.CurrentLevel+1;
			}
		}
		/// <summary>
		/// Uses the same gear search as bikemove: the lowest fitting gear on upshift and the
		/// highest on downshift.
		/// </summary>
		void shiftgears()
		{
			if(engrpm >=maxengrpm)
			{
				int appropriategear=currentgear;
				for(int i=0; i<gearratio.Length; i++)
				{
					if(frontwheel.rpm*gearratio[i]<maxengrpm)
					{
						appropriategear=i;
						break;
					}
				}
		 	currentgear=appropriategear;
			}
			if(engrpm <= minengrpm)
			{
			appropriategear=currentgear;
				for(int j=gearratio.Length-1;j>=0;j--)
				{
					if(frontwheel.rpm*gearratio[j]>minengrpm)
					{
					appropriategear=j;
						break;
					}
				}
			currentgear=appropriategear;
			}
		
		}
	}
