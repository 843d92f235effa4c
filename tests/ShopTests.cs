/*
 * Exercises the shop scene and the purchases made in it. Shop sets index_vao_shop before loading
 * ShopNewScreen; the tests open it with 1 to reach the item popup, with 2 the cash popup, and with
 * 0. Purchases go through InAppBilling: an unpaid buy shows Fail and credits nothing.
 * PayNextPurchaseForTest makes the next buy succeed, crediting coins, gems or pack unlocks. The
 * item tests track which of the four in-game slots in listItemSelectInGame each bought item takes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class ShopTests
{

    /// <summary>
    /// The entry tab is set before Host.Start so that the scene finds it when it loads.
    /// </summary>
    static void Shop(int tab)
    {
        ConfigGame.index_vao_shop = tab;
        Host.Start("ShopNewScreen");
        Host.Frames(2);
    }

    [Fact]
    public void packsAreListedAndAnUnpaidPurchaseFailsAndCreditsNothing()
    {
        Fresh.Start();
        Shop(1);
        Assert.True(Host.Click("ShopNewScreen/tabPack"));
        Assert.Equal("SOLDIER PACK", Text("packPopup/pack1/title"));
        Assert.Equal("STARTER PACK", Text("ShopNewScreen/packDacbiet/title"));
        Assert.Equal("120 HOURS PACK", Text("packPopup/pack3/title"));
        Assert.True(Host.Click("packPopup/pack1/btnBuy"));
        Assert.Equal("Fail", Text("Services/message/text"));
        Assert.Equal(0, ConfigGame.getCoin());
        // After the failed purchase, isBuying is back to false.
        Assert.False(AdMobControllers.isBuying);

        Assert.True(Host.Click("ShopNewScreen/tabCash"));
        Assert.NotNull(Host.Find("cashPopup/FirstBuyAd(Clone)"));
        Assert.True(Host.Click("cashPopup/coin1"));
        // InAppBilling.requested logs product ids, so its last entry shows the id that the coin1
        // button asked for.
        Assert.Equal("coin1", InAppBilling.requested[InAppBilling.requested.Count - 1]);
        Assert.Equal("Fail", Text("Services/message/text"));
        Assert.Equal(0, ConfigGame.getCoin());
        Assert.True(Host.Click("ShopNewScreen/btnBack"));
        Assert.Equal("MapScreen", SceneManager.current);
    }

    [Fact]
    public void aPaidPurchaseCreditsWhatItSells()
    {
        Fresh.Start();
        Shop(2);
        InAppBilling.PayNextPurchaseForTest();
        Assert.True(Host.Click("cashPopup/gem2"));
        Assert.Equal("Success", Text("Services/message/text"));
        Assert.Equal(500, ConfigGame.getGem());
        Assert.True(Host.Click("ShopNewScreen/tabPack"));
        InAppBilling.PayNextPurchaseForTest();
        Assert.True(Host.Click("packPopup/pack1/btnBuy"));
        // pack1 credits 300000 coins and adds id 2 to the unlocked packs.
        Assert.Equal(300000, ConfigGame.getCoin());
        Assert.Contains(2, ConfigGame.getListIdUnlockPack());
        InAppBilling.PayNextPurchaseForTest();
        Assert.True(Host.Click("packPopup/pack3/btnBuy"));
        Assert.True(Host.Click("ShopNewScreen/tabCash"));
        InAppBilling.PayNextPurchaseForTest();
        Assert.True(Host.Click("cashPopup/FirstBuyAd(Clone)"));
        // pack3 and the first-buy offer together add 600000 coins to pack1's 300000, giving
        // 900000. Gems add up as 500 from gem2 plus 100, 200 and 50 from the later buys.
        Assert.Equal(900000, ConfigGame.getCoin());
        Assert.Equal(500 + 100 + 200 + 50, ConfigGame.getGem());
        // The first-buy offer can be bought only once, so a second click on it fails.
        Assert.False(Host.Click("cashPopup/FirstBuyAd(Clone)"));
        // After these purchases, pack3 and the special pack title are no longer shown.
        Shop(0);
        Assert.Null(Host.Find("packPopup/pack3"));
        Assert.Null(Host.Find("ShopNewScreen/packDacbiet/title"));
        // After a restart the map must not offer the first-buy deal again once it has been bought.
        Prefs.Instance().setFirstEnterMapScreen();
        Fresh.Restart();
        Host.Start("MapScreen");
        Host.Frames(2);
        Assert.Null(Host.Find("FirstBuyAd(Clone)"));
    }

    [Fact]
    public void fromDayTwoTheMapOffersASpecialPackNotYetBought()
    {
        Fresh.Start();
        ConfigGame.setDay(2);
        Host.Start("MapScreen");
        // From day 2 the special pack popup appears within a second of play time.
        Host.Wait(1f);
        Assert.Equal("STARTER PACK", Text("SpecialPackShopPopup(Clone)/itemPack/title"));
    }

    [Fact]
    public void anItemBoughtGoesInAFreeSlotAndComesOut()
    {
        Fresh.Start();
        // 40000 coins exactly cover the HP Potion and item5, leaving 0, so the third buy must
        // fail.
        ConfigGame.setCoin(40000);
        Shop(1);
        Assert.Equal("HP Potion", Text("itemPopup/name"));
        Assert.True(Host.Click("itemPopup/btnBuy"));
        Assert.Equal("HAVING: 1", Text("itemPopup/having"));
        // The HP Potion, id 0, takes slot 0; item5, id 4, later goes to slot 3.
        Assert.Equal(0, Data.listItemSelectInGame[0]);
        Assert.Equal("hp_potion", SpriteName("itemPopup/slot1/image"));
        Assert.True(Host.Click("itemPopup/item5"));
        Assert.True(Host.Click("itemPopup/btnBuy"));
        Assert.Equal(4, Data.listItemSelectInGame[3]);
        Assert.Equal(0, ConfigGame.getCoin());
        Assert.True(Host.Click("itemPopup/item1"));
        // Unequipping sets the slot to -1 and removes its image, but the potion count stays 1, as
        // checked after the failed buy.
        Assert.True(Host.Click("itemPopup/btnUnEquip"));
        Assert.Equal(-1, Data.listItemSelectInGame[0]);
        Assert.Null(Host.Find("itemPopup/slot1/image"));
        Assert.True(Host.Click("itemPopup/btnBuy"));
        Assert.Equal("NOT ENOUGH COINS", Text("notEnoughMoney/message"));
        Assert.Equal(1, ConfigGame.getSoLuongItemInGame().getItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP));
    }

    [Fact]
    public void threeItemsFillTheSlotsAndOnlyAMechTakesTheFourth()
    {
        Fresh.Start();
        ConfigGame.setCoin(200000);
        Shop(1);
        for (int i = 1; i <= 5; i++)
        {
            Assert.True(Host.Click("itemPopup/item" + i));
            Assert.True(Host.Click("itemPopup/btnBuy"));
        }
        // Five buys give [0,1,2,4]: items 1 to 3 fill slots 0 to 2, item4 (id 3) gets no slot and
        // has no equip button, and item5 (id 4) takes slot 3, which item6 (id 5) then takes over.
        Assert.Equal(new[] { 0, 1, 2, 4 }, Data.listItemSelectInGame);
        Assert.True(Host.Click("itemPopup/item4"));
        Assert.Null(Host.Find("itemPopup/btnEquip"));
        Assert.Equal(1, ConfigGame.getSoLuongItemInGame().getItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED));
        Assert.True(Host.Click("itemPopup/item6"));
        Assert.True(Host.Click("itemPopup/btnBuy"));
        Assert.Equal(5, Data.listItemSelectInGame[3]);
    }
}
