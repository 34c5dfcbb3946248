/*
 * Runs the vehicle showroom: activeObjectIdx picks one entry of vehicleList and the matching
 * Car_Specs entry, Left and Right step through them with wrap-around, and Update redraws the
 * earnings text, hides the arrow at either end, recomputes the lock state from PlayerPrefs and
 * eases the camera toward the chosen vehicle every frame. Ownership is kept in keys Vehicle1 to
 * Vehicle6 and money in TotalEarning; Next on a locked vehicle opens the unlock or insufficient
 * cash dialog, and Yes deducts the price and marks the vehicle owned. Next on an owned vehicle
 * saves the choice and, after a one-second coroutine, switches to mode selection; Back returns to
 * the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{

    public AudioClip click;

    public AudioClip SettingsClick;

    private Camera mainCamera;

    /// <summary>
    /// Recomputed by setLocks on every frame, so NextBtnFun sees the lock state of the vehicle
    /// shown in the last Update.
    /// </summary>
    private bool isLocked;

    // Text for Total Earning
    public Text totalEarningTxt;

    /// <summary>
    /// Added to the camera target after that target is pulled 0.4 units back along the camera's own
    /// forward axis.
    /// </summary>
    public Vector3 cameraOffset;

    // locked image of vehicle
    public GameObject lockedImage;

    /// <summary>
    /// Index into both vehicleList and Car_Specs; Left and Right keep it in 0..Length-1, while the
    /// lock, dialog and unlock checks only know indices 0 to 5.
    /// </summary>
    public int activeObjectIdx;

    // right Button check for last vehicle
    public GameObject rightButton;

    // left button check for first vehicle
    public GameObject leftButton;

    // list of vehicle gameobjects
    public GameObject[] vehicleList;

    // price of vehicle 2,3,4,5,6
    public int Vehicle2Price;

    public int Vehicle3Price;

    public int Vehicle4Price;

    public int Vehicle5Price;

    public int Vehicle6Price;

    //show unlock dialog for locked vehicles
    public GameObject unlockDialog;

    // when insufficient cash this will be true
    public GameObject insuficientCash;

    // specs of car (text and icon)
    public Transform[] Car_Specs;

    // Main Panel for this script
    public GameObject vehcicleselectionPanel;

    // mainMenuPanel for back button
    public GameObject mainMenuPanel;

    // modeSelectionPanel for next button
    public GameObject ModeSelectionPanel;

    // LoadingScreen
    public GameObject loading;

    // main menu script
    public GameObject mainMenuScript;

    // modeSelection script
    public GameObject ModeSelectionScript;

    // VehicleSelection script
    public GameObject vehicleSelectionScript;

    public GameObject buyBtn;

    bool selectScreen = true;

    private void Awake()
    {
        this.mainCamera = Camera.main;
    }

    private void playClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(click);
    }


    private void SettingsClickSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(SettingsClick);
    }

    // Called when this script is enabled
    private void OnEnable()
    {
        this.totalEarningTxt.text = " $ " + PlayerPrefs.GetInt("TotalEarning") + "";
        isLocked = false;
        // Vehicle1 is written as owned on every enable, so setLocks never locks index 0.
        PlayerPrefs.SetInt("Vehicle1", 1);
        // activeObjectIdx is not reset here, so this stores the 0-based index left from the
        // previous visit.
        PlayerPrefs.SetInt("texture", this.activeObjectIdx);
        // Back and Next hide the vehicle on display, so it is shown again on each return.
        setGameObjectActive(this.vehicleList, this.activeObjectIdx);


    }

    // Called once per frame to update Camera Position and text which ever is changed
    private void Update()
    {
        this.totalEarningTxt.text = " $ " + PlayerPrefs.GetInt("TotalEarning") + "";
        // With six vehicles, index 0 hides Left, index 5 hides Right and any index between shows
        // both; with a single vehicle both end checks match and only Left stays visible.
        this.setLeftRightButtons(this.activeObjectIdx, 0, this.vehicleList.Length - 1);
        this.setLocks();

        // camera position and rotation according to activeobject
        this.mainCamera.transform.position = Vector3.Lerp(this.mainCamera.transform.position, this.vehicleList[this.activeObjectIdx].transform.position + -this.mainCamera.transform.forward * 0.4f + this.cameraOffset, Time.deltaTime * 5f);
        // The position step above uses Lerp with t = deltaTime * 5, covering a fixed share of the
        // remaining distance each frame, about 8% at 60 fps (0.0167 * 5), so the camera slows as
        // it nears the target; Lerp clamps t at 1, so at very low frame rates it jumps straight
        // there. Rotation, by contrast, is copied from the vehicle with no easing.
        this.mainCamera.transform.rotation = this.vehicleList[this.activeObjectIdx].transform.rotation;
    }

    // Go to left Vehicle
    public void LeftFun()
    {
        SettingsClickSound();
        // With six vehicles, stepping left from 0 gives -1, which wraps to 5; RightFun wraps 5
        // back to 0 the same way.
        this.activeObjectIdx--;
        if (this.activeObjectIdx < 0)
        {
            this.activeObjectIdx = this.vehicleList.Length - 1;
        }
        // Hiding every vehicle and spec first means only the new index is shown afterwards.
        setAllGameObjectFalse(this.vehicleList);
        setGameObjectActive(this.vehicleList, this.activeObjectIdx);
    }

    // Go to right vehicle list
    public void RightFun()
    {
        SettingsClickSound();
        this.activeObjectIdx++;
        if (this.activeObjectIdx >= this.vehicleList.Length)
        {
            this.activeObjectIdx = 0;
        }
        setAllGameObjectFalse(this.vehicleList);
        setGameObjectActive(this.vehicleList, this.activeObjectIdx);
    }

    // set left right button true or false for select vehicle
    private void setLeftRightButtons(int number, int min, int max)
    {
        if (number != min && number != max)
        {
            this.rightButton.SetActive(true);
            this.leftButton.SetActive(true);
        }
        if (number == min)
        {
            this.leftButton.SetActive(false);
            this.rightButton.SetActive(true);
        }
        if (number == max)
        {
            this.rightButton.SetActive(false);
            this.leftButton.SetActive(true);
        }
    }



    // Show ads
    public void showAd()
    {
        playClickSound();
        // The 100 is credited in this same call, not conditioned on any result from the ad call,
        // and Update shows the new total on the next frame.
        AdsController.instance.ShowIntertestial();

        // assign value for reward earning after showing ad
        PlayerPrefs.SetInt("TotalEarning", (PlayerPrefs.GetInt("TotalEarning") + 100));
    }

    // Show dialog box when locked vehicles are selected.
    private void showDialogs()
    {
        // Opens the unlock dialog only when earnings are strictly above the price and the vehicle
        // is not yet owned; at exactly the price, or for index 0 or above 5, the insufficient cash
        // dialog opens instead.
        if (this.activeObjectIdx == 1 && PlayerPrefs.GetInt("TotalEarning") > this.Vehicle2Price && PlayerPrefs.GetInt("Vehicle2") == 0)
        {
            this.unlockDialog.SetActive(true);
        }
        else if (this.activeObjectIdx == 2 && PlayerPrefs.GetInt("TotalEarning") > this.Vehicle3Price && PlayerPrefs.GetInt("Vehicle3") == 0)
        {
            this.unlockDialog.SetActive(true);
        }
        else if (this.activeObjectIdx == 3 && PlayerPrefs.GetInt("TotalEarning") > this.Vehicle4Price && PlayerPrefs.GetInt("Vehicle4") == 0)
        {
            this.unlockDialog.SetActive(true);
        }
        else if (this.activeObjectIdx == 4 && PlayerPrefs.GetInt("TotalEarning") > this.Vehicle5Price && PlayerPrefs.GetInt("Vehicle5") == 0)
        {
            this.unlockDialog.SetActive(true);
        }
        else if (this.activeObjectIdx == 5 && PlayerPrefs.GetInt("TotalEarning") > this.Vehicle6Price && PlayerPrefs.GetInt("Vehicle6") == 0)
        {
            this.unlockDialog.SetActive(true);
        }
        else
        {
            this.insuficientCash.SetActive(true);
        }
    }

    //add function of unlock
    private void unlockFunction()
    {
        // Each branch checks index and funds with >=, so the deduction cannot take TotalEarning
        // below 0; for example 5000 earned with Vehicle3Price 3000 at index 2 leaves 2000 and sets
        // Vehicle3 to 1.
        if (this.activeObjectIdx == 1 && PlayerPrefs.GetInt("TotalEarning") >= this.Vehicle2Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - this.Vehicle2Price);
            PlayerPrefs.SetInt("Vehicle2", 1);
            buyBtn.SetActive(false);
            isLocked = true;
        }
        if (this.activeObjectIdx == 2 && PlayerPrefs.GetInt("TotalEarning") >= this.Vehicle3Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - this.Vehicle3Price);
            PlayerPrefs.SetInt("Vehicle3", 1);
            buyBtn.SetActive(false);
            isLocked = true;
        }
        if (this.activeObjectIdx == 3 && PlayerPrefs.GetInt("TotalEarning") >= this.Vehicle4Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - this.Vehicle4Price);
            PlayerPrefs.SetInt("Vehicle4", 1);
            buyBtn.SetActive(false);
            isLocked = true;
        }
        if (this.activeObjectIdx == 4 && PlayerPrefs.GetInt("TotalEarning") >= this.Vehicle5Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - this.Vehicle5Price);
            PlayerPrefs.SetInt("Vehicle5", 1);
            isLocked = true;
        }

        if (this.activeObjectIdx == 5 && PlayerPrefs.GetInt("TotalEarning") >= this.Vehicle6Price)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - this.Vehicle6Price);
            PlayerPrefs.SetInt("Vehicle6", 1);
            isLocked = true;
        }
    }

    // Set Locks of vehcilces
    private void setLocks()
    {
        // Everything is reset to unlocked first, and at most one branch can match the current
        // index; an index above 5 always reads as unlocked.
        buyBtn.SetActive(false);
        this.lockedImage.SetActive(false);
        isLocked = false;
        if (this.activeObjectIdx == 0 && PlayerPrefs.GetInt("Vehicle1") == 0)
        {
            buyBtn.SetActive(true);
            this.lockedImage.SetActive(true);
            isLocked = true;
        }
        if (this.activeObjectIdx == 1 && PlayerPrefs.GetInt("Vehicle2") == 0)
        {
            buyBtn.SetActive(true);
            this.lockedImage.SetActive(true);
            isLocked = true;
        }
        if (this.activeObjectIdx == 2 && PlayerPrefs.GetInt("Vehicle3") == 0)
        {
            buyBtn.SetActive(true);
            this.lockedImage.SetActive(true);
            isLocked = true;
        }
        if (this.activeObjectIdx == 3 && PlayerPrefs.GetInt("Vehicle4") == 0)
        {
            buyBtn.SetActive(true);
            this.lockedImage.SetActive(true);
            isLocked = true;
        }
        if (this.activeObjectIdx == 4 && PlayerPrefs.GetInt("Vehicle5") == 0)
        {
            buyBtn.SetActive(true);
            this.lockedImage.SetActive(true);
            isLocked = true;
        }
        if (this.activeObjectIdx == 5 && PlayerPrefs.GetInt("Vehicle6") == 0)
        {
            buyBtn.SetActive(true);
            this.lockedImage.SetActive(true);
            isLocked = true;
        }
    }

    // De - activate all gameobject (vehicles,specs)
    private void setAllGameObjectFalse(GameObject[] mlist)
    {
        // Car_Specs is indexed with vehicleList's indices, so it needs at least as many entries as
        // vehicleList.
        for (int i = 0; i < (mlist.Length); i++)
        {
            mlist[i].gameObject.SetActive(false);
            this.Car_Specs[i].gameObject.SetActive(false);
        }
    }

    // Activate list of gameobject according to activeObjectIdx
    private void setGameObjectActive(GameObject[] mlist, int n)
    {
        this.Car_Specs[n].gameObject.SetActive(true);
        mlist[n].gameObject.SetActive(true);
    }

    // Go back to mainmenu
    public void BackButtonFun()
    {
        playClickSound();
        // Only indices up to the current one are turned off; after Left or Right the shown vehicle
        // is the only active one, and OnEnable shows it again on return.
        for (int i = 0; i <= activeObjectIdx; i++)
        {
            this.vehicleList[i].SetActive(false);
        }
        this.loading.SetActive(true);
        StartCoroutine(waitforback());
    }

    // OK Button to get cash
    public void CashOKBtnFun()
    {
        playClickSound();
        this.insuficientCash.SetActive(false);
    }

    // Unlock Yes button
    public void UnlockYesFun()
    {
        playClickSound();
        this.unlockFunction();
        // Update rewrites this text on the next frame in its " $ N" form.
        this.totalEarningTxt.text = " " + PlayerPrefs.GetInt("TotalEarning") + " $";
        this.unlockDialog.SetActive(false);
    }

    // Unlock NO button
    public void UnlockNoBtn()
    {
        playClickSound();
        this.unlockDialog.SetActive(false);
    }

    // Go to next..
    public void NextBtnFun()
    {
        playClickSound();
        // isLocked reflects the setLocks run in the most recent Update.
        if (isLocked)
        {
            this.showDialogs();
        }
        else
        {
            for (int i = 0; i <= activeObjectIdx; i++)
            {
                this.vehicleList[i].SetActive(false);
            }
            this.loading.SetActive(true);
            StartCoroutine(waitforModeSelection());

        }
    }

    // Wait function for back
    IEnumerator waitforback()
    {
        yield return new WaitForSeconds(1);
        this.vehcicleselectionPanel.SetActive(false);
        // The main menu object and panel come back on, while the vehicle and mode selection
        // objects are turned off.
        this.mainMenuScript.SetActive(true);
        this.vehicleSelectionScript.SetActive(false);
        this.ModeSelectionScript.SetActive(false);
        this.mainMenuPanel.SetActive(true);
        this.loading.SetActive(false);
        StopCoroutine(waitforback());

    }

    // Wait function for next after mode selction scene created modeselection UI
    IEnumerator waitforNext()
    {
        yield return new WaitForSeconds(1);
        this.loading.SetActive(false);
        PlayerPrefs.SetInt("Vehicle", (this.activeObjectIdx + 1));
        PlayerPrefs.SetInt("texture", this.activeObjectIdx);
        this.mainMenuScript.SetActive(false);
        this.vehicleSelectionScript.SetActive(false);
        this.ModeSelectionScript.SetActive(true);
        vehcicleselectionPanel.SetActive(false);
        this.ModeSelectionPanel.SetActive(true);
        StopCoroutine(waitforNext());
    }

    // Wait function for next, opens the mode selection UI
    IEnumerator waitforModeSelection()
    {
        // The delay keeps the loading object visible for one second of scaled time before the
        // screens swap.
        yield return new WaitForSeconds(1);
        this.loading.SetActive(false);
        // Vehicle is stored 1-based and texture 0-based, so the third vehicle, at index 2, saves
        // Vehicle = 3 and texture = 2.
        PlayerPrefs.SetInt("Vehicle", (this.activeObjectIdx + 1));
        PlayerPrefs.SetInt("texture", this.activeObjectIdx);
        this.mainMenuScript.SetActive(false);
        this.vehicleSelectionScript.SetActive(false);
        this.ModeSelectionScript.SetActive(true);
        vehcicleselectionPanel.SetActive(false);
        this.ModeSelectionPanel.SetActive(true);
        StopCoroutine(waitforNext());
    }
}
