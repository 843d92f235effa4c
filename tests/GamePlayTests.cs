using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GamePlayTests
{
    static DataStateGame Data { get { return SaveLoadStateGame.Instance().dataStateGame; } }
    static MainGamePlay Game { get { return MainGamePlay.Instance; } }
    static string Text(string path) { return Host.Find(path).GetComponent<tk2dTextMesh>().text; }
    // the save-me popup: revive with an item while there is one, else give up
    static void SaveMe()
    {
        if (Game.popupSaveMe.gameObject.activeSelf) Assert.True(Host.Click(ConfigGame.getItemHoiSinh() > 0 ? "popupSaveMe/btnUseItem" : "popupSaveMe/btnBack"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void J16_aCampaignDayIsPlayedToTheRescueAndPaid(int type)
    {
        Fresh.Start();
        Random.InitState(type);
        Play.StartDay(type);
        Assert.Equal(type, Game.indexTypeCamp);
        Play.Fight(150f);
        Assert.Equal("txtThang", Game.popupKetQua.titleSprite.spriteName);
        int kills = Game.countKillEnemy;
        Assert.Equal(kills, Data.soZombieDaGiet);
        Assert.Equal(Game.popupKetQua.soTienHoanThanh + 10 * kills, ConfigGame.getCoin());
        Assert.Equal(1, ConfigGame.getGem());
        Assert.True(Data.isCampaignFinish(0));
        Assert.Equal(1, Data.missionDoneInday);
        Assert.True(Host.Click("btnsComp/btnContinue"));
        Assert.Equal("MapScreen", SceneManager.current);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J16_endlessRunsUntilTheHeroFallsAndCountsItsMinutes()
    {
        Fresh.Start();
        Random.InitState(5);
        ConfigGame.setDay(5);
        Play.SeenTutorials();
        Host.Start("MapScreen");
        Host.Frames(2);
        Host.Click("MapScreen/endlessModeIcon");
        Host.Wait(1f);
        Host.Click("EndlessModePopup(Clone)/btnPlay");
        Host.Frames(2);
        Assert.Equal(5, Game.indexTypeCamp);
        ConfigGame.addItemHoiSinh(1);
        for (int i = 0; i < 200 && string.CompareOrdinal(Text("iconCountTime/txtCountTime"), "01:00") < 0; i++)
        {
            Play.Fight(1f);
            SaveMe();
        }
        for (int i = 0; i < 300 && !Game.popupKetQua.gameObject.activeSelf; i++)
        {
            Host.Wait(1f);
            SaveMe();
        }
        Assert.Equal("txtThua", Game.popupKetQua.titleSprite.spriteName);
        Assert.Equal(0, ConfigGame.getGem());
        Assert.Equal(1, Data.soPhutChoiDuocTrongEndlessMode);
        Assert.Equal(2, Data.soLanChet);
        Assert.Equal(0, ConfigGame.getItemHoiSinh());
    }
}
