/*
 * Runs one timed parking level. Start reads "Level" and "Vehicle" from PlayerPrefs, turns on the
 * chosen vehicle from LoaderList and places it at a spawn point. It then shows one parking point:
 * the level's own, or in the "FreeMode" scene the index held in MaholSelection.freeModeMaholNo.
 * setLevelValues sets the countdown. Each frame, Update calls gameCalculation, which counts down
 * mytime. When endPosition becomes true or the time bar reaches zero, it writes "Earning", "Time"
 * and "GameOver" and loads the "Game Over" scene that GameOver reads. The pause, skip and camera
 * buttons change Time.timeScale or the follow-camera target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class HudCameraScript : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject Vehicle;
    public GameObject OutSideCamera;
    [HideInInspector]
    public GameObject CameraTarget;
    [HideInInspector]
    public bool isPause;
    [HideInInspector]
    public bool gameOver;
    [HideInInspector]
    public int cameraPosition;
    [HideInInspector]
    public bool startPosition;
    [HideInInspector]
    public bool endPosition;
    [HideInInspector]
    public float mytime;
    [HideInInspector]
    public float timeBarValue;
    [HideInInspector]
    public float totalTime;
    [HideInInspector]
    public int earning;
    public Text timeRemaning;
    /// <summary>
    /// Filled in Start from the children of parkingPoint in hierarchy order. Element lvl-1 belongs
    /// to level lvl.
    /// </summary>
    private List<GameObject> parkingPoints = new List<GameObject>();
    public AudioClip click;
    private bool isLevelSeven;
    public GameObject SkipLevelDialog;
    public GameObject Loading;
    public GameObject parkingPoint;
    public GameObject loaderspawnobj;
    /// <summary>
    /// Filled from the children of loaderspawnobj and indexed the same way as parkingPoints.
    /// </summary>
    public List<GameObject> Loaderspawnpoints=new List<GameObject>();
    public GameObject Loader;
    /// <summary>
    /// Indexed by "Vehicle" minus one, so "Vehicle" must be between 1 and the array length. Vehicle
    /// 1 selects element 0.
    /// </summary>
    public GameObject[] LoaderList;
    public int levelpref;
    Transform[] cameraViews;
    public SmoothFollowCSharp smoothFollowScript;
    /// <summary>
    /// Counts camera switches. The active view is count modulo cameraViews.Length.
    /// </summary>
    int count;

    // Use this for initialization
    #region awake  
    void Awake()
    {
        // "Sound" 0 means full volume and 1 mutes. Any other value leaves the listener volume
        // unchanged.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 1;

        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0;
        }
    }
    #endregion
    void Start()
    { AdsController.instance.ShowBannerTL();
        #region level Managment
        levelpref = PlayerPrefs.GetInt("Level");
        Time.timeScale = 1;
        // The screen stays on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Loader = LoaderList[PlayerPrefs.GetInt("Vehicle")-1];
        cameraViews = Loader.GetComponent<KinamaticController>().cameraViews;
        Loader.SetActive(true);
        #region spawning positions
        for (int i=0;i<loaderspawnobj.transform.childCount;i++)
        {
            Loaderspawnpoints.Add(loaderspawnobj.transform.GetChild(i).gameObject);
            

        }
        foreach (Transform child in parkingPoint.transform)
        {
            parkingPoints.Add(child.gameObject);
        }
        // In free mode, only the selected parking point is switched on. The other points keep
        // whatever active state the scene gave them.
        if (Application.loadedLevelName == "FreeMode")
        {
            parkingPoints[MaholSelection.freeModeMaholNo].SetActive(true);
            Loader.transform.position = Loaderspawnpoints[MaholSelection.freeModeMaholNo].transform.position;
            Loader.transform.rotation = Loaderspawnpoints[MaholSelection.freeModeMaholNo].transform.rotation;
        }
        else
        {
            // "Level" must be at least 1 and within both lists. Level 3 uses element 2 of each.
            int lvl = PlayerPrefs.GetInt("Level");
            Loader.transform.position = Loaderspawnpoints[lvl-1].transform.position;
            Loader.transform.rotation = Loaderspawnpoints[lvl-1].transform.rotation;
            for (int i = 0; i < parkingPoints.Count; i++)
            {
                parkingPoints[i].SetActive(false);

            }
            parkingPoints[lvl-1].SetActive(true);

        }
        #endregion
        #endregion
        setLevelValues();
        // totalTime keeps the starting time so timeBarValue can fall as a fraction from 1 to 0.
        totalTime = mytime;
        timeBarValue = 1.0f;
        timeRemaning.text = " " + ((int)mytime) +" Sec";
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            isLevelSeven = true;
        }

        smoothFollowScript = (SmoothFollowCSharp)OutSideCamera.GetComponent("SmoothFollowCSharp");
        cameraPosition = 1;
        // The first call uses view 0 and leaves count at 1. It also plays the click sound once at
        // level start.
        switchCameraFunction();
        #region controllerSetting
        // "Control" 1 turns accelerometer steering off and 0 turns it on. Any other value leaves
        // the RCC setting as it was.
        if (PlayerPrefs.GetInt("Control") == 1)
        {
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        if (PlayerPrefs.GetInt("Control") == 0)
        {
            RCC_Settings.instance.useAccelerometerForSteering = true;
        }
        #endregion
    }
    public void skipLevelButtonClick()
    {
        playClickSound();
        // A time scale of 0 makes Time.deltaTime zero, so the countdown in gameCalculation stops
        // while the dialog is open.
        Time.timeScale = 0;
        SkipLevelDialog.SetActive(true);
    }
    public void switchCameraFunction()
    {
        playClickSound();
        CameraTarget = GameObject.FindWithTag("MainCamera");
        // With three views, successive clicks cycle through views 0, 1, 2, 0.
        smoothFollowScript.target = cameraViews[count % cameraViews.Length];
       
        count++;
       
    }
  

    public void skipLevelyesButton()
    {
        Time.timeScale = 1;
        // Zero earning and time plus "LevelSkipped" make GameOver show its skip dialog.
        PlayerPrefs.SetInt("Earning", 0);
        PlayerPrefs.SetInt("Time", 0);
        PlayerPrefs.SetString("GameOver", "LevelSkipped");
        Application.LoadLevel("Game Over");
    }
    public void skipLevelNoButton()
    {
        Time.timeScale = 1;
        SkipLevelDialog.SetActive(false);
        // resumeFunction also hides pauseMenu, clears isPause and sets the time scale back to 1.
        resumeFunction();
    }
    void Update()
    {

        gameCalculation();

        timeRemaning.text = " " + ((int)mytime+" Sec");

    }
    public void PauseButton()
    {
        playClickSound();
        pauseFunction();
    }

    void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }
    public void gameCalculation()
    {

        if (!isPause)
        {
            // Subtracts the scaled frame time, so the countdown stops whenever timeScale is 0.
            mytime = mytime - Time.deltaTime;

            if (!gameOver)
            {

                // The value is the remaining time fraction, looking one frame ahead. With
                // totalTime 80 and mytime 40 at a 0.02 s frame, it is (40 − 0.02) / 80 ≈ 0.49975.
                timeBarValue = (mytime - Time.deltaTime) / totalTime;
            }

        }
        // A finished level always stores an earning of 150 and the remaining whole seconds. For
        // example, 37.8 s left is stored as 37.
        if (endPosition && !gameOver)
        {
            PlayerPrefs.SetInt("Earning", 150);
            PlayerPrefs.SetInt("Time", (int)mytime);
            PlayerPrefs.SetString("GameOver", "LevelComplete");
            
            Application.LoadLevel("Game Over");

        }
        // This fires once mytime is within about one frame of zero. It records a zero result with
        // "TimeUp".
        if (timeBarValue <= 0)
        {
            gameOver = true;
            PlayerPrefs.SetInt("Earning", 0);
            PlayerPrefs.SetInt("Time", 0);
            PlayerPrefs.SetString("GameOver", "TimeUp");
            Application.LoadLevel("Game Over");
        }
        // The bands turn remaining seconds into earning: 850 gives 150, 750 gives 120 and 650
        // gives 90. Values in the gaps, such as 799.5, and values outside 600–900 match no band
        // and leave earning unchanged.
        if (mytime <= 900 && mytime >= 800)
        {
            earning = 150;
        }
        if (mytime <= 799 && mytime >= 700)
        {
            earning = 120;
        }
        if (mytime <= 699 && mytime >= 600)
        {
            earning = 90;
        }

    }



    public void restart()
    {
        playClickSound();
        Time.timeScale = 1;
        
        Loading.SetActive(true);
        // Reloads the current scene, so a free-mode run restarts in "FreeMode" rather than
        // "Level1".
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void pauseFunction()
    {
        isPause = true;
        // Pausing freezes the countdown through the time scale, shows a Unity Ads advertisement
        // and then opens the pause menu.
        Time.timeScale = 0.0f;
        Advertisement.Show();
        pauseMenu.SetActive(true);
    }
    public void Menu()
    {
        playClickSound();
        AdmobScript.instance.HideBannerView();
        Time.timeScale = 1;
        Application.LoadLevel("Main Menu");
    }

    public void resumeFunction()
    {
        isPause = false;
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }
    void setLevelValues()
    {
        // Looks up the countdown for the "Level" pref. For example, level 5 gives 100 s and level
        // 15 falls to the default of 180 s.
        int levelnumber = PlayerPrefs.GetInt("Level");
        // Levels 0–12 are listed; any other level gets 180 s.
        switch (levelnumber)
        {
            case 0:
            mytime = 90f;
            break;
            case 1:
           
                mytime = 80f;
                break;
            case 2:

                mytime = 80f;
                break;
            case 3:

                mytime = 80f;
                break;

            case 4:
                mytime = 100f;
                break;

            case 5:
                mytime = 100f;
                break;
            case 6:
                mytime = 120f;
                break;

            case 7:
                mytime = 120f;
                break;

            case 8:
                mytime = 140f;
                break;

            case 9:
                mytime = 140f;
                break;

            case 10:
                mytime = 160f;
                break;

            case 11:
                mytime = 160f;
                break;

            case 12:
                mytime = 160f;
                break;

            default:
                mytime = 180f;
                break;

        }
    }
}
