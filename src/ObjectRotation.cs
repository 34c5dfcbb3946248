/*
 * Spins the object each frame about every enabled axis at speed degrees per second, and hides it
 * once a Vehicle-tagged collider enters its trigger.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour {
	public float speed;
	public  bool x, y, z;
	
	// Update is called once per frame
	void Update () 
	{
		if (x == true) 
		{
			transform.Rotate (speed * Time.deltaTime, 0, 0);
		}
		if (y == true) 
		{
			transform.Rotate (0, speed * Time.deltaTime, 0);
		}
		if (z == true) 
		{
			transform.Rotate (0, 0, speed * Time.deltaTime);
		}
		
	}

	void OnTriggerEnter(Collider others)
	{
		if (others.transform.tag == "Vehicle")
		{
			gameObject.SetActive (false);
		}
	}

}
