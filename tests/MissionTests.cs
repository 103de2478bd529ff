/*
 * xUnit checks on a running mission. MissionTests' constructor calls ToMission, which puts each
 * test into level E1L1 with truck T1. Steps such as drive, hit, enter, wait and click then change
 * the scene, while Position, ScaleX and TextOf read it back. PoliceTruckTests and EpisodeTests set
 * PlayerPrefs unlocks before reaching their own missions. Hidden result panels sit at y -1500 and
 * move to the origin when they appear.
 */
using EVP;
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
    public MissionTests()
    {
        ToMission();
    }

    [Fact]
    public void MissionStartsWithTheChosenTruckAndCameraAtTheStart()
    {
        Assert.True(Shown("E1L1") && Shown("T1"));
        Assert.Equal("(1.00, 0.00, 0.00)", Position("T1"));
        Assert.Equal("(1.00, 0.00, 0.00)", Position("Main Camera"));
        Assert.False(Shown("Fire") || Shown("FuelEmpty") || Shown("QuitPanel"));
        Assert.Equal("(0.00, -1500.00, 0.00)", Position("SuccessPanel"));
        Assert.Equal("(0.00, -1500.00, 0.00)", Position("FailedPanel"));
        Assert.True(Shown("BtnsInputControls"));
    }

    [Fact]
    public void ScoreAndSpeedAreShown()
    {
        // The expected readouts are 25 Km/h for drive 12.7 and 10 Km/h for drive -5, so driving
        // backwards still shows a positive speed.
        Do("drive 12.7");
        Assert.Equal("25 Km/h", TextOf("SpeedTxt"));
        Assert.Equal("0", TextOf("NosText"));
        Do("drive -5");
        Assert.Equal("10 Km/h", TextOf("SpeedTxt"));
    }

    [Fact]
    public void EmptyTankEndsTheDriveUntilARefill()
    {
        // Half the tank is gone after 15 s, so a full tank lasts about 30 s and the wait to 31 s
        // runs it dry. Six seconds later SuccessPanel reaches the origin, and Refill plus 0.6 s
        // puts the bar back at 1.
        Do("wait 15");
        Assert.Equal(0.5f, ScaleX("Fuel"), 2);
        Do("wait 16");
        Assert.True(Shown("FuelEmpty"));
        Do("wait 6");
        Assert.Equal("(0.00, 0.00, 0.00)", Position("SuccessPanel"));
        Do("click Refill", "wait 0.6");
        Assert.Equal(1, ScaleX("Fuel"), 2);
        Assert.True(Shown("Fuel"));
        Assert.False(GameManger.gameStop);
        Do("wait 12");
        Assert.True(ScaleX("Fuel") < 1);
    }

    [Fact]
    public void HitsWearTheDamageBarDownToABlowUp()
    {
        // The first two rounds of hits leave the bar full. After that, each hit 5 three seconds
        // apart takes 0.2 off: 0.8 with a crash, then 0.6, 0.4, and 0.2 with smoke. The fifth such
        // hit plays the blast and fails the mission.
        Do("hit 5");
        Assert.Equal(1, ScaleX("DamageBar"));
        Do("wait 3", "hit 1", "hit 5");
        Assert.Equal(1, ScaleX("DamageBar"));
        Assert.Contains("sound Crash", Do("wait 3", "hit 5"));
        Assert.Equal(0.8f, ScaleX("DamageBar"), 3);
        Do("wait 3", "hit 5", "wait 3", "hit 5", "wait 3", "hit 5");
        Assert.True(Shown("Smoke"));
        Assert.False(Shown("Explosion"));
        Assert.Contains("sound Blast", Do("wait 3", "hit 5"));
        Assert.True(Shown("Explosion"));
        Assert.False(Shown("DamageBar"));
        Assert.True(GameManger.gameFailed);
    }

    [Fact]
    public void WaterFailsTheMission()
    {
        // Water gives a splash, then the failure text and fire after 2 s, then an interstitial and
        // FailedPanel after 5 more seconds, 7 s in all.
        Assert.Contains("sound Splash", Do("enter Water"));
        Do("wait 2");
        Assert.Equal("Mission Failed!", TextOf("FuelEndsText"));
        Assert.True(Shown("Fire"));
        Assert.False(Shown("MainPanel"));
        Assert.Contains("interstitial", Do("wait 5"));
        Assert.Equal("(0.00, 0.00, 0.00)", Position("FailedPanel"));
        Assert.False(Shown("FuelEmpty"));
    }

    [Fact]
    public void DestinationUnlocksTheNextLevelAndPays()
    {
        // The destination unlocks E1L2 and pays 1000 at once. The texts follow at 2 s and 3.5 s,
        // and the advert and SuccessPanel come at 7 s. Leaving and entering again pays nothing
        // more.
        Do("enter Destination");
        Assert.Equal(1, PlayerPrefs.GetInt("E1L2"));
        Assert.Equal(1000, PlayerPrefs.GetInt("MyScore"));
        Do("wait 2");
        Assert.Equal("Mission Accomplished!", TextOf("FuelEndsText"));
        Do("wait 1.5");
        Assert.Equal("Loading Advert", TextOf("FuelEndsText"));
        Assert.Contains("interstitial", Do("wait 3.5"));
        Assert.Equal("(0.00, 0.00, 0.00)", Position("SuccessPanel"));
        Do("exit Destination", "enter Destination");
        Assert.Equal(1000, PlayerPrefs.GetInt("MyScore"));
    }

    [Fact]
    public void SaveMeRevivesTheTruckAtTheRespawnPoint()
    {
        // SaveMe plays a video and moves the truck and camera to the respawn point at z 5.
        Do("enter Water", "wait 7");
        Assert.Contains("video", Do("click SaveMe"));
        Assert.Equal("(1.00, 0.00, 5.00)", Position("T1"));
        Assert.Equal("(1.00, 0.00, 5.00)", Position("Main Camera"));
        Assert.Equal("(0.00, -1500.00, 0.00)", Position("FailedPanel"));
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("Fire") || GameManger.gameStop || GameManger.gameFailed);
    }

    [Fact]
    public void NextLoadsTheFollowingLevel()
    {
        Do("enter Destination", "wait 7", "click Next");
        Assert.True(Shown("E1L2"));
        Assert.Equal("(2.00, 0.00, 0.00)", Position("T1"));
    }

    [Fact]
    public void RestartPlaysTheLevelAgain()
    {
        Assert.Contains("scene Level1", Do("enter Water", "wait 7", "click Restart"));
        Assert.True(Shown("E1L1"));
        Assert.Equal("(0.00, -1500.00, 0.00)", Position("FailedPanel"));
    }

    [Fact]
    public void ResetCarStopsAndUprightsTheTruck()
    {
        // ResetCar keeps the 90° yaw and clears the 30° pitch and 20° roll, as well as stopping
        // the truck.
        Find("T1").transform.rotation = Quaternion.Euler(30, 90, 20);
        Do("drive 10", "click ResetCar");
        Assert.Equal("0 Km/h", TextOf("SpeedTxt"));
        Assert.Equal("(0.00, 90.00, 0.00)", Find("T1").transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void CameraButtonAndTunnelChangeTheView()
    {
        // CameraBtn toggles between the fixed and smooth follow views; the tunnel forces the fixed
        // view and sets CamChanged until the truck leaves it.
        Assert.Contains("camera view fixed", Do("click CameraBtn"));
        Assert.Contains("camera view smooth follow", Do("click CameraBtn"));
        Assert.Contains("camera view fixed", Do("enter Tunnel"));
        Assert.True(CamChanger.CamChanged);
        Assert.Contains("camera view smooth follow", Do("exit Tunnel"));
        Assert.False(CamChanger.CamChanged);
    }

    [Fact]
    public void EscapeStopsTheTruckBehindTheQuitPanel()
    {
        Do("drive 10", "key Escape", "wait 0.02");
        Assert.True(Shown("QuitPanel"));
        Assert.False(Shown("OptionsPanel") || Shown("ControlsPanel"));
        Assert.Equal("0 Km/h", TextOf("SpeedTxt"));
        Do("click No");
        Assert.True(Shown("OptionsPanel") && Shown("ControlsPanel"));
        Assert.False(Shown("QuitPanel"));
        Assert.Contains("quit", Do("key Escape", "click Yes"));
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Assert.Contains("open https://example.com/rate", Do("click RateUs"));
    }

    [Fact]
    public void SirenDoesNothingWithoutThePoliceTruck()
    {
        Do("click SirenBtn");
        Assert.False(Shown("Siren"));
    }

    [Fact]
    public void NitroBottleScoresOnceUntilItReturns()
    {
        // Splitting on "sound Nos" gives one more piece than there are matches, so one sound
        // yields two pieces and Length - 1 is 1.
        Assert.Equal(1, Do("enter Nos").Split("sound Nos").Length - 1);
        Assert.Equal(1, PlayerPrefs.GetInt("MyScore"));
        Assert.False(Shown("Bottle"));
        // Entering again while the bottle is away scores nothing; the bottle is still hidden at
        // 14.9 s and back by 15.1 s.
        Do("exit Nos", "enter Nos", "wait 14.9");
        Assert.Equal(1, PlayerPrefs.GetInt("MyScore"));
        Assert.False(Shown("Bottle"));
        Do("wait 0.2");
        Assert.True(Shown("Bottle"));
        Assert.Equal("1", TextOf("NosText"));
    }

    [Fact]
    public void HintHidesAfterThreeSeconds()
    {
        Do("wait 2.9");
        Assert.True(Shown("Hint"));
        Do("wait 0.1");
        Assert.False(Shown("Hint"));
    }

    [Fact]
    public void DrivingButtonsRampTheAxes()
    {
        // Holding a button brings its axis to full within 0.5 s. Releasing Race with no wait drops
        // Vertical only to 0.96, and Brake drives Jump.
        Assert.Contains("Horizontal 0 Vertical 1 Jump 0", Do("hold Race", "wait 0.5", "axes"));
        Assert.Contains("Horizontal -1 Vertical 1 Jump 0", Do("hold Left", "wait 0.5", "axes"));
        Assert.Contains("Horizontal -1 Vertical 0.96 Jump 0", Do("release Race", "axes"));
        Assert.Contains("Horizontal 0 Vertical 0 Jump 0", Do("release Left", "wait 0.5", "axes"));
        Assert.Contains("Horizontal 0 Vertical 0 Jump 1", Do("hold Brake", "wait 0.5", "axes"));
    }
}

public class PoliceTruckTests : Play
{
    [Fact]
    public void SirenButtonTogglesThePoliceTrucksSiren()
    {
        PlayerPrefs.SetInt("TruckT4", 1);
        // Previous wraps from T1 to T4, whose mission shows the siren.
        Do("click Play", "wait 1", "click Previous", "click Play", "click E1L1");
        Assert.True(Shown("Siren"));
        Do("click SirenBtn");
        Assert.False(Shown("Siren"));
        Do("click SirenBtn");
        Assert.True(Shown("Siren"));
    }
}

public class EpisodeTests : Play
{
    [Fact]
    public void LastLevelOfEpisodeOneLeadsToEpisodeTwo()
    {
        PlayerPrefs.SetInt("E1L11", 1);
        ToMission("E1L11");
        Do("enter Destination");
        Assert.Equal(1, PlayerPrefs.GetInt("E2L1"));
        Do("wait 7", "click Next");
        // Start points put x at the level number and z at 0 in episode 1 or 100 in episode 2, so
        // E2L1 starts at (1, 0, 100).
        Assert.Equal("(1.00, 0.00, 100.00)", Position("T1"));
    }

    [Fact]
    public void LastLevelOfEpisodeTwoLeadsBackToTheFirst()
    {
        PlayerPrefs.SetInt("E2L11", 1);
        Do("click Play", "wait 1", "click Play", "click E2", "click E2L11", "enter Destination");
        // The next level's name has already wrapped to E1L1, while the truck still stands at the
        // E2L11 start, (11, 0, 100).
        Assert.Equal("E1L1", levelsController.CurLevelsName);
        Assert.Equal("(11.00, 0.00, 100.00)", Position("T1"));
    }
}
