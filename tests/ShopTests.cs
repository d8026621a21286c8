/*
 * Drives PlayerSkinChange and BackgroundChange as button clicks would, each test on a freshly
 * loaded scene with cleared PlayerPrefs. The tests check saved gold, ownership keys, the saved
 * selection, sprites and whether the confirm page is shown. From the numbers, the second skin
 * costs 250 (620 down to 370) and the second backdrop costs 500 (620 down to 120). 249 gold is too
 * little for the third skin, and 499 too little for the fourth backdrop.
 */
using UnityEngine;
using Xunit;

public class PlayerSkinTests : SceneTest
{
    [Fact]
    public void BuyingASkinChargesItsPriceSavesItAndSelectsIt()
    {
        // Prefs are set before Scene.Load because the scripts read them when the scene starts, as
        // the restore tests show.
        PlayerPrefs.SetInt(GameShop.currentGold, 620);
        Scene.Load();
        PlayerSkinChange shop = Script<PlayerSkinChange>();

        // Choosing an unowned skin only opens the confirm page; the charge happens on confirm.
        shop.BuyPlayerSkin2();
        Assert.True(Shown("SkinConfirmPage"));
        shop.BuyPlayerSkinConfirm();

        Assert.Equal(370, PlayerPrefs.GetInt(GameShop.currentGold));
        Assert.Equal("370", TextOf("GoldText"));
        Assert.True(PlayerPrefs.HasKey(GameShop.thorHummer));
        // The saved selection is the button's number counted from 1, so the second skin is saved
        // as 2.
        Assert.Equal(2, PlayerPrefs.GetInt(PlayerSkinChange.PlayerSkinSelected));
        Assert.Equal("thor", SpriteOf("Player"));
        // Button icons come from the order locked, owned, selected: the first button drops from
        // selected to owned, and the bought one becomes selected.
        Assert.Equal(new[] { "owned", "selected" }, new[] { SpriteOf("SkinButton1"), SpriteOf("SkinButton2") });
        Assert.False(Shown("SkinConfirmPage"));
    }

    [Fact]
    public void TooLittleGoldChargesNothingAndKeepsThePageOpen()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 249);
        Scene.Load();

        Script<PlayerSkinChange>().BuyPlayerSkin3();
        Script<PlayerSkinChange>().BuyPlayerSkinConfirm();

        // On too little gold, the page's text is replaced by this message, and the page stays open
        // so the player can cancel.
        Assert.Equal("There is not enough gold to buy", TextOf("SkinConfirmPage"));
        Assert.True(Shown("SkinConfirmPage"));
        Assert.Equal(249, PlayerPrefs.GetInt(GameShop.currentGold));
        Assert.False(PlayerPrefs.HasKey(GameShop.ironManHead));
        Assert.Equal("shield", SpriteOf("Player"));
    }

    [Fact]
    public void CancelClosesThePageAndALaterConfirmBuysNothing()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 620);
        Scene.Load();
        PlayerSkinChange shop = Script<PlayerSkinChange>();

        shop.BuyPlayerSkin4();
        // Cancel is expected to drop the pending choice, so the confirm that follows finds nothing
        // to buy.
        shop.BuyPlayerSkinCancle();
        shop.BuyPlayerSkinConfirm();

        Assert.False(Shown("SkinConfirmPage"));
        Assert.Equal(620, PlayerPrefs.GetInt(GameShop.currentGold));
        Assert.False(PlayerPrefs.HasKey(GameShop.spidiesWeb));
    }

    [Fact]
    public void AnOwnedSkinAndTheShieldAreChosenAtOnceWithoutCharge()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 620);
        // Ownership is a string pref under the item's key, the same key that HasKey checks after a
        // purchase.
        PlayerPrefs.SetString(GameShop.ironManHead, GameShop.ironManHead);
        Scene.Load();
        PlayerSkinChange shop = Script<PlayerSkinChange>();

        // An owned skin is selected straight away, and the confirm page is never shown.
        shop.BuyPlayerSkin3();
        Assert.False(Shown("SkinConfirmPage"));
        Assert.Equal("ironman", SpriteOf("Player"));
        Assert.Equal(3, PlayerPrefs.GetInt(PlayerSkinChange.PlayerSkinSelected));

        // The shield on the first button needs no pref to be chosen.
        shop.selectPlayerSkinShield();
        Assert.Equal("shield", SpriteOf("Player"));
        // Skin 3 drops back from selected to owned, and the unowned skins stay locked.
        Assert.Equal(new[] { "selected", "locked", "owned", "locked" },
            new[] { SpriteOf("SkinButton1"), SpriteOf("SkinButton2"), SpriteOf("SkinButton3"), SpriteOf("SkinButton4") });
        Assert.Equal(620, PlayerPrefs.GetInt(GameShop.currentGold));
    }

    [Fact]
    public void StartRestoresTheSavedSkinAndButtons()
    {
        PlayerPrefs.SetString(GameShop.spidiesWeb, GameShop.spidiesWeb);
        PlayerPrefs.SetString(GameShop.thorHummer, GameShop.thorHummer);
        // Selection 4 picks the fourth sprite, spiderweb.
        PlayerPrefs.SetInt(PlayerSkinChange.PlayerSkinSelected, 4);

        Scene.Load();

        Assert.Equal("spiderweb", SpriteOf("Player"));
        // Button 1 shows owned with no pref of its own, as the first item does throughout these
        // tests.
        Assert.Equal(new[] { "owned", "owned", "locked", "selected" },
            new[] { SpriteOf("SkinButton1"), SpriteOf("SkinButton2"), SpriteOf("SkinButton3"), SpriteOf("SkinButton4") });
    }
}

public class BackgroundTests : SceneTest
{
    /// <summary>
    /// Both scrolling copies are read, since a backdrop change is expected to reach each of them.
    /// </summary>
    static string[] Backgrounds() => new[] { SpriteOf("Background1"), SpriteOf("Background2") };

    static string[] Buttons() => new[] { SpriteOf("BackgroundButton1"), SpriteOf("BackgroundButton2"), SpriteOf("BackgroundButton3"), SpriteOf("BackgroundButton4") };

    [Fact]
    public void BuyingABackdropChargesItsPriceAndShowsItOnBothCopies()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 620);
        Scene.Load();
        BackgroundChange shop = Script<BackgroundChange>();

        shop.BuyBackground2();
        Assert.True(Shown("BackgroundConfirmPage"));
        shop.BuyBackgroundConfirm();

        // 620 less a 500 price leaves 120, shown on the same gold label the skins use.
        Assert.Equal(120, PlayerPrefs.GetInt(GameShop.currentGold));
        Assert.Equal("120", TextOf("GoldText"));
        Assert.True(PlayerPrefs.HasKey(GameShop.BG2_forest));
        Assert.Equal(new[] { "forest", "forest" }, Backgrounds());
        // The first button drops from selected to owned, as it does with the skins.
        Assert.Equal(new[] { "owned", "selected", "locked", "locked" }, Buttons());
        Assert.False(Shown("BackgroundConfirmPage"));
    }

    [Fact]
    public void TooLittleGoldChargesNothing()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 499);
        Scene.Load();

        Script<BackgroundChange>().BuyBackground4();
        Script<BackgroundChange>().BuyBackgroundConfirm();

        Assert.Equal("There is not enough gold to buy", TextOf("BackgroundConfirmPage"));
        Assert.Equal(499, PlayerPrefs.GetInt(GameShop.currentGold));
        // BG4_cemetry is the key name the script uses, spelled as it stands.
        Assert.False(PlayerPrefs.HasKey(GameShop.BG4_cemetry));
        Assert.Equal(new[] { "desert", "desert" }, Backgrounds());
    }

    [Fact]
    public void CancelClosesThePageAndALaterConfirmBuysNothing()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 620);
        Scene.Load();
        BackgroundChange shop = Script<BackgroundChange>();

        shop.BuyBackground3();
        shop.BuyBackgroundCancle();
        shop.BuyBackgroundConfirm();

        Assert.False(Shown("BackgroundConfirmPage"));
        Assert.Equal(620, PlayerPrefs.GetInt(GameShop.currentGold));
        Assert.False(PlayerPrefs.HasKey(GameShop.BG3_winter));
    }

    [Fact]
    public void AnOwnedBackdropAndTheDesertAreChosenAtOnceWithoutCharge()
    {
        PlayerPrefs.SetInt(GameShop.currentGold, 620);
        PlayerPrefs.SetString(GameShop.BG3_winter, GameShop.BG3_winter);
        Scene.Load();
        BackgroundChange shop = Script<BackgroundChange>();

        shop.BuyBackground3();
        Assert.False(Shown("BackgroundConfirmPage"));
        Assert.Equal(new[] { "winter", "winter" }, Backgrounds());

        shop.selectBackgroundSkin1();
        Assert.Equal(new[] { "desert", "desert" }, Backgrounds());
        Assert.Equal(new[] { "selected", "locked", "owned", "locked" }, Buttons());
        // Choosing the desert saves selection 1 even though the desert was never bought.
        Assert.Equal(1, PlayerPrefs.GetInt(BackgroundChange.BackgroundSkinSelected));
        Assert.Equal(620, PlayerPrefs.GetInt(GameShop.currentGold));
    }

    [Fact]
    public void StartRestoresTheSavedBackdropAndButtons()
    {
        PlayerPrefs.SetString(GameShop.BG2_forest, GameShop.BG2_forest);
        PlayerPrefs.SetString(GameShop.BG4_cemetry, GameShop.BG4_cemetry);
        PlayerPrefs.SetInt(BackgroundChange.BackgroundSkinSelected, 4);

        Scene.Load();

        Assert.Equal(new[] { "cemetery", "cemetery" }, Backgrounds());
        // BG2_forest is owned but not selected, so button 2 shows owned, while button 3 has no
        // pref and stays locked.
        Assert.Equal(new[] { "owned", "owned", "locked", "selected" }, Buttons());
    }
}
