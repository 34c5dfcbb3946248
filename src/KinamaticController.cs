/*
 * Slows the game to a tenth when the vehicle reaches an EndPoint trigger, then flags the HUD.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KinamaticController : MonoBehaviour {
	public HudCameraScript hudscript;
	public Transform[] cameraViews;

	void Start () 
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "EndPoint")
		{
			gameObject.GetComponent<RCC_CarControllerV3> ().enabled = false;
			StartCoroutine (slowmotion ());
		}
	}

	IEnumerator slowmotion()
	{
		Time.timeScale = 0.1f;
		// WaitForSeconds counts scaled time, so at a timeScale of 0.1 this 0.4 s wait lasts about
		// 4 real seconds.
		yield return new WaitForSeconds (0.4f);
		hudscript.endPosition = true;
		StopCoroutine (slowmotion ());

	}
}
