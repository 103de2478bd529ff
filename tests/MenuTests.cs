/*
 * xUnit checks on the main menu, its quit panel and the controls screen; each step returns text in
 * which adverts, quitting and opened pages show up.
 */
using EVP;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PlayShowsTheLoadingScreenAndAnAdvertThenTheTrucksAfterOneSecond()
    {
        // Tilt is turned on first, so the last assertion shows that going through Play turns it
        // off again.
        VehicleStandardInput.TiltControl = true;
        Assert.Contains("interstitial", Do("click Play"));
        Assert.True(Shown("LoadingScreen"));
        // The scene is still Menu at 0.9 s and becomes VehicleSelection once the total reaches one
        // second.
        Do("wait 0.9");
        Assert.Equal("Menu", Application.loadedLevelName);
        Do("wait 0.1");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
        Assert.False(VehicleStandardInput.TiltControl);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelNoClosesItYesQuits()
    {
        Assert.False(Shown("QuitPanel"));
        Do("key Escape");
        Assert.True(Shown("QuitPanel"));
        Do("click No");
        Assert.False(Shown("QuitPanel"));
        Assert.Contains("quit", Do("key Escape", "click Yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ControlsScreenChoosesTiltForTheNextMission()
    {
        ToMission();
        Do("click Menu", "click Controls");
        Assert.True(Shown("GameControls"));
        Assert.False(Shown("MainPanel"));
        Do("key Escape", "wait 0.02");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("GameControls"));
        // Tilt leaves for the Level scene with TiltControl on, and the mission then hides the
        // on-screen driving buttons.
        Do("click Controls", "click Tilt");
        Assert.Equal("Level", Application.loadedLevelName);
        Assert.True(VehicleStandardInput.TiltControl);
        Do("click E1L1");
        Assert.False(Shown("BtnsInputControls"));
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Assert.Contains("open https://example.com/rate", Do("click RateUs"));
    }
}
