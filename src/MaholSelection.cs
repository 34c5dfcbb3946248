/*
 * Free-mode location picker. GoToLevel stores the chosen index in the static freeModeMaholNo,
 * hides the banner and loads the "FreeMode" scene after a one-second wait. In that scene,
 * HudCameraScript uses the index to choose the parking point and spawn point. BackButton returns
 * to mode selection after the same delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaholSelection : MonoBehaviour {
    public AudioClip click;

    public GameObject loading;
    public GameObject MaholSelectionPanel;
    public GameObject MaholSelectionScript;
    public GameObject ModeSelectionScrip;
    public GameObject ModeSelectionPanel;
    public static int freeModeMaholNo;
    void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

    public void BackButton()
    {
        playClickSound();
        loading.SetActive(true);
        StartCoroutine("WaitforBack");
    }
    IEnumerator WaitforBack()
    {
        yield return new WaitForSeconds(1f);
        MaholSelectionScript.SetActive(false);
        MaholSelectionPanel.SetActive(false);
        ModeSelectionScrip.SetActive(true);
        ModeSelectionPanel.SetActive(true);
        loading.SetActive(false);
        StopCoroutine(WaitforBack());
    }
    public void GoToLevel(int num)
    { 
        loading.SetActive(true);
        // A static field keeps its value across scene loads. num is a zero-based index into the
        // free-mode spawn and parking lists, so 0 selects the first child.
        freeModeMaholNo = num;
        AdmobScript.instance.HideBannerView();
        StartCoroutine(waitforLevelSelection());
    }
    IEnumerator waitforLevelSelection()
    {
        yield return new WaitForSeconds(1f);
        AdsController.instance.ShowIntertestial();
        
         Application.LoadLevel("FreeMode");
        StopCoroutine(waitforLevelSelection());
    }
}
