/*
 * Hitting an Environment-tagged collider zeroes the saved earnings and time, records Crash as the
 * GameOver reason and loads the Game Over scene.
 */
using UnityEngine;

public class Trig : MonoBehaviour {

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Environment")
		{
			print ("Ho gya");
			PlayerPrefs.SetInt ("Earning", 0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");
		}
	}

}
