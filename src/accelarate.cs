/*
 * An empty MonoBehaviour whose Start, Update and mouse handlers do nothing.
 */
using UnityEngine;

public class accelarate : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
	void OnMouseDown()
	{
	}
	
	void OnMouseUp() 
	{
	}
}
