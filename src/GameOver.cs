/*
 * Shows the result screen after a level ends, using the outcome and numbers that the play scene
 * saved in PlayerPrefs. Start adds the last run's "Earning" to the stored "TotalEarning" and fills
 * in the time and earning texts. It then turns on the panel and plays the sound that match the
 * "GameOver" string: "TimeUp", "Crash", "LevelComplete" or "LevelSkipped". A completed or skipped
 * level can raise "UnlockedLevel". The button handlers then reload the play scene, go to the main
 * menu or move "Level" forward.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOver : MonoBehaviour
{

    public GameObject crash;
    public GameObject timeUp;
    public GameObject levelComplete;
    public GameObject loading;
    public GameObject earningTxt;
    public GameObject totalEarningTxt;
    public GameObject timeTxt;
    public GameObject dialog;
    public AudioClip levelCompleteClip;
    public AudioClip CrashClip;
    public int totalEarning;

    RaycastHit hit;
    Ray myRay;

    public Text skippedLevelText;
    public GameObject levelSkippedDialog;
    public GameObject NextButtonSkip;

    void Start()
    {
        AdsController.instance.ShowIntertestial();
        Time.timeScale = 1;
        // Adds the last run's earning to the running total and writes it back. For example, a
        // stored total of 300 plus an earning of 150 gives 450.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);
        timeTxt.transform.GetComponent<Text>().text= " " +PlayerPrefs.GetInt("Time")+" Sec";
        earningTxt.transform.GetComponent<Text>().text = " $ " + PlayerPrefs.GetInt("Earning");

        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            playCrashSound();
            timeUp.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "Crash")
        {
            playCrashSound();
            crash.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {
            playCompleteSound();
            // Unlocks a level only when the finished level is the highest one unlocked, so
            // replaying an earlier level leaves progress alone. With UnlockedLevel 4, finishing
            // level 4 gives 5, but finishing level 2 keeps it at 4.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }
            // The rate dialog can appear on levels 3, 6, 9 and so on, but only until "RateUs"
            // becomes 1, which happens the first time it is shown.
            if (PlayerPrefs.GetInt("Level")%3==0 && PlayerPrefs.GetInt("RateUs")==0)
            {
                dialog.SetActive(true);
                PlayerPrefs.SetInt("RateUs", 1);
            }
            levelComplete.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "LevelSkipped")
        {
            // A skip only counts below level 20, and it raises UnlockedLevel by one without
            // comparing it to Level. At level 20 or above, no dialog shows and nothing is
            // unlocked.
            if (PlayerPrefs.GetInt("Level")<20)
            {
                skippedLevelText.text ="You Have Skip Level No " + PlayerPrefs.GetInt("Level");
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
                levelSkippedDialog.SetActive(true);
            }
           
        }
    }


    void playCompleteSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
    }
    void playCrashSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(CrashClip);
    }
    public void Restart()
    {


        loading.SetActive(true);

        // Every level uses the same "Level1" scene. The play scene picks the layout from the
        // "Level" pref.
        Application.LoadLevel("Level1");
    }

    public void mainMenu()
    {
        loading.SetActive(true);
        AdmobScript.instance.HideBannerView();
        Application.LoadLevel("Main Menu");
    }
    public void Next()
    {
        // Next only moves forward while Level is below 20. At 20 or higher, the click does
        // nothing.
        if (PlayerPrefs.GetInt("Level")<20)
        {
            loading.SetActive(true);
            AdsController.instance.ShowIntertestial();
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            Application.LoadLevel("Level1");
        }
    }
    public void rateuslater()
    {
        dialog.SetActive(false);
    }
    public void rateusnow()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.parkinggame");
        PlayerPrefs.SetInt("RateUs", 1);
        dialog.SetActive(false);
    }
}
