/*
 * Tests the Inventory scene's hero and gun tabs. Inventory opens tab 0 on heroes and tab 1 on
 * guns, as chosen by ConfigGame.index_vao_invent. The tests cover buying for coins or gems, early
 * unlocks for gems or videos, rising upgrade prices, bullet purchases and the not-enough-money
 * path. Each test sets day, coins or gems first, then checks texts, sprite names and the saved
 * Data.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class InventoryTests
{

    static void Inventory(int tab)
    {
        // The tab is set before Host.Start because the scene reads it while starting. The two
        // frames let the popups build.
        ConfigGame.index_vao_invent = tab;
        Host.Start("Inventory");
        Host.Frames(2);
    }

    [Fact]
    public void theInventoryOpensOnTheChosenTabSwitchesTabsAndGoesBack()
    {
        Fresh.Start();
        Host.Start("MapScreen");
        Host.Frames(2);
        // The Hero button opens the hero tab. Switching to guns removes the hero popup, and Back
        // returns to MapScreen.
        Assert.True(Host.Click("MapScreen/btnHero"));
        Host.Frames(2);
        Assert.Equal("Bruce", Text("Inventory/heroPopup/name"));
        Assert.Null(Host.Find("Inventory/gunPopup"));
        Assert.True(Host.Click("Inventory/tabGun"));
        Host.Frames(2);
        Assert.Equal("Basic Gun LV.0", Text("Inventory/gunPopup/nameGun"));
        Assert.Equal("Basic_gun", SpriteName("Inventory/gunPopup/box1/gun"));
        Assert.Null(Host.Find("Inventory/heroPopup"));
        Assert.True(Host.Click("Inventory/btnBack"));
        Assert.Equal("MapScreen", SceneManager.current);
    }

    [Fact]
    public void aGunIsBoughtOnItsDayGoesInTheFreeSlotAndUpgrades()
    {
        Fresh.Start();
        // Day 4 is the unlock day of gun 2, and 200000 coins cover it and one upgrade.
        ConfigGame.setDay(4);
        ConfigGame.setCoin(200000);
        Inventory(1);
        Assert.True(Host.Click("gunPopup/gun2"));
        Assert.Equal("120000", Text("gunPopup/buttons/buy/btnBuy/txtGoldBuy"));
        Assert.Null(Host.Find("gunPopup/gun2/level"));
        Assert.True(Host.Click("gunPopup/buttons/buy/btnBuy"));
        Assert.True(Data.isGunIsBought(2));
        Assert.NotNull(Host.Find("gunPopup/gun2/level"));
        // 200000 - 120000 = 80000. The gun goes into the free second slot with 20 rounds.
        Assert.Equal(80000, ConfigGame.getCoin());
        Assert.Equal(2, ConfigGame.getCurrentGunIdOptionSecond());
        Assert.Equal("Shotgun", SpriteName("gunPopup/box2/gun"));
        Assert.Equal("20", Text("btnBuyBullet/currentBulletNo"));
        Assert.True(Host.Click("gunPopup/buttons/btnUpgrade"));
        Assert.Equal("70000", Text("upgradePopup/cost"));
        Assert.True(Host.Click("upgradePopup/btnUpgrade"));
        Assert.Equal(1, Data.getLevelGun(2));
        // The upgrade costs 70000: 80000 becomes 10000, and the name shows LV.1. A bullet purchase
        // then takes the count from 20 to 40.
        Assert.Equal(10000, ConfigGame.getCoin());
        Assert.Equal("Shotgun LV.1", Text("gunPopup/nameGun"));
        Assert.True(Host.Click("gunPopup/buttons/btnBuyBullet"));
        Assert.Equal("40", Text("btnBuyBullet/currentBulletNo"));
    }

    [Fact]
    public void aGunBeforeItsDayUnlocksEarlyForGemsOrWithVideos()
    {
        Fresh.Start();
        ConfigGame.setGem(10);
        Inventory(1);
        Assert.True(Host.Click("gunPopup/gun2"));
        // On day 1, gun 2 is still locked and offers an early unlock for 7 gems: 10 becomes 3, and
        // index 1 of unlockEarly is set.
        Assert.Equal("UNLOCK AT DAY 4 !", Text("gunPopup/dayUnlockNormal"));
        Assert.True(Host.Click("gunPopup/btnUnlockEarly"));
        Assert.Equal("7", Text("unlockEarlyPopup/cost"));
        Assert.True(Host.Click("unlockEarlyPopup/btnUnlock"));
        Assert.True(Data.unlockEarly[1]);
        Assert.Equal(3, ConfigGame.getGem());
        Assert.NotNull(Host.Find("gunPopup/buttons/buy/btnBuy"));

        Assert.True(Host.Click("gunPopup/gun3"));
        // Gun 3 is unlocked by five video views, after which it counts as bought.
        for (int i = 0; i < 5; i++) Assert.True(Host.Click("gunPopup/btnViewVideo"));
        Assert.True(Data.isGunIsBought(3));
    }

    [Fact]
    public void shortOfCoinsTheGunShopOffersTheCashShop()
    {
        Fresh.Start();
        ConfigGame.setDay(4);
        Inventory(1);
        Assert.True(Host.Click("gunPopup/gun2"));
        // With no coins the purchase fails. The popup's cash-shop button opens ShopNewScreen with
        // index_vao_shop 2.
        Assert.True(Host.Click("gunPopup/buttons/buy/btnBuy"));
        Assert.False(Data.isGunIsBought(2));
        Assert.Equal("NOT ENOUGH COINS", Text("notEnoughMoney/message"));
        Assert.True(Host.Click("notEnoughMoney/btnCashShop"));
        Assert.Equal("ShopNewScreen", SceneManager.current);
        Assert.Equal(2, ConfigGame.index_vao_shop);
    }

    [Fact]
    public void aHeroIsBoughtEquippedAndKeptWhileTheOldOneCanBeEquippedAgain()
    {
        Fresh.Start();
        ConfigGame.setCoin(150000);
        Inventory(0);
        Assert.True(Host.Click("heroPopup/icons/hero2"));
        Assert.Equal("Dick", Text("heroPopup/name"));
        Assert.Equal("150000", Text("heroPopup/buy/btnBuy/valueMoney"));
        // 150000 coins exactly buy and equip hero 2, leaving 0. Re-equipping hero 1 is what
        // survives the restart, and hero 2 stays owned.
        Assert.True(Host.Click("heroPopup/buy/btnBuy"));
        Assert.Equal(0, ConfigGame.getCoin());
        Assert.Equal(2, ConfigGame.getCurrentHeroId());
        Assert.NotNull(Host.Find("heroPopup/buy/equipped"));
        Assert.True(Host.Click("heroPopup/icons/hero1"));
        Assert.True(Host.Click("heroPopup/buy/btnEquip"));
        Fresh.Restart();
        Assert.Equal(1, ConfigGame.getCurrentHeroId());
        Assert.True(Data.isHeroIsBought(2));
    }

    [Fact]
    public void aGemOnlyGunIsPaidInGemsAndEachUpgradeCostsMoreByLevel()
    {
        Fresh.Start();
        ConfigGame.setDay(3);
        ConfigGame.setGem(500);
        ConfigGame.setCoin(1000000);
        Inventory(1);
        // Gun 4 is sold for 140 gems only: 500 becomes 360 and the coins stay untouched.
        Assert.True(Host.Click("gunPopup/gun4"));
        Assert.Equal("140", Text("btnBuy/txtGoldBuy"));
        Assert.Equal("diamond", SpriteName("btnBuy/iconBuy"));
        Assert.True(Host.Click("gunPopup/buttons/buy/btnBuy"));
        Assert.Equal(360, ConfigGame.getGem());
        Assert.Equal(1000000, ConfigGame.getCoin());
        // The upgrades cost 50, 70 and 150 gems, 270 in all, so 360 becomes 90 at level 3.
        foreach (int price in new[] { 50, 70, 150 })
        {
            Assert.True(Host.Click("gunPopup/buttons/btnUpgrade"));
            Assert.Equal("" + price, Text("upgradePopup/cost"));
            Assert.True(Host.Click("upgradePopup/btnUpgrade"));
        }
        Assert.Equal(90, ConfigGame.getGem());
        Assert.Equal(3, Data.getLevelGun(4));
        // Selecting gun 4 again shows no buy button. Its next upgrade costs 200, more than the 90
        // gems left, so it is refused and the level stays 3.
        Assert.True(Host.Click("gunPopup/gun2"));
        Assert.True(Host.Click("gunPopup/gun4"));
        Assert.Null(Host.Find("gunPopup/buttons/buy/btnBuy"));
        Assert.True(Host.Click("gunPopup/buttons/btnUpgrade"));
        Assert.Equal("200", Text("upgradePopup/cost"));
        Assert.True(Host.Click("upgradePopup/btnUpgrade"));
        Assert.Equal("NOT ENOUGH GEMS", Text("notEnoughMoney/message"));
        Assert.Equal(3, Data.getLevelGun(4));
    }
}
