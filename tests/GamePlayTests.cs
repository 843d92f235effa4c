/*
 * Drives whole play sessions through Host and the Play helpers. Host starts scenes, clicks objects
 * by path and steps frames or seconds; the results are then read from Game, Data and ConfigGame.
 * The classes cover full campaign and endless runs, parts of a running day (second gun, potion,
 * call, equipped items, hazard), fight rules on enemies spawned directly, and the popups (pause,
 * save-me, result, tutorials). Each test begins with Fresh.Start, and many seed Random.InitState
 * so their draws repeat. Host.Click returns whether a click landed: true is asserted where a
 * button must work, false where it must not respond.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class GamePlayTests
{
    // the save-me popup: revive with an item while there is one, else give up
    static void SaveMe()
    {
        // Does nothing while the popup is hidden, so it can be called after every step of a loop.
        // While getItemHoiSinh is above zero it revives; otherwise it gives up.
        if (Game.popupSaveMe.gameObject.activeSelf) Assert.True(Host.Click(ConfigGame.getItemHoiSinh() > 0 ? "popupSaveMe/btnUseItem" : "popupSaveMe/btnBack"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void aCampaignDayIsPlayedToTheRescueAndPaid(int type)
    {
        Fresh.Start();
        // Seeding with the type makes each of the four runs repeat the same draws.
        Random.InitState(type);
        Play.StartDay(type);
        Assert.Equal(type, Game.indexTypeCamp);
        // 150 seconds of fighting is expected to end every campaign type in a win, with the title
        // sprite "txtThang".
        Play.Fight(150f);
        Assert.Equal("txtThang", Game.popupKetQua.titleSprite.spriteName);
        int kills = Game.countKillEnemy;
        Assert.Equal(kills, Data.soZombieDaGiet);
        // Coins start at zero after Fresh.Start, so they must equal the completion reward plus 10
        // per kill. For example, a reward of 1000 and 40 kills gives 1400.
        Assert.Equal(Game.popupKetQua.soTienHoanThanh + 10 * kills, ConfigGame.getCoin());
        Assert.Equal(1, ConfigGame.getGem());
        // Whatever the type, the day's first finished campaign is checked at index 0, and one
        // mission counts as done.
        Assert.True(Data.isCampaignFinish(0));
        Assert.Equal(1, Data.missionDoneInday);
        // Continue returns to MapScreen with time running again. After two frames the first
        // campaign's sign no longer responds.
        Assert.True(Host.Click("btnsComp/btnContinue"));
        Assert.Equal("MapScreen", SceneManager.current);
        Assert.Equal(1f, Time.timeScale);
        Host.Frames(2);
        Assert.False(Host.Click("MapScreen/campaign1/sign"));
    }

    [Fact]
    public void endlessRunsUntilTheHeroFallsAndCountsItsMinutes()
    {
        Fresh.Start();
        Random.InitState(5);
        // Day 5 opens endless mode, and SeenTutorials keeps tutorial popups out of the run.
        ConfigGame.setDay(5);
        Play.SeenTutorials();
        Host.Start("MapScreen");
        Host.Frames(2);
        Host.Click("MapScreen/endlessModeIcon");
        // The popup needs a second to open before its play button can be clicked.
        Host.Wait(1f);
        Host.Click("EndlessModePopup(Clone)/btnPlay");
        Host.Frames(2);
        // Endless mode runs as type 5.
        Assert.Equal(5, Game.indexTypeCamp);
        // With one revival item, the first death is revived and the second is given up. That gives
        // soLanChet 2, no item left and a loss.
        ConfigGame.addItemHoiSinh(1);
        // The hero fights in one-second steps until the timer reads "01:00". The ordinal compare
        // works because the text is zero-padded mm:ss, so "00:59" sorts before "01:00". 200 steps
        // bound the loop.
        for (int i = 0; i < 200 && string.CompareOrdinal(Text("iconCountTime/txtCountTime"), "01:00") < 0; i++)
        {
            Play.Fight(1f);
            SaveMe();
        }
        // The hero then stands still for up to 300 seconds so that it falls and the result popup
        // opens.
        for (int i = 0; i < 300 && !Game.popupKetQua.gameObject.activeSelf; i++)
        {
            Host.Wait(1f);
            SaveMe();
        }
        Assert.Equal("txtThua", Game.popupKetQua.titleSprite.spriteName);
        Assert.Equal(0, ConfigGame.getGem());
        // One full minute of endless play is counted, and the loss pays no gem.
        Assert.Equal(1, Data.soPhutChoiDuocTrongEndlessMode);
        Assert.Equal(2, Data.soLanChet);
        Assert.Equal(0, ConfigGame.getItemHoiSinh());
    }
}

/// <summary>
/// Tests single features inside a running day. Seed searches upward from 0 for the first seed whose
/// System.Random(s).Next(0, 10) draw is, or is not, under 3. That seed is passed to
/// Random.InitState before an itemCall click, whose helper-or-bomber result the test then checks.
/// </summary>
public class GamePlayPartsTests
{
    // a seed whose first draw of Random.Range(0, 10) is (or is not) under 3
    static int Seed(bool under3) { int s = 0; while (new System.Random(s).Next(0, 10) < 3 != under3) s++; return s; }

    [Fact]
    public void theSecondGunShootsItsOwnBulletsWhichAreKept()
    {
        Fresh.Start();
        Random.InitState(7);
        Data.buyGun(2);
        // Gun 2's bullets are stored at index 1, and 20 rounds are given before the day starts.
        Data.bulletContain[1] = 20;
        ConfigGame.setCurrentGunIdOptionTwo(2);
        Play.StartDay(2);
        Assert.Equal("20", Text("items/gun2/count"));
        // Switching to the second slot makes gun 2 the gun in use and changes the slot's sprite.
        Assert.True(Host.Click("items/gun2"));
        Assert.Equal(2, Game.dataGun.id);
        Assert.Equal("play_03", SpriteName("items/gun2"));
        Play.Fight(4f);
        // Four seconds of firing must spend some rounds but not all, so between 1 and 19 remain.
        int left = int.Parse(Text("items/gun2/count"));
        Assert.InRange(left, 1, 19);
        Assert.True(Host.Click("btnPause"));
        // Leaving through the pause menu writes the remaining rounds back to bulletContain[1].
        Assert.True(Host.Click("popupPause/btnMenu"));
        Assert.Equal(left, Data.bulletContain[1]);
    }

    [Fact]
    public void thePotionHealsAndTheCallBringsAHelperOrABomber()
    {
        Fresh.Start();
        Play.StartDay(2);
        // The potion restores 50 hp here: 10 becomes 60.
        Game.controlPlayer.motaChinhMinh.hp = 10;
        Assert.True(Host.Click("items/itemHp"));
        Assert.Equal(60, Game.controlPlayer.motaChinhMinh.hp);
        Assert.Equal("1", Text("items/itemHp/count"));
        // A seed whose draw is 3 or more brings the AI1 helper; after a 3-second wait, a seed
        // drawing under 3 brings the bomber.
        Random.InitState(Seed(false));
        Assert.True(Host.Click("items/itemCall"));
        Assert.NotNull(Host.Find("AI1(Clone)"));
        Host.Wait(3f);
        Random.InitState(Seed(true));
        Assert.True(Host.Click("items/itemCall"));
        Assert.NotNull(Host.Find("maybaythabom(Clone)"));
        // Two seconds after the bomber arrives, the enemy list is empty and no call item is left.
        Host.Wait(2f);
        Assert.Empty(Game.listEnemyInMap);
        Assert.Equal(0, ConfigGame.getItemCall());
    }

    [Fact]
    public void theEquippedItemsHaveButtonsAndAMechTakesOverForTwentySecondsThenTheHeroReturns()
    {
        Fresh.Start();
        // Slots 1 and 4 hold POWER and MELEEMECH, and -1 marks the two slots as empty.
        Data.listItemSelectInGame = new[] { (int)DataCurrentItemInGame.DATAITEMINGAME.POWER, -1, -1, (int)DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH };
        Data.itemInGameNo[(int)DataCurrentItemInGame.DATAITEMINGAME.POWER] = 2;
        Data.itemInGameNo[(int)DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH] = 1;
        Play.StartDay(1);
        Assert.Equal("hand_box", SpriteName("items/itemSlot1/icon"));
        // Using POWER takes its count from 2 to 1.
        Assert.True(Host.Click("items/itemSlot1"));
        Assert.Equal("1", Text("items/itemSlot1/count"));
        // The mech replaces the hero: the player becomes ControlRobot and P1's object leaves
        // GamePlay.
        Assert.True(Host.Click("items/itemSlot4"));
        Assert.IsType<ControlRobot>(Game.controlPlayer);
        Assert.Null(Host.Find("GamePlay/P1(Clone)"));
        // its steps are heard each time it walks again after a stop
        Host.Wait(2f);
        // Each pass pushes the stick for one second and then releases it for half a second. A
        // "Moving" sound must be played on both restarts, not just the first.
        for (int walk = 0; walk < 2; walk++)
        {
            AudioSource.played.Clear();
            Host.Stick(1f, 0f);
            Host.Wait(1f);
            Host.Stick(0f, 0f);
            Host.Wait(0.5f);
            Assert.Contains(AudioSource.played, sound => sound.StartsWith("Moving"));
        }
        // The mech's count and saved number drop to 0, and achievement 9 is finished.
        Assert.Equal("0", Text("items/itemSlot4/count"));
        Assert.Equal(0, Data.itemInGameNo[(int)DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH]);
        Assert.True(Data.isAchivementFinish(9));
        // 2 + 2 × 1.5 = 5 s have passed; 25 more take the total past the mech's 20 seconds. P1 is
        // back, the mech object is gone, and slot 4 no longer swaps.
        Host.Wait(25f);
        Assert.IsType<P1>(Game.controlPlayer);
        Assert.NotNull(Host.Find("GamePlay/P1(Clone)"));
        Assert.Null(Host.Find("RobotMele(Clone)"));
        Assert.True(Host.Click("items/itemSlot4"));
        Assert.IsType<P1>(Game.controlPlayer);
    }

    [Fact]
    public void pastThirtyKillsAWarningLineAnnouncesAHazardThatCrossesTheScreen()
    {
        Fresh.Start();
        Play.StartDay(1);
        // The hero's hp is raised so that it survives the 41-second wait. The kill count is set to
        // 31, past the threshold of thirty.
        Game.controlPlayer.motaChinhMinh.hp = Game.controlPlayer.motaChinhMinh.maxHp = 100000;
        Game.countKillEnemy = 31;
        Host.Wait(41f);
        // The warning line appears first. 2.5 s later it is gone and the special1 hazard is
        // present. The hazard leaves within 4 more seconds.
        Assert.NotNull(Host.Find("GamePlay/duongCanhbao"));
        Host.Wait(2.5f);
        GameObject hazard = Host.Find("special1(Clone)");
        Assert.NotNull(hazard);
        Assert.Null(Host.Find("GamePlay/duongCanhbao"));
        Host.Wait(4f);
        Assert.Null(Host.Find("special1(Clone)"));
    }
}

/// <summary>
/// Tests damage, death, pooling, ammunition and losing rules on single enemies. Spawn loads an E
/// prefab, parents it to the gameplay root and starts it against the player. It adds the enemy to
/// listEnemyInMap so the game treats it like a spawned one. Hit builds a machine-gun bullet with
/// the chosen damage and crit chance and delivers it straight to OnTriggerEnter, without physics.
/// </summary>
public class FightRuleTests
{

    static AbstractEnemy Spawn(int id)
    {
        GameObject go = Object.Instantiate(Resources.Load("Enemy/E" + id)) as GameObject;
        go.transform.parent = Game.parentGamePlay;
        AbstractEnemy enemy = go.GetComponent<AbstractEnemy>();
        enemy.startCreateEnemy(Game.controlPlayer.transform, 900, 200);
        enemy.setTargetAttack(Game.controlPlayer.transform);
        Game.listEnemyInMap.Add(go.transform);
        return enemy;
    }
    static void Hit(AbstractEnemy enemy, int damage, int crit)
    {
        MotaVatThe shot = (Object.Instantiate(Resources.Load("Bullets/BulletMachine")) as GameObject).GetComponent<MotaVatThe>();
        shot.indexDam = damage;
        shot.tileCrit = crit;
        enemy.SendMessage("OnTriggerEnter", shot.GetComponent<Collider>());
    }

    [Fact]
    public void armourTakesTheBlowsFirstThenACritHitsTheBodyTwiceAsHard()
    {
        Fresh.Start();
        Play.StartDay(1);
        AbstractEnemy e2 = Spawn(2);
        Assert.Equal(30, e2.motaChinhMinh.armor);
        // E2 starts with 30 armour. Three 10-damage hits use it all up and leave hp at 30, even
        // with crit at 100.
        for (int i = 0; i < 3; i++) Hit(e2, 10, 100);
        Assert.Equal(0, e2.motaChinhMinh.armor);
        Assert.Equal(30, e2.motaChinhMinh.hp);
        // With armour gone, the crit doubles 10 to 20, so hp goes from 30 to 10.
        Hit(e2, 10, 100);
        Assert.Equal(10, e2.motaChinhMinh.hp);
        int coin = ConfigGame.getCoin();
        // A plain 10-damage hit kills the enemy and pays 20 coins.
        Hit(e2, 10, 0);
        Assert.True(e2.isEnemyDie);
        Assert.Equal(coin + 20, ConfigGame.getCoin());
    }

    [Fact]
    public void aDeadZombieReturnsToItsPoolWholeWithItsBite()
    {
        Fresh.Start();
        Play.StartDay(1);
        AbstractEnemy e1 = Spawn(1);
        Hit(e1, 100, 0);
        // 3.5 s after the kill, E1 is back in Game.listE1, inactive and reset to 30 hp and a bite
        // of 2.
        Host.Wait(3.5f);
        Assert.Contains(e1.gameObject, Game.listE1);
        Assert.False(e1.gameObject.activeSelf);
        Assert.False(e1.isEnemyDie);
        Assert.Equal(30, e1.motaChinhMinh.hp);
        Assert.Equal(2, e1.colliderAttack.GetComponent<MotaVatThe>().indexDam);
    }

    [Fact]
    public void anEmptyGunRefillsFromABulletItemThenForCoinsThenNotAtAll()
    {
        Fresh.Start();
        Data.buyGun(2);
        Data.bulletContain[1] = 1;
        ConfigGame.setCurrentGunIdOptionTwo(2);
        // Sets the bullet items to exactly 1, whatever the count was before, by adding the
        // difference.
        ConfigGame.addItemBullet(1 - ConfigGame.getItemBullet());
        ConfigGame.setCoin(2500);
        Play.StartDay(1);
        Assert.True(Host.Click("items/gun2"));
        // The gun's single round is fired, and the empty gun refills to 20 from the bullet item.
        Assert.True(ControlItemInGame.Instance.banDanTuSung(2));
        Assert.Equal("20", Text("items/gun2/count"));
        Assert.Equal(0, ConfigGame.getItemBullet());
        Assert.Equal("0", Text("items/itemBullet/count"));
        // Twenty more shots empty it again; the refill now takes coins, 2500 - 500 = 2000.
        for (int i = 0; i < 20; i++) Assert.True(ControlItemInGame.Instance.banDanTuSung(2));
        Assert.Equal("20", Text("items/gun2/count"));
        Assert.Equal(500, ConfigGame.getCoin());
        for (int i = 0; i < 20; i++) ControlItemInGame.Instance.banDanTuSung(2);
        // The next twenty empty it. With only 500 coins the refill fails: the shot returns false,
        // txtThieuTien appears and no coins are taken.
        Assert.False(ControlItemInGame.Instance.banDanTuSung(2));
        Assert.NotNull(Host.Find("txtThieuTien(Clone)"));
        Assert.Equal(500, ConfigGame.getCoin());
    }

    [Fact]
    public void zombiesBreakTheBarricadesAndTheGirlsFallLosesTheDay()
    {
        Fresh.Start();
        Play.StartDay(3);
        // On a defense day, 18 seconds of zombies bring the barricades' summed hp below 75.
        Host.Wait(18f);
        int left = 0;
        foreach (Transform vc in Game.listVcDefence) left += vc.GetComponent<MotaVatThe>().hp;
        Assert.True(left < 75);
        // Fresh.Start again resets everything before the second case in the same test.
        Fresh.Start();
        Play.StartDay(4);
        ControlGirlDeffect girl = Game.targetEndDeffect.GetComponent<ControlGirlDeffect>();
        // The girl is left with 1 hp. Within 60 seconds she dies and the day is lost.
        girl.motaChinhMinh.hp = 1;
        for (int i = 0; i < 60 && !Game.popupKetQua.gameObject.activeSelf; i++) Host.Wait(1f);
        Assert.True(girl.isDie);
        Assert.Equal("txtThua", Game.popupKetQua.titleSprite.spriteName);
    }
}

/// <summary>
/// Tests the in-game popups and first-play tutorials, mostly through clicks on their buttons.
/// </summary>
public class GamePlayPopupTests
{

    [Fact]
    public void pauseStopsTimeAndResumeOrRestartStartItAgain()
    {
        Fresh.Start();
        Play.StartDay(1);
        // Pausing stops time and hides the touch controls. Resume brings both back, and Restart
        // reloads GamePlay with time running.
        Assert.True(Host.Click("GamePlay/ui/btnPause"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Host.Find("controls/touch"));
        Assert.True(Host.Click("popupPause/btnSound"));
        Assert.False(ConfigGame.isSoundOn());
        Assert.True(Host.Click("popupPause/btnResume"));
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Host.Find("controls/touch"));
        Assert.True(Host.Click("GamePlay/ui/btnPause"));
        Assert.True(Host.Click("popupPause/btnRestart"));
        Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.current);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void withoutARevivalItemSaveMeOnlyWarnsAndTheDayIsLost()
    {
        Fresh.Start();
        Play.StartDay(1);
        Game.controlPlayer.motaChinhMinh.hp = 1;
        // Up to 60 seconds pass until the save-me popup opens, and it stops time.
        for (int i = 0; i < 60 && !Game.popupSaveMe.gameObject.activeSelf; i++) Host.Wait(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Host.Find("popupSaveMe/txtNote"));
        // With no revival item, Use only shows the note. Back then loses the day with 0 gold, no
        // double-reward button and the first campaign still unfinished.
        Assert.True(Host.Click("popupSaveMe/btnUseItem"));
        Assert.NotNull(Host.Find("popupSaveMe/txtNote"));
        Assert.True(Host.Click("popupSaveMe/btnBack"));
        Host.Wait(3f);
        Assert.Equal("txtThua", Game.popupKetQua.titleSprite.spriteName);
        Assert.Equal("0", Text("popupKetQua/txtGold"));
        Assert.Null(Host.Find("btnX2Reward"));
        Assert.False(SaveLoadStateGame.Instance().dataStateGame.isCampaignFinish(0));
        // The Weapons button opens Inventory with index_vao_invent 1, the tab that InventoryTests
        // opens for guns.
        Assert.True(Host.Click("btnsFail/btnWeapons"));
        Assert.Equal("Inventory", UnityEngine.SceneManagement.SceneManager.current);
        Assert.Equal(1, ConfigGame.index_vao_invent);
    }

    [Fact]
    public void aHeroWhoGivesUpBeforeTheFirstWaveSeesNoZombieCome()
    {
        Fresh.Start();
        Play.StartDay(1);
        Host.Wait(1f);
        // The hero dies one second in. After giving up, the result popup must show with no enemy
        // ever added.
        Game.controlPlayer.SendMessage("playerDie");
        Assert.True(Host.Click("popupSaveMe/btnBack"));
        Host.Wait(3f);
        Assert.True(Game.popupKetQua.gameObject.activeSelf);
        Assert.Empty(Game.listEnemyInMap);
    }

    [Fact]
    public void aWonDayPaysTwiceOnceForAWatchedVideo()
    {
        Fresh.Start();
        Random.InitState(2);
        Play.StartDay(2);
        Play.Fight(60f);
        // Both values are read after the win has paid. The video button then pays the reward a
        // second time and hides itself. The coins after the restart show that this was saved.
        int reward = Game.popupKetQua.soTienHoanThanh, coin = ConfigGame.getCoin();
        Assert.True(Host.Click("btnsComp/btnX2Reward"));
        Assert.Null(Host.Find("btnsComp/btnX2Reward"));
        Fresh.Restart();
        Assert.Equal(coin + reward, ConfigGame.getCoin());
        Assert.Equal(2, ConfigGame.getGem());
    }

    [Fact]
    public void theFirstPlayShowsTheControlsThenTheCounterAndTheMapGoesOnWithTheNewTutorial()
    {
        Fresh.Start();
        // Play.Begin is used with no SeenTutorials, so the first-play tutorials run. After 1.5 s
        // the controls tutorial has stopped time.
        Play.Begin(1);
        Host.Wait(1.5f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Host.Click("turFirstGame(Clone)/caKhung/btnClose"));
        Host.Wait(1f);
        Assert.Null(Host.Find("turFirstGame(Clone)"));
        Assert.StartsWith("This is your target counter", Text("TurtorialG(Clone)/hoiThoai/text"));
        Assert.Null(Host.Find("controls/touch"));
        // Until Next is clicked, the counter tutorial keeps the controls hidden. Next restarts
        // time and saves turtFirstPlay as 1.
        Assert.True(Host.Click("hoiThoai/btnNext"));
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Host.Find("controls/touch"));
        Assert.Equal(1, PlayerPrefs.GetInt("turtFirstPlay"));
        Assert.True(Host.Click("GamePlay/ui/btnPause"));
        Assert.True(Host.Click("popupPause/btnMenu"));
        Host.Frames(2);
        // Going back to the map, the new tutorial continues at step 1.
        Assert.NotNull(Host.Find("MapScreen/newtut_step_1"));
    }

    [Fact]
    public void theFirstDefenseDayExplainsItself()
    {
        Fresh.Start();
        Play.SeenTutorials();
        // Resetting firstDeff brings back the defense introduction, which Next saves as 1 again.
        PlayerPrefs.SetInt("firstDeff", 0);
        Play.Begin(3);
        Assert.Equal("This is Defense mission. Protect me until reinforcement comes.", Text("hoiThoai/text"));
        Assert.Equal(3, Game.listVcDefence.Count);
        Assert.True(Host.Click("hoiThoai/btnNext"));
        Assert.Equal(1, PlayerPrefs.GetInt("firstDeff"));
    }
}
