using UnityEngine;

public class playerhit : MonoBehaviour {
	
	
	// Update is called once per frame
	void Update () 
	{
			RaycastHit hit;
			// Casts 0.1 units straight up; the hit result is not used.
			if(Physics.Raycast(transform.position,Vector3.up, out hit, 0.1f))
			{
			}
		
	
	}
}
