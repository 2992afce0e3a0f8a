/*
 * Watches for the rider being hit from above. Each frame until a hit, a one-unit upward ray is
 * cast from a point one unit along negative world x. On a hit, the rider object gets a Rigidbody,
 * plays its fall animation, is pushed and unparented, and the flip effect is stopped. After a
 * two-second countdown, the level named by camer.LevelName reloads.
 */
using UnityEngine;
using System.Collections;

public class playerColDetect : MonoBehaviour {
	
	private GameObject playerAnim ;

	private bool showButons = false;
	
	private bool levelFailedAlready = false;
	private bool tempLevelFailed = false;
	private float count = 2;

	public string levelName;

	private bool levelnotFailed = true;



	private Vector3 tempPos = Vector3.right;


	// Use this for initialization
	void Start () 
	{

		// The object is found by name and Update dereferences it, so it must exist.
		playerAnim = GameObject.Find("charwithanimray");

		
		levelName = camer.LevelName;
		

	}
	
	void OnTriggerEnter(Collider col)
	{

	}


	void OnCollisionEnter(Collision colls)
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 tempPos2;
		Vector3 tempPos3 = transform.position;
		Vector3 tempPos4 = transform.position;
		
		tempPos2 = transform.position - tempPos;
		
		tempPos3.x += 0.01f;
		tempPos4.x -= 1.5f;


		// levelnotFailed is cleared on the first hit, so the Rigidbody is added and the effects
		// run only once.
		if(levelnotFailed)
		{
		Debug.DrawRay(tempPos2, transform.up, Color.green);

		RaycastHit hit;
		if(Physics.Raycast(tempPos2, transform.up*5, out hit, 1f))
		{
			Debug.DrawRay(transform.position,transform.forward,Color.red);
			
		playerAnim.AddComponent<Rigidbody>();
	
		playerAnim.animation.Play("CharAnim_Falling");
		playerAnim.rigidbody.AddExplosionForce(10f,transform.position,10f);
		playerAnim.transform.parent=null;

			if(JControlledCar.flipEffect.particleSystem.isPlaying)
			{
				JControlledCar.flipEffect.SetActive(false);
				JControlledCar.flipEffect.particleSystem.Stop();
				JControlledCar.FlipText.text = string.Empty;
			}

			tempLevelFailed = true;
			levelnotFailed = false;
		}
		

		Debug.DrawRay(tempPos3, transform.up, Color.green);
		
		
		Debug.DrawRay(tempPos4, transform.up, Color.green);
		}

		if(tempLevelFailed)
		{
			// count starts at 2, so the reload comes about two seconds of scaled time after the
			// hit.
			count -=Time.deltaTime;
			
			if(count <= 0)
			{
				levelFailedAlready = true;
				Application.LoadLevel(levelName);
			}
		}
	}
	
	private void WaitForLevelFail()
	{
		count -=Time.deltaTime;
		
		if(count <= 0)
		{
			levelFailedAlready = true;
			Application.LoadLevel(levelName);
		}
	}
	
	
	IEnumerator WaitAndReloadLevel()
	{
		
		yield return new WaitForSeconds(2);
		levelFailedAlready = true;
		Application.LoadLevel(levelName);
		
	}
	
	void OnGUI()
	{
	if(showButons)
		{
			if (GUI.Button (new Rect(Screen.width/2,Screen.height/2,100,50), "Replay"))
		{
		
				showButons = false;
				Application.LoadLevel(levelName);
			// Restores the normal time scale when replaying.
			Time.timeScale =1;
		}
		
	
		
	}
	
}
}
