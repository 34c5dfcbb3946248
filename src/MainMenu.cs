/*
 * Drives the main menu: on load it requests ads, keeps the screen awake and restores the saved
 * control scheme and mute state from PlayerPrefs into the highlight and sound button objects.
 * Button handlers change those same keys and objects, open the settings and exit dialogs, or open
 * store pages, each playing a one-shot clip through the AudioSource on this object. Play shows the
 * loading object and, after a four-second coroutine, swaps the menu objects for the vehicle
 * selection ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

    private Camera mainCamera;

    public GameObject soundOnButton;

    public GameObject soundOffButton;

    public GameObject exitDialog;

    public AudioClip click;

    public AudioClip SettingsClick;

    public GameObject Loading;

    public GameObject mainMenuPanel;

    public GameObject vehicleSelectionPanel;

    // main menu script
    public GameObject mainMenuScript;

    // levelSelection script
    public GameObject levelSelectionScript;

    // VehicleSelection script
    public GameObject vehicleSelectionScript;

    public GameObject settingpanel;

    /// <summary>
    /// Highlights for the two control choices; Start, Tilt and Touch each leave exactly one of them
    /// active.
    /// </summary>
    public GameObject tilthighlight;

    public GameObject touchhighlight;

    // this function is called on building of script at start of game
    private void Awake()
    {
        AdsController.instance.ShowIntertestial();
        AdsController.instance.ShowBannerTR();

        this.mainCamera = Camera.main;
        // The screen stays on while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void Start()
    {
        // The first start stores Control = 1, the same value Touch() writes; later starts keep and
        // highlight the stored choice.
        PlayerPrefs.SetInt("Control", PlayerPrefs.GetInt("Control", 1));
        this.tilthighlight.SetActive(PlayerPrefs.GetInt("Control") == 0);
        this.touchhighlight.SetActive(PlayerPrefs.GetInt("Control") == 1);
        // Sound is read with a default of 0, so a player with nothing saved gets full volume; a
        // stored value other than 0 or 1 leaves the volume and both buttons as the scene set them.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 1f;
            this.soundOnButton.SetActive(true);
            this.soundOffButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0f;

            this.soundOffButton.SetActive(true);
            this.soundOnButton.SetActive(false);
        }
    }

    // Handle Back button
    private void Update()
    {
        // GetKey is true on every frame the key is held, so the dialog is reactivated on each of
        // those frames; on Android the back button reports as Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            exitDialog.SetActive(true);
        }
    }

    private void playClickSound()
    {
        // Needs an AudioSource on this GameObject; PlayOneShot lets quick repeated clicks overlap
        // instead of cutting each other off.
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }

    private void SettingsClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(SettingsClick);

    }

    /// <summary>
    /// Stores Sound = 1, the muted state that Start restores on the next launch, and swaps which of
    /// the two sound buttons is visible.
    /// </summary>
    public void TurnSoundon()
    {
        SettingsClickSound();
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 0f;
        this.soundOffButton.SetActive(true);
        this.soundOnButton.SetActive(false);
    }

    /// <summary>
    /// Sound = 0 restores full volume, the same state Start assumes when nothing is saved.
    /// </summary>
    public void TurnSoundOff()
    {
        SettingsClickSound();
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.volume = 1f;
        this.soundOffButton.SetActive(false);
        this.soundOnButton.SetActive(true);
    }

    /// <summary>
    /// Control 0 means tilt and 1 means touch; the highlights mirror whichever value was stored
    /// last.
    /// </summary>
    public void Tilt()
    {
        SettingsClickSound();
        PlayerPrefs.SetInt("Control", 0);
        this.tilthighlight.SetActive(true);
        this.touchhighlight.SetActive(false);
    }

    public void Touch()
    {
        SettingsClickSound();
        PlayerPrefs.SetInt("Control", 1);
        this.touchhighlight.SetActive(true);
        this.tilthighlight.SetActive(false);
    }

    public void settingfn()
    {
        playClickSound();
        this.settingpanel.SetActive(true);
    }

    public void closesettingpanel()
    {
        SettingsClickSound();
        this.settingpanel.SetActive(false);
    }

    public void Exit()
    {
        // Opens the same dialog as Escape, without a click sound; Yes quits the application and No
        // hides the dialog again.
        this.exitDialog.SetActive(true);
    }

    public void ExitDialogYesButton()
    {
        this.playClickSound();
        Application.Quit();
    }

    public void ExitDialogNoButton()
    {
        this.playClickSound();
        this.exitDialog.SetActive(false);
    }

    public void RateUsButton()
    {
        playClickSound();
        // Opens a store page through the platform's URL handler; the menu itself stays as it is.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trucksimulator");

    }

    public void EuroAd()
    {
        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotruck");

    }

    public void PlayButton()
    {

        playClickSound();
        // The loading object covers the menu for the whole four-second wait below.
        AdsController.instance.ShowIntertestial();
        Loading.SetActive(true);

        this.StartCoroutine(wait());
    }

    public void MoreAppsButton()
    {

        playClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    private IEnumerator wait()
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the screen swap below
        // never happens.
        yield return new WaitForSeconds(4f);
        // Afterwards only the vehicle selection object and panel are active; the menu and level
        // selection objects are turned off.
        this.mainMenuScript.SetActive(false);
        this.vehicleSelectionScript.SetActive(true);
        this.levelSelectionScript.SetActive(false);
        this.mainMenuPanel.SetActive(false);
        vehicleSelectionPanel.SetActive(true);
        Loading.SetActive(false);
        this.StopCoroutine("wait");
    }
}
