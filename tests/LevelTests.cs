/*
 * Plays the level scene end to end from text commands. PlayLevel starts a fresh install, sets the
 * unlock count and clicks through the menu, showroom, modes and level selection. Park drives onto
 * the end point and waits out the finish delay. Each test then clicks, taps, drives and waits, and
 * checks the loaded scene, saved prefs, active objects, timer text and printed output. Results are
 * stored in PlayerPrefs, so several tests carry on from the Game Over scene and read GameOver,
 * Time, TotalEarning, Level and UnlockedLevel.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    // From the menu with the first vehicle to a level, with that many levels unlocked.
    static void PlayLevel(int level = 1, int unlocked = 1)
    {
        Start();
        // UnlockedLevel is set after Start has deleted the prefs file, so the tapped level is
        // open; a level above the count would stop at the lock dialog instead.
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        // The waits cover the loading screen after Play (4 s) and the panel changes after Next and
        // Level (1 s each); the level is picked by its name, Level plus the number.
        Do("click MainMenu.PlayButton", "wait 4", "click VehicleSelection.NextBtnFun", "wait 1", "click ModeSelectionScript.GoToLevel", "wait 1", "click LevelSelection.LoadLevel Level" + level);
    }

    /// <summary>
    /// Game Over comes between 3.9 and 4.1 waited seconds after parking, as the parking test shows,
    /// so 4.1 s lands just past it.
    /// </summary>
    static string Park() => Do("drive EndPoint", "wait 4.1");

    [Fact]
    public void TheChosenVehicleStandsAtTheLevelsSpawnPointWithTheSettingsApplied()
    {
        Start();
        // Vehicle3 set to 1 owns the third car, so Next goes on instead of asking to buy it; the
        // two RightFun clicks move from vehicle 1 to 3.
        PlayerPrefs.SetInt("Vehicle3", 1);
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        Do("click MainMenu.TurnSoundon", "click MainMenu.Tilt", "click MainMenu.PlayButton", "wait 4", "click VehicleSelection.RightFun", "click VehicleSelection.RightFun");
        Do("click VehicleSelection.NextBtnFun", "wait 1", "click ModeSelectionScript.GoToLevel", "wait 1");
        // Full volume is forced here so that the 0 checked below proves the level applied the
        // stored sound choice on load.
        AudioListener.volume = 1;
        string output = Do("tap LevelButton2", "wait 1");
        Assert.Equal(Find("Spawn2").transform.position, Find("Car3").transform.position);
        // Shown lists the active names among Car1 to Car20, so "Car3" means the chosen car is the
        // only one out.
        Assert.Equal(("Car3", "Parking2"), (Shown("Car"), Shown("Parking")));
        Assert.Equal((" 78 Sec", 0f, true), (Text("TimerText"), AudioListener.volume, RCC_Settings.instance.useAccelerometerForSteering));
        Assert.Contains("ad: banner top-left", output);
    }

    [Fact]
    public void TheCameraButtonCyclesTheVehiclesViews()
    {
        PlayLevel();
        string output = Do("click HudCameraScript.switchCameraFunction", "click HudCameraScript.switchCameraFunction", "click HudCameraScript.switchCameraFunction");
        Assert.Contains("camera follows Car1TopView\nsound click\ncamera follows Car1DriverView\nsound click\ncamera follows Car1BackView", output);
    }

    [Fact]
    public void PauseFreezesTheTimerResumeGoesOnRestartReloadsMenuReturns()
    {
        PlayLevel();
        Assert.Contains("ad: video", Do("click HudCameraScript.PauseButton", "wait 3"));
        // While paused timeScale is 0, so three waited seconds leave the timer at 79; after
        // resume, three seconds bring it to 76.
        Assert.Equal((0f, true, " 79 Sec"), (Time.timeScale, Active("PauseMenu"), Text("TimerText")));
        Do("click HudCameraScript.resumeFunction", "wait 3");
        Assert.Equal((1f, false, " 76 Sec"), (Time.timeScale, Active("PauseMenu"), Text("TimerText")));
        Do("click HudCameraScript.restart");
        Assert.Equal(("Level1", " 79 Sec"), (Application.loadedLevelName, Text("TimerText")));
        Assert.Contains("ad: banner hidden", Do("click HudCameraScript.Menu"));
        Assert.Equal("Main Menu", Application.loadedLevelName);
        // Area 2 in free mode shows Parking3, and the later restart from the pause menu keeps the
        // FreeMode scene and that area.
        Do("click MainMenu.PlayButton", "wait 4", "click VehicleSelection.NextBtnFun", "wait 1", "click ModeSelectionScript.GoToFreeMode", "wait 1", "click MaholSelection.GoToLevel 2", "wait 1");
        Do("click HudCameraScript.PauseButton", "click HudCameraScript.restart");
        Assert.Equal(("FreeMode", "Parking3", " 79 Sec"), (Application.loadedLevelName, Shown("Parking"), Text("TimerText")));
    }

    [Fact]
    public void SkipFreezesAndAsksNoGoesOnYesEndsSkipped()
    {
        PlayLevel();
        Do("click HudCameraScript.skipLevelButtonClick", "wait 3");
        Assert.Equal((0f, true, " 79 Sec"), (Time.timeScale, Active("SkipLevelDialog"), Text("TimerText")));
        Do("click HudCameraScript.skipLevelNoButton", "wait 3");
        Assert.Equal((1f, false, " 76 Sec"), (Time.timeScale, Active("SkipLevelDialog"), Text("TimerText")));
        Do("click HudCameraScript.skipLevelButtonClick", "click HudCameraScript.skipLevelyesButton");
        Assert.Equal(("Game Over", "LevelSkipped"), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver")));
    }

    [Fact]
    public void ParkingStopsTheCarSlowsTimeAndCompletesTheLevel()
    {
        PlayLevel();
        Do("wait 1", "drive EndPoint");
        Assert.Equal((false, 0.1f), (Find("Car1").GetComponent<RCC_CarControllerV3>().enabled, Time.timeScale));
        // Hitting the wall after parking only reports the controller as off, so the result stays a
        // completion rather than a crash.
        Assert.Contains("controller is off", Do("drive Wall", "wait 3.9"));
        Assert.Equal("Level1", Application.loadedLevelName);
        Do("wait 0.2");
        // The one-second wait before parking leaves 78 seconds to store as Time; 150 is added to a
        // TotalEarning that starts at 0.
        Assert.Equal(("Game Over", "LevelComplete", 78, 150), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver"), PlayerPrefs.GetInt("Time"), PlayerPrefs.GetInt("TotalEarning")));
    }

    [Fact]
    public void TheWallEndsInACrashAndTheClockInTimeUp()
    {
        PlayLevel();
        Do("drive Wall");
        Assert.Equal(("Game Over", "Crash"), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver")));
        // Level 13 shows 178 s left after one second, where level 1 would show 78, so the time
        // allowed depends on the level.
        PlayLevel(13, 13);
        Do("wait 1");
        Assert.Equal(("Level1", " 178 Sec"), (Application.loadedLevelName, Text("TimerText")));
        PlayLevel();
        // The level still runs at 79.9 s and ends in TimeUp 0.1 s later, so level 1 allows 80
        // seconds.
        Do("wait 79.9");
        Assert.Equal("Level1", Application.loadedLevelName);
        Do("wait 0.1");
        Assert.Equal(("Game Over", "TimeUp", true, " 0 Sec", " $ 0"), (Application.loadedLevelName, PlayerPrefs.GetString("GameOver"), Active("TimeUpPanel"), Text("TimeText"), Text("EarningText")));
    }

    [Fact]
    public void ThePickupSpinsAndGoesWhenTheCarTouchesIt()
    {
        PlayLevel();
        Do("wait 1");
        // After one second the pickup has turned to a yaw of 91.8 degrees, compared to one decimal
        // place.
        Assert.Equal(91.8f, Find("Pickup").transform.rotation.eulerAngles.y, 1);
        Do("drive Pickup");
        Assert.Equal(("Level1", false), (Application.loadedLevelName, Active("Pickup")));
    }

    [Fact]
    public void TheResultShowsItsPanelPaysAndUnlocksAndItsButtonsMoveOn()
    {
        PlayLevel();
        Park();
        Assert.Equal((true, false, false), (Active("LevelCompletePanel"), Active("CrashPanel"), Active("TimeUpPanel")));
        Assert.Equal((" 79 Sec", " $ 150", 150, 2), (Text("TimeText"), Text("EarningText"), PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("UnlockedLevel")));
        Do("click GameOver.Next");
        // Every level is played in the Level1 scene; Next only raises the stored Level from 1 to
        // 2.
        Assert.Equal(("Level1", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("Level")));
        Do("drive Wall");
        // A crash pays nothing and shows zero time, so TotalEarning stays at the 150 from parking.
        Assert.Equal((true, " 0 Sec", " $ 0", 150), (Active("CrashPanel"), Text("TimeText"), Text("EarningText"), PlayerPrefs.GetInt("TotalEarning")));
        Do("click GameOver.Restart");
        Assert.Equal(("Level1", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("Level")));
        Do("click HudCameraScript.skipLevelButtonClick", "click HudCameraScript.skipLevelyesButton");
        // Skipping level 2 names it in the dialog and unlocks level 3.
        Assert.Equal((true, "You Have Skip Level No 2", 3), (Active("LevelSkippedDialog"), Text("SkippedLevelText"), PlayerPrefs.GetInt("UnlockedLevel")));
        Assert.Contains("ad: banner hidden", Do("click GameOver.mainMenu"));
        Assert.Equal("Main Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Results_OnlyTheHighestUnlockedLevelUnlocksTheNext()
    {
        // Finishing level 2 with 4 unlocked leaves the count at 4; finishing level 4, the highest,
        // raises it to 5.
        PlayLevel(2, 4);
        Park();
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        PlayLevel(4, 4);
        Park();
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void Results_TheRatingDialogShowsOnceOnEveryThirdLevel()
    {
        PlayLevel(4, 6);
        Park();
        Assert.False(Active("RateUsDialog"));
        // Level is set before Restart so the replay counts as level 3, which shows the dialog;
        // after "later" is picked, level 6 does not show it again.
        PlayerPrefs.SetInt("Level", 3);
        Do("click GameOver.Restart");
        Park();
        Assert.True(Active("RateUsDialog"));
        Do("click GameOver.rateuslater");
        Assert.False(Active("RateUsDialog"));
        PlayerPrefs.SetInt("Level", 6);
        Do("click GameOver.Restart");
        Park();
        Assert.False(Active("RateUsDialog"));
    }

    [Fact]
    public void Results_Level20IsTheLastToSkipOrGoOnFrom()
    {
        PlayLevel(20, 20);
        Park();
        Do("click GameOver.Next");
        // At level 20 Next leaves the scene at Game Over and Level at 20.
        Assert.Equal(("Game Over", 20), (Application.loadedLevelName, PlayerPrefs.GetInt("Level")));
        Do("click GameOver.Restart", "click HudCameraScript.skipLevelButtonClick", "click HudCameraScript.skipLevelyesButton");
        // Skipping level 20 shows no skipped dialog but still raises UnlockedLevel to 21, and pays
        // nothing on top of the 150.
        Assert.Equal((false, 21), (Active("LevelSkippedDialog"), PlayerPrefs.GetInt("UnlockedLevel")));
        Assert.Equal((" 0 Sec", " $ 0", 150), (Text("TimeText"), Text("EarningText"), PlayerPrefs.GetInt("TotalEarning")));
    }
}
