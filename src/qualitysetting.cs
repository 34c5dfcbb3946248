/*
 * Restores the saved quality choice on start, and lets buttons switch among three presets, each
 * saving a 0–2 index, showing its indicator image and applying a quality level.
 */
using UnityEngine;

public class qualitysetting : MonoBehaviour {

	public GameObject lowimage;
	public GameObject mediumimage;
	public GameObject highimage;
	public GameObject settingpannel;
	// Use this for initialization
	void Start () {
		

		// GetInt returns 0 for a missing key, so the panel opens by itself only on the first run;
		// storing 1 keeps later runs from reopening it.
		if(PlayerPrefs.GetInt("settingpannel")==0)
		{
		settingpannel.SetActive(true);
		PlayerPrefs.SetInt("settingpannel",1);
		}

		// An unsaved quality also reads as 0, so the default is low; a stored index outside 0–2
		// matches no branch and leaves the images and level unchanged.
		if(PlayerPrefs.GetInt("quality")==0)
		{
			lowimage.SetActive(true);
			mediumimage.SetActive(false);
			highimage.SetActive(false);
			QualitySettings.SetQualityLevel(2);


			

		}

		if(PlayerPrefs.GetInt("quality")==1)
		{
		
			mediumimage.SetActive(true);
			lowimage.SetActive(false);
			highimage.SetActive(false);
			QualitySettings.SetQualityLevel(3);
		}

		if(PlayerPrefs.GetInt("quality")==2)
		{
			highimage.SetActive(true);
			lowimage.SetActive(false);
			mediumimage.SetActive(false);
			QualitySettings.SetQualityLevel(5);

		}
	}



	public void QualityLow()
	{
		PlayerPrefs.SetInt("quality",0);
		lowimage.SetActive(true);
		mediumimage.SetActive(false);
		highimage.SetActive(false);
		QualitySettings.SetQualityLevel(2);

	}


	public void QualityMedium()
	{
		PlayerPrefs.SetInt("quality",1);
		mediumimage.SetActive(true);
		lowimage.SetActive(false);
		highimage.SetActive(false);
		QualitySettings.SetQualityLevel(3);
	}
	public void QualityHigh()
	{

		
		PlayerPrefs.SetInt("quality",2);
		highimage.SetActive(true);
		lowimage.SetActive(false);
		mediumimage.SetActive(false);
		QualitySettings.SetQualityLevel(5);
		

	}

	public void settingButton()
	{
		settingpannel.SetActive (true);
	}

	public void settingcross()
	{
		settingpannel.SetActive(false);
	}
}
