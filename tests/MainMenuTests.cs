/*
 * Checks the main menu scene through the same command helpers. It covers the sound, control and
 * quality settings, the exit dialog and store links, and the vehicle showroom with buying. It also
 * covers the mode, level and free-mode area choices. ToShowroom and ToLevels walk the shared
 * route, and Cleared tells whether a level's lock image is transparent. Settings are checked after
 * a fresh start and again after Start(fresh: false), which keeps the saved prefs file, so the
 * second start must restore what the first stored.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
    /// <summary>
    /// Starts a fresh install and clicks Play; the showroom appears once the 4-second loading
    /// screen ends, since at 3.9 s it is still loading.
    /// </summary>
    static void ToShowroom()
    {
        Start();
        Do("click MainMenu.PlayButton", "wait 4");
    }

    static void ToLevels() => Do("click VehicleSelection.NextBtnFun", "wait 1", "click ModeSelectionScript.GoToLevel", "wait 1");

    /// <summary>
    /// A lock counts as cleared when its image colour has alpha 0, that is fully transparent.
    /// </summary>
    static bool Cleared(string name) => Find(name).GetComponent<Image>().color.a == 0;

    [Fact]
    public void StartOpensTheMainMenuAndTheSettingsOnlyOnTheFirstLaunch()
    {
        string output = Start();
        Assert.Equal("Main Menu", Application.loadedLevelName);
        Assert.True(Active("MainMenuPanel"));
        // A fresh start prints an interstitial ad followed by the top-right banner, and keeps the
        // screen awake (sleepTimeout -1, NeverSleep).
        Assert.Contains("ad: interstitial\nad: banner top-right", output);
        Assert.Equal(-1, Screen.sleepTimeout);
        // With no saved prefs the settings panel opens; the start with fresh: false below keeps
        // the prefs and leaves it closed.
        Assert.True(Active("SettingPanel"));

        Start(fresh: false);
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("SettingPanel"));
    }

    [Fact]
    public void SoundIsStoredShownAndRestoredAtTheNextStart()
    {
        Start();
        Do("click MainMenu.TurnSoundon");
        // TurnSoundon stores Sound as 1, sets the volume to 0 and shows the SoundOffButton.
        Assert.Equal((1, 0f), (PlayerPrefs.GetInt("Sound"), AudioListener.volume));
        Assert.Equal((true, false), (Active("SoundOffButton"), Active("SoundOnButton")));

        Start(fresh: false);
        // The second start reads Sound back, so the volume is 0 before any click.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal((true, false), (Active("SoundOffButton"), Active("SoundOnButton")));
        Do("click MainMenu.TurnSoundOff");
        Assert.Equal((0, 1f), (PlayerPrefs.GetInt("Sound"), AudioListener.volume));
        Assert.Equal((false, true), (Active("SoundOffButton"), Active("SoundOnButton")));
    }

    [Fact]
    public void ControlsAreStoredAndHighlightedAndTheNextStartKeepsThem()
    {
        Start();
        Assert.Equal(1, PlayerPrefs.GetInt("Control"));
        Do("click MainMenu.Tilt");
        Assert.Equal((0, true, false), (PlayerPrefs.GetInt("Control"), Active("TiltHighlight"), Active("TouchHighlight")));
        Do("click MainMenu.Touch");
        Assert.Equal((1, false, true), (PlayerPrefs.GetInt("Control"), Active("TiltHighlight"), Active("TouchHighlight")));

        Do("click MainMenu.Tilt");
        Start(fresh: false);
        // activeSelf reads each highlight's own flag whatever its parents are, since the settings
        // panel stays closed after a non-fresh start.
        Assert.Equal((0, true, false), (PlayerPrefs.GetInt("Control"), Find("TiltHighlight").activeSelf, Find("TouchHighlight").activeSelf));
    }

    [Fact]
    public void QualityIsAppliedHighlightedAndRestoredAndTheSettingsPanelOpensAndCloses()
    {
        Start();
        // Each choice maps to a quality level: High 5, Medium 3, Low 2.
        foreach (var (choice, level, image) in new[] { ("High", 5, "HighImage"), ("Medium", 3, "MediumImage"), ("Low", 2, "LowImage") })
        {
            Do("click qualitysetting.Quality" + choice);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
            // Assert.Single with Active as its filter requires exactly one of the three images to
            // be active and returns its name.
            Assert.Equal(image, Assert.Single(new[] { "LowImage", "MediumImage", "HighImage" }, Active));
        }

        Do("click qualitysetting.QualityMedium");
        Start(fresh: false);
        // Medium survives the restart even though the settings panel stays closed; opening it
        // shows Medium highlighted.
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.False(Active("SettingPanel"));
        Do("click MainMenu.settingfn");
        Assert.True(Active("MediumImage"));
        Do("click qualitysetting.settingcross");
        Assert.False(Active("SettingPanel"));
        Do("click qualitysetting.settingButton");
        Assert.True(Active("SettingPanel"));
        Do("click MainMenu.closesettingpanel");
        Assert.False(Active("SettingPanel"));
    }

    [Fact]
    public void EscapeAndExitOpenTheExitDialogNoClosesItYesQuits()
    {
        Start();
        // The key holds for one frame, and Escape opens the same dialog as the Exit button.
        Do("key Escape");
        Assert.True(Active("ExitDialog"));
        Do("click MainMenu.ExitDialogNoButton");
        Assert.False(Active("ExitDialog"));
        Do("click MainMenu.Exit");
        Assert.True(Active("ExitDialog"));
        Assert.False(Engine.quit);
        Do("click MainMenu.ExitDialogYesButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        Start();
        string menu = Do("click MainMenu.RateUsButton", "click MainMenu.MoreAppsButton", "click MainMenu.EuroAd");
        Do("click MainMenu.PlayButton", "wait 4", "click VehicleSelection.NextBtnFun", "wait 1");
        string modes = Do("click ModeSelectionScript.EuroBikeAd", "click ModeSelectionScript.CarMechanicAd", "click ModeSelectionScript.DerbyAD");
        var pages = (menu + modes).Split('\n').Where(line => line.StartsWith("open https://play.google.com/store/apps/"));
        // Each button prints an open line for its page; six distinct store-page lines from six
        // buttons mean no two open the same page.
        Assert.Equal(6, pages.Distinct().Count());
    }

    [Fact]
    public void TheShowroomCyclesTheSixVehiclesWithWraparound()
    {
        Start();
        Do("click MainMenu.PlayButton", "wait 3.9");
        // At 3.9 s the loading panel still covers the showroom; at 4.0 s the showroom replaces
        // both it and the menu.
        Assert.Equal((true, false), (Active("LoadingPanel"), Active("VehicleSelectionPanel")));
        Do("wait 0.1");
        Assert.Equal((false, false, true), (Active("LoadingPanel"), Active("MainMenuPanel"), Active("VehicleSelectionPanel")));
        Assert.Equal(("Vehicle1", "Specs1", " $ 0"), (Shown("Vehicle"), Shown("Specs"), Text("CashText")));
        Assert.Equal((false, true), (Active("LeftButton"), Active("RightButton")));

        Do("click VehicleSelection.LeftFun", "wait 2");
        // Left from vehicle 1 wraps to vehicle 6, which hides the right arrow as vehicle 1 hides
        // the left.
        Assert.Equal(("Vehicle6", "Specs6"), (Shown("Vehicle"), Shown("Specs")));
        Assert.Equal((true, false), (Active("LeftButton"), Active("RightButton")));
        // After two seconds the camera stands at x of about 50, in front of vehicle 6.
        Assert.Equal(50, Camera.main.transform.position.x, 0.1);
        Do("click VehicleSelection.RightFun", "click VehicleSelection.RightFun");
        Assert.Equal(("Vehicle2", "Specs2"), (Shown("Vehicle"), Shown("Specs")));
        Assert.Equal((true, true), (Active("LeftButton"), Active("RightButton")));

        Do("click VehicleSelection.BackButtonFun", "wait 1");
        // Back hides every vehicle model, and Play again returns to vehicle 2, the last one shown.
        Assert.Equal((true, false, ""), (Active("MainMenuPanel"), Active("VehicleSelectionPanel"), Shown("Vehicle")));
        Do("click MainMenu.PlayButton", "wait 4");
        Assert.Equal(("Vehicle2", "Specs2"), (Shown("Vehicle"), Shown("Specs")));
    }

    [Fact]
    public void ALockedVehicleIsBoughtWithEnoughCash()
    {
        ToShowroom();
        Do("click VehicleSelection.RightFun", "click VehicleSelection.NextBtnFun");
        // Vehicle 2 is locked and the cash is 0, so Next asks for cash instead of offering to buy.
        Assert.Equal((true, false), (Active("InsufficientCashDialog"), Active("UnlockDialog")));
        Do("click VehicleSelection.CashOKBtnFun");
        Assert.False(Active("InsufficientCashDialog"));

        Do("click VehicleSelection.showAd", "click VehicleSelection.showAd", "click VehicleSelection.showAd", "click VehicleSelection.showAd");
        // Four ads give $400, so each pays $100.
        Assert.Equal(" $ 400", Text("CashText"));
        Do("click VehicleSelection.NextBtnFun");
        Assert.True(Active("UnlockDialog"));
        Do("click VehicleSelection.UnlockNoBtn");
        Assert.False(Active("UnlockDialog"));
        Do("click VehicleSelection.NextBtnFun", "click VehicleSelection.UnlockYesFun");
        // Vehicle 2 costs 300: 400 − 300 leaves $100, its lock image hides and Vehicle2 is stored
        // as 1.
        Assert.Equal((false, false, 1, " $ 100"), (Active("UnlockDialog"), Active("LockedImage"), PlayerPrefs.GetInt("Vehicle2"), Text("CashText")));
    }

    [Fact]
    public void Buying_TheCashMustBeAboveTheShownVehiclesOwnPrice()
    {
        ToShowroom();
        Do("click VehicleSelection.LeftFun");
        PlayerPrefs.SetInt("TotalEarning", 1500);
        Do("click VehicleSelection.NextBtnFun");
        Assert.Equal((false, true), (Active("UnlockDialog"), Active("InsufficientCashDialog")));

        Do("click VehicleSelection.CashOKBtnFun", "click VehicleSelection.LeftFun", "click VehicleSelection.NextBtnFun");
        Assert.Equal((true, false), (Active("UnlockDialog"), Active("InsufficientCashDialog")));
        Do("click VehicleSelection.UnlockYesFun");
        // With 1500 vehicle 6 is refused but vehicle 5 is bought: 1500 − 1200 = 300, so vehicle 5
        // costs 1200, and Vehicle6 stays 0.
        Assert.Equal((300, 1, 0), (PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("Vehicle5"), PlayerPrefs.GetInt("Vehicle6")));
    }

    [Fact]
    public void NextOnAnOwnedVehicleOpensTheModesAndEachBackReturns()
    {
        ToShowroom();
        // Vehicle 2 is refused for lack of cash; Left then returns to vehicle 1, which a fresh
        // start already owns.
        Do("click VehicleSelection.RightFun", "click VehicleSelection.NextBtnFun", "click VehicleSelection.CashOKBtnFun", "click VehicleSelection.LeftFun");
        Do("click VehicleSelection.NextBtnFun", "wait 1");
        Assert.Equal((1, true, false), (PlayerPrefs.GetInt("Vehicle"), Active("ModeSelectionPanel"), Active("VehicleSelectionPanel")));
        Do("click ModeSelectionScript.GoToLevel", "wait 1");
        Assert.Equal((true, false), (Active("LevelSelectionPanel"), Active("ModeSelectionPanel")));
        Do("click LevelSelection.BackButton", "wait 1");
        Assert.Equal((false, true), (Active("LevelSelectionPanel"), Active("ModeSelectionPanel")));
        Do("click ModeSelectionScript.GoToFreeMode", "wait 1");
        Assert.Equal((true, false), (Active("AreaSelectionPanel"), Active("ModeSelectionPanel")));
        Do("click MaholSelection.BackButton", "wait 1");
        Assert.Equal((false, true), (Active("AreaSelectionPanel"), Active("ModeSelectionPanel")));
        Do("click ModeSelectionScript.BackButton", "wait 1");
        Assert.Equal((false, true, "Vehicle1"), (Active("ModeSelectionPanel"), Active("VehicleSelectionPanel"), Shown("Vehicle")));
    }

    [Fact]
    public void ATappedLevelPlaysWhenUnlockedElseShowsTheLockDialog()
    {
        ToShowroom();
        ToLevels();
        // After a fresh start only level 1 is open, so only Lock1 is cleared.
        Assert.Equal((true, false), (Cleared("Lock1"), Cleared("Lock2")));
        Do("tap LevelButton2");
        Assert.True(Active("LockDialog"));
        // OK closes the lock dialog; unlocklevelbutton then clears Lock2, so the next tap plays
        // level 2 in the Level1 scene.
        Do("click LevelSelection.OkButtonClick", "click LevelSelection.unlocklevelbutton");
        Assert.Equal((false, true), (Active("LockDialog"), Cleared("Lock2")));
        Do("tap LevelButton2");
        Assert.Equal(("Level1", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("Level")));
    }

    [Fact]
    public void LoadLevelTakesTheNumberFromTheNameAndEscapeReturnsToTheVehicles()
    {
        ToShowroom();
        PlayerPrefs.SetInt("UnlockedLevel", 11);
        ToLevels();
        // Level12 stores 12 in Level even though only 11 levels are open; the lock dialog opens
        // and the menu scene stays.
        Do("click LevelSelection.LoadLevel Level12");
        Assert.Equal((true, 12, "Main Menu"), (Active("LockDialog"), PlayerPrefs.GetInt("Level"), Application.loadedLevelName));
        Do("click LevelSelection.OkButtonClick", "key Escape");
        Assert.Equal((true, false), (Active("VehicleSelectionPanel"), Active("LevelSelectionPanel")));

        Do("click VehicleSelection.NextBtnFun", "wait 1", "click ModeSelectionScript.GoToLevel", "wait 1", "click LevelSelection.LoadLevel Level9");
        // Level 9 is within the 11 open levels and loads.
        Assert.Equal(("Level1", 9), (Application.loadedLevelName, PlayerPrefs.GetInt("Level")));
    }

    [Fact]
    public void AnAreaIsStoredAndFreeModeLoadsAfterTheLoadingScreen()
    {
        ToShowroom();
        Do("click VehicleSelection.NextBtnFun", "wait 1", "click ModeSelectionScript.GoToFreeMode", "wait 1", "click MaholSelection.GoToLevel 3", "wait 0.9");
        Assert.Equal((3, true, "Main Menu"), (MaholSelection.freeModeMaholNo, Active("LoadingPanel"), Application.loadedLevelName));
        Do("wait 0.1");
        // Area 3, kept in freeModeMaholNo, loads after one second and brings up Parking4 with the
        // car at Spawn4, one number above the area.
        Assert.Equal(("FreeMode", "Parking4"), (Application.loadedLevelName, Shown("Parking")));
        Assert.Equal(Find("Spawn4").transform.position, Find("Car1").transform.position);
    }
}
