/*
 * Handles the mode selection screen: each navigation button shows the loading object, waits one
 * second in a coroutine, then turns the mode selection object and panel off and the next screen's
 * object and panel on. GoToLevel leads to level selection, GoToFreeMode to the Mahol object and
 * panel, and BackButton returns to vehicle selection. The remaining handlers play the click clip
 * and open store pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ModeSelectionScript : MonoBehaviour {

    public AudioClip click;

    //Loading Screen
    public GameObject loading;

    public GameObject levelSelectionPanel;

    public GameObject vehicleSelectionPanel;

    // levelSelection script
    public GameObject levelSelectionScript;

    // VehicleSelection script
    public GameObject vehicleSelectionScript;

    public GameObject ModeSelectionScrip;

    public GameObject ModeSelectionPanel;


    public GameObject MaholSelectionScript;
    public GameObject MaholSelectionPanel;

    private void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

    // Go to LevelSelectionScript
    public void GoToLevel()
    {
        // Unlike BackButton, this plays no click sound; the loading object stays up through the
        // one-second delay.
        loading.SetActive(true);
        StartCoroutine(waitforLevelSelection());
    }

    // Coroutine to wait for LevelSelection
    IEnumerator waitforLevelSelection()
    {
        yield return new WaitForSeconds(1);
        loading.SetActive(false);
        ModeSelectionScrip.SetActive(false);
        ModeSelectionPanel.SetActive(false);
        // The level selection object and panel are switched on only after the mode selection ones
        // are off.
        levelSelectionScript.SetActive(true);
        levelSelectionPanel.SetActive(true);
        StopCoroutine(waitforLevelSelection());
    }


    //Go to FreeModeScript
    public void GoToFreeMode()
    {
        loading.SetActive(true);
        StartCoroutine(waitforMaholSelection());
    }

    /// <summary>
    /// Same one-second swap as waitforLevelSelection, but it enables the Mahol object and panel
    /// instead.
    /// </summary>
    IEnumerator waitforMaholSelection()
    {
        yield return new WaitForSeconds(1);
        loading.SetActive(false);
        ModeSelectionScrip.SetActive(false);
        ModeSelectionPanel.SetActive(false);
        MaholSelectionScript.SetActive(true);
        MaholSelectionPanel.SetActive(true);
        StopCoroutine(waitforLevelSelection());
    }



    public void BackButton()
    {
        playClickSound();
        loading.SetActive(true);
        // Started by its string name, so only a StopCoroutine call with that same name can halt it
        // early.
        StartCoroutine("WaitforBack");
    }

    IEnumerator WaitforBack()
    {
        yield return new WaitForSeconds(1);
        // Level selection is turned off along with mode selection, leaving vehicle selection as
        // the only one of these screens active.
        vehicleSelectionScript.SetActive(true);
        levelSelectionScript.SetActive(false);
        vehicleSelectionPanel.SetActive(true);
        levelSelectionPanel.SetActive(false);
        ModeSelectionScrip.SetActive(false);
        ModeSelectionPanel.SetActive(false);
        loading.SetActive(false);
        StopCoroutine(WaitforBack());
    }

    public void EuroBikeAd()
    {
        playClickSound();
        // Each of these three handlers only plays the click and opens a fixed store page.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citybike");
    }

    public void CarMechanicAd()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carmechanic");
    }

    public void DerbyAD()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.demolitionderby");
    }
}
