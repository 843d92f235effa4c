/*
 * Tests the MapScreen popups: daily missions, daily rewards, the coin and gem wheels,
 * achievements, rank-up with a rating request, Facebook share, endless mode and the first-visit
 * tutorial. State is set directly on Data, Config or ConfigGame before Map starts the scene, so
 * the scene reads it at start. Open clicks a map button and waits a second for its popup. Claim
 * additionally takes the first item's reward and requires a second click to fail.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MapPopupTests
{
    static void Map()
    {
        Host.Start("MapScreen");
        Host.Frames(2);
    }
    static void Open(string button)
    {
        Assert.True(Host.Click("MapScreen/" + button));
        Host.Wait(1f);
    }
    // opens the popup and takes the first item's reward, which can't be taken again
    static void Claim(string button, string item, int coins)
    {
        Open(button);
        Assert.True(Host.Click(item + "/btnReward"));
        Assert.Equal(coins, ConfigGame.getCoin());
        Assert.False(Host.Click(item + "/btnReward"));
    }

    [Fact]
    public void aMissionDoneTodayPaysOnceAndTheOthersShowTheirProgress()
    {
        Fresh.Start();
        Data.checkIn();
        // With 150 kills today, the first daily mission is done and its alert shows. After it is
        // paid, the next item shows 50%.
        Data.zombieKillInDay = 150;
        Map();
        Assert.NotNull(Host.Find("MapScreen/dailyMissionReward"));
        Claim("btnDailyMission", "ItemDailyMission(Clone)", 5000);
        Assert.Equal("50%", Text("ItemDailyMission(Clone)/btnReward/text#2"));
        Assert.True(Host.Click("btnClose"));
        Host.Wait(1f);
        Assert.Null(Host.Find("MapScreen/dailyMissionReward"));
        // After the alert has gone, a second condition brings it back when the map restarts.
        Data.timeSurvivalLiveInEndlessMode = 1;
        Map();
        Assert.NotNull(Host.Find("MapScreen/dailyMissionReward"));
    }

    [Fact]
    public void eachDaysCupPaysOnceAndLaterCupsWait()
    {
        Fresh.Start();
        Data.checkIn();
        // On reward day 2, day 3's cup does not respond. Day 2 pays 2000 once, and after closing
        // the alert still shows.
        Data.dayDailyReward = 2;
        Map();
        Open("btnDailyReward");
        Assert.False(On("day3"));
        Assert.True(Host.Click("day2"));
        Assert.Equal(2000, ConfigGame.getCoin());
        Assert.False(Host.Click("day2"));
        Assert.True(Host.Click("btnClose"));
        Host.Wait(1f);
        Assert.NotNull(Host.Find("MapScreen/dailyRewardAlert"));
    }

    // the coins and gems of the prize that the stopped coin wheel shows in its window
    static int[] Prize()
    {
        // Single picks the one wheel item whose y lies in [424, 441), the prize window; it throws
        // if none or several lie there. Ids 1 to 9 index the coin table and ids 10 to 12 map to 1,
        // 2 and 5 gems, so id 3 gives 8000 coins and id 11 gives 2 gems.
        QuaySoItem won = Host.Find("wheelCoin").GetComponentsInChildren<QuaySoItem>().Single(i => i.transform.position.y >= 424f && i.transform.position.y < 441f);
        int[] coins = { 5000, 6000, 8000, 12000, 15000, 20000, 50000, 200000, 1000000 };
        return won.id <= 9 ? new[] { coins[won.id - 1], 0 } : new[] { 0, new[] { 1, 2, 5 }[won.id - 10] };
    }

    [Fact]
    public void theFreeSpinPaysThePrizeThatStopsInTheWindowAndTheNextCostsCoins()
    {
        Fresh.Start();
        Random.InitState(3);
        ConfigGame.setCoin(20000);
        Map();
        Open("btnQuaySo");
        Assert.True(Host.Click("wheelCoin/btnXoay"));
        Assert.False(Data.freeXoayCoinToday);
        // After the free spin, the wheel stops within 12 seconds and its window prize is paid. The
        // next spin costs 10000.
        Host.Wait(12f);
        int[] prize = Prize();
        int coin = 20000 + prize[0], gem = prize[1];
        Assert.Equal(coin, ConfigGame.getCoin());
        Assert.Equal(gem, ConfigGame.getGem());
        Assert.True(Host.Click("wheelCoin/btnXoay"));
        Assert.Equal(coin - 10000, ConfigGame.getCoin());
        // the back key pressed as the next prize starts counting up: it is paid in full and kept
        for (int i = 0; i < 600 && ConfigGame.getCoin() == coin - 10000; i++) Host.Frames(1);
        prize = Prize();
        Assert.NotEqual(coin - 10000 + prize[0], ConfigGame.getCoin());
        Host.Key(KeyCode.Escape);
        Assert.Equal("IntroScreen", SceneManager.current);
        Fresh.Restart();
        Assert.Equal(coin - 10000 + prize[0], ConfigGame.getCoin());
    }

    [Fact]
    public void aFinishedAchievementPaysItsRewardOnce()
    {
        Fresh.Start();
        // One kill finishes First Blood, which pays 5000.
        Data.soZombieDaGiet = 1;
        Data.soLanChet = 1;
        Config.currCountKillZombie = 1;
        Map();
        Assert.NotNull(Host.Find("MapScreen/achivementActiveIcon"));
        Claim("btnAchivement", "ItemAchivement(Clone)", 5000);
        Assert.Equal("First Blood", Text("ItemAchivement(Clone)/name"));
        Assert.Equal("1%", Text("ItemAchivement(Clone)/btnReward/text#2"));
        Assert.NotNull(Host.Find("MapScreen/achivementActiveIcon"));
    }

    [Fact]
    public void killsPastTheNextRankOpenTheRankUpWhichPaysAndThenAsksForARating()
    {
        Fresh.Start();
        // 350 kills are enough for SERGEANT. Receiving pays 10000 coins and 10 gems and changes
        // the rank icon.
        Data.soZombieDaGiet = 350;
        Map();
        Host.Wait(1f);
        Assert.Equal("SERGEANT", Text("UpgradeRankPopup(Clone)/txtNextTitle"));
        Assert.True(Host.Click("UpgradeRankPopup(Clone)/btnReceive"));
        Assert.Equal(10000, ConfigGame.getCoin());
        Assert.Equal(10, ConfigGame.getGem());
        Assert.Equal("quanham_3", SpriteName("MapScreen/iconRank"));
        Host.Wait(2f);
        // Two seconds later the rating popup asks for a rating. Rating opens the store link and
        // saves the rated flag; the rank popup then counts toward LIEUTENANT.
        Assert.True(Host.Click("RateAppPopup(Clone)/btnRate"));
        Assert.Contains(Constants.LINK_TO_ANRDOIR_RATE, Application.openedUrls);
        Assert.True(Config.getRateApp());
        Host.Wait(1f);
        Open("btnRank");
        Assert.Equal("KILL ^CFEEA76FF350/700^CFFFFFFFF ZOMBIES TO UPGRADE", Text("RankPopup(Clone)/txtMission"));
        Assert.Equal("LIEUTENANT", Text("RankPopup(Clone)/txtNext_Title"));
    }

    [Fact]
    public void facebookShareNeedsASignInThatTheStandInNeverGives()
    {
        Fresh.Start();
        Map();
        Open("btnFacebook");
        // The share ends with the login-failed message, yet shareFacebook is still set.
        Assert.True(Host.Click("FacebookPopup(Clone)/btnShare"));
        Assert.Equal("Facebook login failed", Text("Services/message/text"));
        Assert.True(Data.shareFacebook);
    }

    [Fact]
    public void fromDayFiveTheEndlessModeOpensAndLoadsGamePlay()
    {
        Fresh.Start();
        // Day 5 enables the endless mode icon. Playing sets isEndlessMode, loads GamePlay and
        // saves the icon as hidden.
        ConfigGame.setDay(5);
        Map();
        Open("endlessModeIcon");
        Assert.True(Host.Click("EndlessModePopup(Clone)/btnPlay"));
        Assert.True(ConfigGame.isEndlessMode);
        Assert.Equal("GamePlay", SceneManager.current);
        Assert.True(Prefs.Instance().isHideEndlessmodeActiveIcon());
    }

    [Fact]
    public void aPaidSpinNeedsItsPrice()
    {
        Fresh.Start();
        Data.checkIn();
        // With both free spins used, the gem wheel's button is off and quayGem starts no spin. The
        // coin spin costs 10000, so 12000 becomes 2000.
        Data.freeXoayCoinToday = Data.freeXoayGemToday = false;
        ConfigGame.setCoin(12000);
        Map();
        Open("btnQuaySo");
        Assert.False(On("wheelGem/btnXoay"));
        Host.Find("QuaySoPopup(Clone)").SendMessage("quayGem");
        Assert.False(Host.Find("QuaySoPopup(Clone)").GetComponent<QuaySoPopupManager>().isAnyXoayActive());
        Assert.True(On("wheelCoin/btnXoay"));
        Assert.True(Host.Click("wheelCoin/btnXoay"));
        Assert.Equal(2000, ConfigGame.getCoin());
    }

    [Fact]
    public void theFirstVisitCoversTheMapAndItsHandsLeadToTheFirstSignAndItsPlayButton()
    {
        Fresh.Start();
        Map();
        // The first-visit overlay leads to campaign1's sign by moving it to z -31. In the popup,
        // the pTut hand leaves after 3 seconds and btnPlay is moved to z -31.
        Assert.True(Host.Click("firstEnterMapOpacity/tutor1"));
        Assert.Equal(-31f, Host.Find("MapScreen/campaign1").transform.position.z);
        Open("campaign1/sign");
        Assert.NotNull(Host.Find("CampaignPopup(Clone)/parentTutor/pTut(Clone)"));
        Host.Wait(3f);
        Assert.Null(Host.Find("pTut(Clone)"));
        Assert.Equal(-31f, Host.Find("CampaignPopup(Clone)/btnPlay").transform.position.z);
        // Closing the popup removes the overlay and saves the first visit, so a restarted map has
        // no overlay.
        Assert.True(Host.Click("CampaignPopup(Clone)/btnClose"));
        Host.Frames(1);
        Assert.Null(Host.Find("MapScreen/firstEnterMapOpacity"));
        Assert.True(Prefs.Instance().isHadFirstEnterMapScreen());
        Map();
        Assert.Null(Host.Find("MapScreen/firstEnterMapOpacity"));
    }
}
