/*
 * xUnit checks on the truck shop. Each test enters the shop by clicking Play and waiting one
 * second. Previous and Next cycle the trucks, wrapping between T1 and T4, and the price, buy and
 * play controls follow whether the shown truck is owned and affordable.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    public ShopTests()
    {
        Do("click Play", "wait 1");
    }

    [Fact]
    public void TrucksWrapBothWaysShowingPriceAndOwnership()
    {
        Assert.Equal("Free", TextOf("PriceOfCar"));
        Do("click Previous");
        Assert.True(Shown("T4"));
        Assert.False(Shown("T1"));
        Assert.Equal("2000", TextOf("PriceOfCar"));
        Assert.True(Shown("UnabletoPurchase") && Shown("VehiclePrice"));
        Assert.False(Shown("Play") || Shown("PurchasedText") || Shown("BuyNowBtn"));
        Do("click Next");
        Assert.True(Shown("T1"));
        Assert.Equal("Free", TextOf("PriceOfCar"));
        Assert.True(Shown("Play") && Shown("PurchasedText"));
        Assert.False(Shown("UnabletoPurchase") || Shown("VehiclePrice"));
        Do("click Next");
        Assert.Equal("500", TextOf("PriceOfCar"));
    }

    [Fact]
    public void BuyingAnAffordableTruckOwnsIt()
    {
        // The video brings 1000. T4 at 2000 gets no buy button, but T3 does, and buying T3 leaves
        // 0, so T3 costs 1000.
        Do("click WatchVideo", "click Previous");
        Assert.False(Shown("BuyNowBtn"));
        Do("click Previous");
        Assert.True(Shown("BuyNowBtn"));
        Do("click BuyNowBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("MyScore"));
        Assert.Equal("0", TextOf("PlayersMoneyPref"));
        Assert.Equal(1, PlayerPrefs.GetInt("TruckT3"));
        Assert.True(Shown("Play") && Shown("PurchasedText"));
        Assert.False(Shown("BuyNowBtn") || Shown("UnabletoPurchase"));
    }

    [Fact]
    public void RewardedVideoPaysOnceThenNeedsAnother()
    {
        // Videos alternate. The first pays 1000 and runs the money animator for under 1.2 s, the
        // second reports that none is available and pays nothing, and the third pays again.
        Do("click WatchVideo");
        Assert.Equal("1000", TextOf("PlayersMoneyPref"));
        Assert.True(Find("PlayersMoneyPref").GetComponent<Animator>().enabled);
        Do("wait 1.2");
        Assert.False(Find("PlayersMoneyPref").GetComponent<Animator>().enabled);
        Do("click WatchVideo");
        Assert.Equal("No Video Available", TextOf("Txt_AdColony"));
        Assert.Equal(1000, PlayerPrefs.GetInt("MyScore"));
        Do("click WatchVideo");
        Assert.Equal(2000, PlayerPrefs.GetInt("MyScore"));
        Assert.Equal("", TextOf("Txt_AdColony"));
    }

    [Fact]
    public void PlayTakesTheChosenTruckIntoTheMission()
    {
        // The 1000 from the video buys T2 at 500, and Play then takes T2 into E1L1.
        Do("click WatchVideo", "click Next", "click BuyNowBtn", "click Play");
        Assert.Equal("Level", Application.loadedLevelName);
        Do("click E1L1");
        Assert.True(Shown("T2"));
        Assert.False(Shown("T1"));
    }
}
