using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class GoldPackTests : SceneTest
{
    [Fact]
    public void PaidPacksAddTheirGoldToTheSavedAndShownBalance()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 0);
        Scene.Load();
        // Set after Scene.Load, because the store checks paid at each purchase, not at
        // initialization.
        UnityPurchasing.paid = true;

        Script<PurchaseManager>().buy400gold();
        Script<PurchaseManager>().buy2400gold();

        Assert.Equal(2800, PlayerPrefs.GetInt(GameShop.currentGold));
        Assert.Equal("2800", TextOf("GoldText"));
    }

    [Fact]
    public void AnUnpaidPurchaseChangesNothing()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 370);
        Scene.Load();

        Script<PurchaseManager>().buy80000gold();

        Assert.Equal(370, PlayerPrefs.GetInt(GameShop.currentGold));
        // The label is expected to keep the empty text that a Text starts with, since no gold was
        // added.
        Assert.Equal("", TextOf("GoldText"));
    }
}

public class CountdownAndScrollTests : SceneTest
{
    /// <summary>
    /// Reads the first object in the scene with that name.
    /// </summary>
    static float X(string name) => GameObject.Find(name).transform.position.x;

    [Fact]
    public void CountdownShowsThreeTwoOneThenStartsTheBackgroundsScrolling()
    {
        Scene.Load();
        Assert.Equal("3", TextOf("Countdown"));
        Engine.Run(1f);
        Assert.Equal("2", TextOf("Countdown"));
        Engine.Run(1f);
        Assert.Equal("1", TextOf("Countdown"));
        Assert.Equal(0f, X("Background1"));
        Engine.Run(1f);
        Assert.Equal(1, Scroll.runBG);

        // speed 2: at 5 s the offset is 10, at 10 s it is 20, which wraps to 0.9.
        Engine.Run(2f);
        Assert.Equal(-10f, X("Background1"), 3);
        // Background2 starts at x 19.1 in Scene, so moving it by 10 leaves 9.1.
        Assert.Equal(9.1f, X("Background2"), 3);
        Engine.Run(5f);
        Assert.Equal(-0.9f, X("Background1"), 3);
    }

    [Fact]
    public void EnablingTheCountdownAgainRestartsIt()
    {
        Scene.Load();
        Engine.Run(2f);
        GameObject countdown = GameObject.Find("Countdown");

        countdown.SetActive(false);
        // Disabling dropped the countdown's coroutines, and enabling again calls OnEnable without
        // calling Awake a second time, so the count is expected to start over at 3.
        countdown.SetActive(true);
        Assert.Equal("3", TextOf("Countdown"));
        Engine.Run(2f);
        Assert.Equal("1", TextOf("Countdown"));
        // Four seconds have passed in all, but only two since the restart, so the countdown has
        // not finished and the scroll has not begun.
        Assert.Equal(0, Scroll.runBG);
    }
}
