/*
 * Drives the intro and map scenes through the Host harness the way a player would. Each test
 * resets with Fresh.Start, loads a scene and steps a couple of frames. It then clicks and presses
 * keys on objects found by hierarchy path, and checks the current scene, text meshes, sprite
 * names, played audio and ConfigGame state. Renaming a scene object breaks every click or lookup
 * that uses its path. The settings test uses Fresh.Restart to check that the sound and music
 * choices outlast a restart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MapScreenTests
{

    [Fact]
    public void theGameStartsAtIntroScreenWhosePlayOpensTheMapAndWhoseBackKeyOffersToQuit()
    {
        Fresh.Start();
        Host.Start("IntroScreen");
        // Two frames are stepped after every scene change below, before anything is looked up or
        // clicked, so the newly loaded scene has built its objects.
        Host.Frames(2);
        Assert.Null(Host.Find("quitPopup"));
        // AudioSource.played records what was played, so Contains shows that the intro music
        // started.
        Assert.Contains("music 3", AudioSource.played);
        Assert.True(Host.Click("IntroScreen/btnPlay"));
        Assert.Equal("MapScreen", SceneManager.current);
        Host.Frames(2);
        Assert.True(Host.Click("MapScreen/btnBack"));
        Assert.Equal("IntroScreen", SceneManager.current);
        Host.Frames(2);
        // On the intro, Escape opens quitPopup. The first time it is cancelled and must be gone;
        // the second time Quit sets Application.quitRequested.
        Host.Key(KeyCode.Escape);
        Assert.True(Host.Click("quitPopup/btnCancel"));
        Assert.Null(Host.Find("quitPopup"));
        Host.Key(KeyCode.Escape);
        Assert.True(Host.Click("quitPopup/btnQuit"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void mapShowsTheDayAndSignsAndItsButtonsLeadToTheOtherScreens()
    {
        Fresh.Start();
        // The day is set before the scene loads so that the map shows it in dayT.
        ConfigGame.setDay(3);
        Host.Start("MapScreen");
        Host.Frames(2);
        Assert.Equal("DAY 3", Text("MapScreen/dayT"));
        // Each slot's value indexes signs, where index 0 is the empty string, so values 1 to 4
        // pick a campaign type; a value of 2 in slot 0 means campaign1's sign sprite must be
        // SURVIVAL.
        int[] types = SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex;
        string[] signs = { "", "EXTERMINATE", "SURVIVAL", "DEFENSE", "BATTLEFEILD" };
        for (int i = 0; i < 4; i++) Assert.Equal(signs[types[i]], SpriteName("MapScreen/campaign" + (i + 1) + "/sign"));
        Assert.Equal("quanham_1", SpriteName("MapScreen/iconRank"));

        // Leaving from the map also records the entry point: index_vao_shop and index_vao_invent
        // are both expected to be 1.
        Assert.True(Host.Click("MapScreen/btnShopItem"));
        Assert.Equal("ShopNewScreen", SceneManager.current);
        Assert.Equal(1, ConfigGame.index_vao_shop);
        // The map is reloaded directly instead of through a back button, then given two frames to
        // rebuild.
        SceneManager.LoadScene("MapScreen");
        Host.Frames(2);
        Assert.True(Host.Click("MapScreen/btnWeapon"));
        Assert.Equal("Inventory", SceneManager.current);
        Assert.Equal(1, ConfigGame.index_vao_invent);
        SceneManager.LoadScene("MapScreen");
        Host.Frames(2);
        // On the map, Escape returns straight to the intro, whereas on the intro it opens a quit
        // popup.
        Host.Key(KeyCode.Escape);
        Assert.Equal("IntroScreen", SceneManager.current);
    }

    [Fact]
    public void aCampaignSignOpensItsGoalAndPlayLoadsGamePlay()
    {
        Fresh.Start();
        // Fixing the slot order makes campaign1 a type 2 campaign, which is why the popup reads
        // SURVIVAL and typeCampaign becomes 2.
        SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex = new[] { 2, 1, 3, 4 };
        Host.Start("MapScreen");
        Host.Frames(2);
        Assert.True(Host.Click("MapScreen/campaign1/sign"));
        // The popup clone is read only after a second of play time; Play.Begin waits the same way.
        Host.Wait(1f);
        Assert.Equal("SURVIVAL", Text("CampaignPopup(Clone)/nameCampaign"));
        Assert.Equal("Survive for 20 Seconds!", Text("CampaignPopup(Clone)/contentCampaign"));
        Assert.Equal("5000", Text("CampaignPopup(Clone)/coinReward"));
        Assert.Equal(2, ConfigGame.typeCampaign);
        Assert.True(Host.Click("CampaignPopup(Clone)/btnPlay"));
        Assert.Equal("GamePlay", SceneManager.current);
        // LockScene.currentScreen has to follow the scene change as well as SceneManager.current.
        Assert.Equal("GamePlay", LockScene.currentScreen);
    }

    [Fact]
    public void mapSettingsToggleSoundAndMusicAndKeepThem()
    {
        Fresh.Start();
        Host.Start("MapScreen");
        Host.Frames(2);
        Assert.True(Host.Click("MapScreen/btnSetting"));
        // soundOff is absent while sound is on; after both toggles it exists and the SoundManager
        // sound source is muted.
        Assert.Null(Host.Find("MapScreen/popupSetting/soundOff"));
        Assert.True(Host.Click("MapScreen/popupSetting/btnSound"));
        Assert.True(Host.Click("MapScreen/popupSetting/btnMusic"));
        Assert.NotNull(Host.Find("MapScreen/popupSetting/soundOff"));
        Assert.True(SoundManager.Instance.audioSound.mute);
        Assert.True(Host.Click("MapScreen/popupSetting/btnClose"));
        Assert.Null(Host.Find("MapScreen/popupSetting"));
        // Fresh.Restart is used instead of Fresh.Start, so the off values read back here show that
        // the map's choices were stored.
        Fresh.Restart();
        Assert.False(ConfigGame.isSoundOn());
        Assert.False(ConfigGame.isMusicOn());
        Host.Start("IntroScreen");
        Host.Frames(2);
        Assert.True(Host.Click("IntroScreen/btnSetting"));
        // The intro's own settings popup reflects what was saved from the map: sound shows off,
        // and one click turns music back on in both the sprite and ConfigGame.
        Assert.Equal("sound_off", SpriteName("settings/btnSound"));
        Assert.True(Host.Click("settings/btnMusic"));
        Assert.Equal("music_on", SpriteName("settings/btnMusic"));
        Assert.True(ConfigGame.isMusicOn());
        Assert.True(Host.Click("settings/btnClose"));
        Assert.Null(Host.Find("settings"));
        // Reopening after closing checks that the settings button still responds.
        Assert.True(Host.Click("IntroScreen/btnSetting"));
    }
}
