/*
 * xUnit checks on the level picker. xUnit builds a new instance for each test, so the constructor
 * first marks E1L3 as unlocked in PlayerPrefs and then goes from the menu through the truck shop
 * into the Level scene.
 */
using EVP;
using UnityEngine;
using Xunit;

public class LevelPickerTests : Play
{
    public LevelPickerTests()
    {
        // This is set before the picker opens, so E1L3 shows no lock while E1L2, never unlocked,
        // keeps its lock.
        PlayerPrefs.SetInt("E1L3", 1);
        Do("click Play", "wait 1", "click Play");
    }

    [Fact]
    public void EnvironmentsSwitchTheirLevels()
    {
        Assert.True(Shown("E1Image") && Shown("E1Levels"));
        Do("click E2");
        Assert.True(Shown("E2Image") && Shown("E2Levels"));
        Assert.False(Shown("E1Image") || Shown("E1Levels"));
        Do("click E1");
        Assert.True(Shown("E1Levels"));
        Assert.False(Shown("E2Levels"));
        Do("click E2", "click E3");
        Assert.True(Shown("E3Image") && Shown("E3Levels"));
        Assert.False(Shown("E2Image") || Shown("E2Levels"));
        Do("click E1");
        Assert.False(Shown("E3Image") || Shown("E3Levels"));
    }

    [Fact]
    public void LevelsStayLockedUntilUnlocked()
    {
        Assert.True(Find("E1L2").transform.FindChild("Lock").GetComponent<UnityEngine.UI.Image>().enabled);
        // A locked button is reported in the returned text instead of loading anything.
        Assert.Contains("E1L2 can't be pressed", Do("click E1L2"));
        Assert.False(Find("E1L3").transform.FindChild("Lock").GetComponent<UnityEngine.UI.Image>().enabled);
        Do("click E1L3");
        Assert.Equal("E1L3", levelsController.CurLevelsName);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void BackReturnsToTheTrucks()
    {
        Do("click Back");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
    }
}
