using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void Job1_StartOpensTheMainMenuAndTheSettingsOnlyOnTheFirstLaunch()
    {
        string output = Start();
        Assert.Equal("Main Menu", Application.loadedLevelName);
        Assert.True(Active("MainMenuPanel"));
        Assert.Contains("ad: interstitial\nad: banner top-right", output);
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.True(Active("SettingPanel"));

        Start(fresh: false);
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("SettingPanel"));
    }
}
