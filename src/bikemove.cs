/*
 * Drives a two-wheeled vehicle on WheelColliders and runs its level HUD. Each Update adds extra
 * downward force, takes engine rpm from front-wheel rpm times the current gear ratio, and lets
 * shiftgears choose a gear. It then sets motor and brake torque from the static accelarate and
 * brake flags that other scripts write. It also applies accelerometer and button tilt, and flags a
 * fall below y -15. Touching a collider named Finish freezes time so that OnGUI offers NEXT LEVEL.
 */
using UnityEngine;

public class bikemove: MonoBehaviour 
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
	/// <summary>
	/// These are static so on-screen controls can set them; brake is cleared after each frame that
	/// handles it, but accelarate is not.
	/// </summary>
	public static bool accelarate;
	public static bool brake;
		float mass = 10000;
		float tiltvalue=50f;
		bool rrvalue=false;
		bool Lrvalue=false;
		bool levelfail = false;
		float timer;
		public GUIText tex;
		public GUIText speedtext;
		bool isfinish=false;
		/// <summary>
		/// This is static, so it survives scene loads. A finish sets it to the level after
		/// Motorcycle_Controller.CurrentLevel, so after Level1 NEXT LEVEL loads "LEVEL2".
		/// </summary>
		static public int levecompletecheck=1;
		bool nextlevel=false;
		int appropriategear;
	void Start()
		{
			GetComponent<Rigidbody>().centerOfMass+=new Vector3 (0,-1,0);
			accelarate=false;
			brake=false;
		// timeScale is global and stays at 0 after a finish or a fall, so it is restored for the
		// new scene, unless camer has just stopped it under the help screen.
		if(!VehSelection.fromvehicle)
		Time.timeScale=1;
		}
	
		void Update()
		{
			timer += Time.deltaTime;
			// Both labels are looked up by name on every frame, so the scene needs objects named
			// Time and speed with GUIText components.
			tex=GameObject.Find("Time").GetComponent<GUIText>();
			tex.text="TIME :: "+timer.ToString("F1");
			speedtext=GameObject.Find("speed").GetComponent<GUIText>();
			// The tilt buttons are read through the static flags of tiltrigth and tiltleft.
			rrvalue=tiltrigth.rightrot;
			Lrvalue=tiltleft.leftrot;

			 		GetComponent<Rigidbody>().AddForce (Physics.gravity*GetComponent<Rigidbody>().mass);

					engrpm= frontwheel.rpm*gearratio [currentgear];
					shiftgears();
					frontwheel.motorTorque=engtorque/gearratio[currentgear]*Input.GetAxis("Vertical");
					rearwheel.motorTorque=engtorque/gearratio[currentgear]*Input.GetAxis("Vertical");
	
	      // This reads gearratio[5], so at least six gear ratios are needed.
	      speed = (engrpm * 6.08F) /(gearratio [currentgear]* gearratio [5]* 88) * 1.609344F;
			// Each of the three branches below ends with motor torque at either engtorque/ratio
			// (e.g. 600/3 = 200) or zero, replacing the value set from the Vertical axis above.
			if (accelarate && !brake) 
			{
				frontwheel.motorTorque = engtorque/gearratio[currentgear]*1f;
				rearwheel.motorTorque = engtorque/gearratio[currentgear]*1f;
				rearwheel.brakeTorque=0;
				speedtext.text="SPEED ::"+GetComponent<Rigidbody>().velocity.magnitude.ToString("F1")+"km/h";
			}

			if (!accelarate && !brake)
				
			{
				frontwheel.motorTorque = 0;
				rearwheel.motorTorque = 0;
				
				speedtext.text="SPEED ::"+GetComponent<Rigidbody>().velocity.magnitude.ToString("F1")+"km/h";
			}
			if(brake)
			{
				frontwheel.motorTorque = 0;
				rearwheel.motorTorque = 0;
				// The rear brake is held at mass/2 = 5000; it stays set after brake clears, and
				// only the accelerate branch returns it to 0.
				rearwheel.brakeTorque=mass/2;
				brake=false;


			}



			

			//accelerometer
			Vector3 dir = Input.acceleration;

		float bikerotationmax=50f;
		
		// Roll torque scales with the accelerometer's z value and is applied only while angular
		// velocity around z is at most 50.
		float bikemotionpercent_lr = dir.z;
		
		if(GetComponent<Rigidbody>().angularVelocity.z <= bikerotationmax)
		{
			GetComponent<Rigidbody>().AddRelativeTorque(0,0, bikemotionpercent_lr* tiltvalue);
		}
		//tilt left and right
		if(rrvalue)
		{
			// Turns 100 degrees per second around z while a tilt button is held.
			transform.Rotate(0,0, 50f*Time.deltaTime*2);
		}
		if(Lrvalue)
		{
			transform.Rotate(0,0, -50f*Time.deltaTime*2);
		}
		if(transform.position.y<-15)
		{
			levelfail=true;
		}
		
		// With timeScale at 0 the physics stops, but Update and OnGUI keep running, so the buttons
		// still work.
		if(isfinish)
		{	
			Time.timeScale=0;
				nextlevel=true;
			
		}
		}
	
		void OnGUI()
		{
			if(levelfail)
			{
				Time.timeScale=0;
				if(GUI.Button(new Rect(Screen.height/4,Screen.width/4,Screen.height/6,Screen.width/6),"Reset"))
				{
					Application.LoadLevel(Application.loadedLevel);
				}
			}
			if(nextlevel)
			{
				if(GUI.Button(new Rect(Screen.width/3,Screen.height/3.5f,Screen.width/6,Screen.height/6),"NEXT LEVEL"))
				{
					// CurrentLevel is set before loading, so the finish trigger in the new scene
					// counts on from it.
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
		/// At or above maxengrpm it picks the lowest-index gear whose front rpm times ratio is
		/// under the max; at or below minengrpm it picks the highest-index gear over the min. With
		/// front rpm 1000, ratios {4,3,2,1} and gear 0, engine rpm 4000 picks gear 2 (2000). If no
		/// gear fits, the current gear stays.
		/// </summary>
		void shiftgears()
		{
			if(engrpm >=maxengrpm)
			{
				// This local shadows the field; the downshift block below writes the field.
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
