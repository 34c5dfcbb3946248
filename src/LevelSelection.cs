/*
 * Drives the level selection panel. OnEnable makes sure level 1 is unlocked and resets "Level" to
 * 1. It also clears the lock overlay on the first UnlockedLevel buttons. A level is chosen either
 * by a physics raycast onto a button when the mouse is released, or through LoadLevel with a name
 * that ends in the level number. Both paths store "Level" and call nextButtonFunction, which loads
 * "Level1" if the level is unlocked and otherwise shows lockDialog. The back and go-to buttons
 * swap panels after a one-second wait behind the loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
    public int levelNum =1;
    public AudioClip click;
    public GameObject[] Levels;
    public UnityEngine.UI.Button[] levelButton;
    public GameObject backButton;
    public GameObject loading;
    public ScrollRect scroll;
    public int pageNo;
    RaycastHit hit;
    Ray myRay;
    int unlockLevelNum;
    public GameObject lockDialog;
    public GameObject lockDialogOkButton;

    public GameObject levelSelectionPanel;
    public GameObject vehicleSelectionPanel;
    public GameObject mainMenuScript;
    public GameObject levelSelectionScript;
    public GameObject vehicleSelectionScript;
    public GameObject ModeSelectionScript;
    public GameObject ModeSelectionPanel;
    private void OnEnable()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run takes this branch and
        // starts with one unlocked level.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
           
            
                PlayerPrefs.SetInt("UnlockedLevel", 1);
                PlayerPrefs.SetString("1", "1"+" "+"0");
                unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
            
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        pageNo = 1;
        levelNum = 1;
        unlockLevels(unlockLevelNum);
        setLevelDefault();
    }

    void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so this switch to vehicle selection
        // repeats until Escape is released.
        if (Input.GetKey(KeyCode.Escape))
        {
            vehicleSelectionScript.SetActive(true);
            levelSelectionScript.SetActive(false);
            vehicleSelectionPanel.SetActive(true);
            levelSelectionPanel.SetActive(false);
          

        }

        // On Android, while End, Escape or Home is held, this sets "unityad" to 0 and skips the
        // raycast for that frame.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.End) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home))
            {
                PlayerPrefs.SetInt("unityad", 0);
                return;
            }

        }
        myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        // A button can only be picked here if its GameObject has a collider that the ray from
        // Camera.main hits.
        if (Physics.Raycast(myRay, out hit))
        {
            if (Input.GetMouseButtonUp(0))
            {

                buttonUpFunction(hit);
            }
        }
    }
    void buttonUpFunction(RaycastHit mhit)
    {
        for (int i = 0; i < levelButton.Length; i++)
        {
            // Button i stands for level i + 1. The reset to 1 is overwritten straight away by the
            // chosen number.
            if (mhit.collider.gameObject == levelButton[i].gameObject)
            {
                setLevelDefault();
                levelNum = i + 1;

                PlayerPrefs.SetInt("Level", levelNum);
                nextButtonFunction();
            }
        }

    }
    public void nextButtonFunction()
    {
        playClickSound();

        // A level loads only if it does not exceed the unlocked count. With 3 unlocked, level 3
        // loads and level 4 shows the lock dialog.
        if (unlockLevelNum >= levelNum)
        {
            loading.SetActive(true);
            AdsController.instance.ShowBannerTL();
            AdsController.instance.ShowIntertestial();
            Application.LoadLevel("Level1");
        }
        else
        {
            lockDialog.SetActive(true);
        }
    }

    void unlockLevels(int num)
    {
        for (int i = 0; i < num && i < levelButton.Length; i++)
        {

            // Child 0 of each button is the lock image, and alpha 0 hides it. The loop stops at
            // the button count, so an UnlockedLevel above that is harmless. Buttons past num are
            // left as they are.
            levelButton[i].transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }
    }

    void setLevelDefault()
    {
        PlayerPrefs.SetInt("Level", 1);
    }

    public void LoadLevel(string levelName)
    {
        playClickSound();
        setLevelDefault();
        string levelNumberText;
        // Names longer than six characters use their last two characters, and others use the last
        // one. "Level12" gives 12 and "Level5" gives 5. int.Parse throws if those characters are
        // not digits.
        if (levelName.Length > 6)
        {
            levelNumberText = string.Empty + levelName[levelName.Length - 2] + levelName[levelName.Length - 1];

        }
        else
        {
            levelNumberText = string.Empty + levelName[levelName.Length - 1];
        }
        levelNum = int.Parse(levelNumberText);
        PlayerPrefs.SetInt("Level", levelNum);
        // nextButtonFunction repeats the same check and shows lockDialog again for a locked level.
        if (unlockLevelNum >= levelNum)
        {
            lockDialog.SetActive(false);
        }
        else
        {
            lockDialog.SetActive(true);
        }
        nextButtonFunction();
    }
    public void OkButtonClick()
    {
        playClickSound();
        lockDialog.SetActive(false);
    }
    public void GoToLevel()
    {
        loading.SetActive(true);
        StartCoroutine(waitforLevelSelection());

    }
    IEnumerator waitforLevelSelection()
    {
        
        // WaitForSeconds uses scaled time, so the swap is delayed while timeScale is 0.
        yield return new WaitForSeconds(1f);
        loading.SetActive(false);
        mainMenuScript.SetActive(false);
        vehicleSelectionScript.SetActive(false);
        levelSelectionScript.SetActive(true);
        levelSelectionPanel.SetActive(true);
        StopCoroutine(waitforLevelSelection());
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
       
        ModeSelectionScript.SetActive(true);
        ModeSelectionPanel.SetActive(true);
        levelSelectionScript.SetActive(false);
        levelSelectionPanel.SetActive(false);

        loading.SetActive(false);
        StopCoroutine(WaitforBack());
    }
    public void unlocklevelbutton()
    {
        playClickSound();
        // Unlocks one more level, sets the "unlockleveladd" flag and refreshes the button overlays
        // at once.
        PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        PlayerPrefs.SetInt("unlockleveladd", 1);
        unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        unlockLevels(unlockLevelNum);
    }
    
}
