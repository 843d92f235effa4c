/*
 * Checks the game's data layer both on disk and after a reload. The first test runs the JSON
 * generators into a temporary tree and requires 111 files, each byte-identical to the shipped
 * copy. It then reads sample values back through the ControlConfig getters. The other tests change
 * coins, gems, selections, day and campaign state through ConfigGame and SaveLoadStateGame, then
 * compare what is read after Fresh.Restart or after the change. All tests but the getTime one
 * begin with Fresh.Start, so each gets its own empty save folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void configDataWrittenByTheGeneratorsIsWhatShipsAndReadsBack()
    {
        Fresh.Start();
        // A GUID in the folder name keeps repeated runs from writing into each other's output.
        string folder = Path.Combine(Path.GetTempPath(), "zombie-data-" + System.Guid.NewGuid().ToString("N"));
        string shipped = Path.Combine(Host.Root(), "src", "Source", "Assets", "MainCode", "Resources", "JSON");
        // Each kind's subfolder is created before Host.CreateData so every kind has a folder to
        // write into.
        foreach (string kind in new[] { "Gun", "Heroes", "Zombie", "ItemGame", "Mecha", "Campaign", "DailyMission", "Achivement" })
            Directory.CreateDirectory(Path.Combine(folder, "Assets", "MainCode", "Resources", "JSON", kind));
        Host.CreateData(folder);
        string[] written = Directory.GetFiles(Path.Combine(folder, "Assets", "MainCode", "Resources", "JSON"), "*.json", SearchOption.AllDirectories);
        // 111 is the expected total across all eight kinds, so a generator that adds or drops a
        // file fails here before any content is compared.
        Assert.Equal(111, written.Length);
        // The path relative to the generated JSON root locates the shipped twin, so
        // Gun/<name>.json is compared with the shipped Gun/<name>.json.
        foreach (string f in written)
            Assert.Equal(File.ReadAllText(f), File.ReadAllText(Path.Combine(shipped, Path.GetRelativePath(Path.Combine(folder, "Assets", "MainCode", "Resources", "JSON"), f))));

        // After generation, the config controllers are read back by id to check that parsed values
        // such as names, enum types, flags and lists come out as expected.
        ModelConfigGun gun = ControlConfigGun.getDataGun(4);
        Assert.Equal("PPSh-41", gun.getName());
        Assert.Equal(ModelConfigGun.GUNTYPE.NORMAL_GUN, gun.getType());
        Assert.True(gun.IsOnlyBuyGem);
        Assert.Equal(1.2f, gun.getDamageIncreasePerLevel());
        Assert.Equal(ModelConfigGun.GUNTYPE.SPECIAL_GUN, ControlConfigGun.getDataGun(13).getType());
        Assert.Equal(new System.Collections.Generic.List<int> { 1, 2 }, ControlConfigCampaign.getData(2).idZombie);
        Assert.Equal("Thor", ControlConfigHeroes.getData(14).getName());
        Assert.Equal(150, ControlConfigZombie.getData(9).coinDrop);
        Assert.Equal(35000, ControlConfigItemGame.getData(6).price);
        Assert.Equal(2, ControlConfigMecha.getDataMecha(2).id);
        Assert.Equal(5, ControlConfigDailyMission.getData(5).rewardG);
        Assert.Equal(100, ControlConfigAchivement.getData(29).gemReward);
    }

    [Fact]
    public void savedGameAndSettingsSurviveARestart()
    {
        Fresh.Start();
        // Worked numbers: coins 5000 - 1200 = 3800 and gems 30 - 5 = 25, which are the values
        // required after the restart.
        ConfigGame.tangCoin(5000);
        ConfigGame.subCoin(1200);
        ConfigGame.tangGem(30);
        ConfigGame.subGem(5);
        ConfigGame.setCurrentHeroId(3);
        ConfigGame.setCurrentGunId(2);
        ConfigGame.setCurrentGunIdOptionFirst(5);
        ConfigGame.setDay(4);
        // Only sound is toggled, so after the restart sound must read off while music still reads
        // on.
        ConfigGame.toggleSound();
        Config.setRateAPP();
        Fresh.Restart();
        Assert.Equal(3800, ConfigGame.getCoin());
        Assert.Equal(25, ConfigGame.getGem());
        Assert.Equal(3, ConfigGame.getCurrentHeroId());
        Assert.Equal(2, ConfigGame.getCurrentGunIdSelect().id);
        Assert.Equal(5, ConfigGame.getCurrentGunIdOptionFirst());
        Assert.Equal(4, ConfigGame.getDay());
        Assert.False(ConfigGame.isSoundOn());
        Assert.True(ConfigGame.isMusicOn());
        Assert.True(Config.getRateApp());
    }

    [Fact]
    public void saveCapsCoinsAtTheMaximum()
    {
        Fresh.Start();
        ConfigGame.setCoin(99999990);
        // 99999990 + 100 = 100000090; after Save and a restart the coins read back are capped at
        // 99999999.
        ConfigGame.tangCoin(100);
        ConfigGame.Save();
        Fresh.Restart();
        Assert.Equal(99999999, ConfigGame.getCoin());
    }

    [Fact]
    public void setDayDealsTheFourCampaignTypesOnceEach()
    {
        Fresh.Start();
        // For each day from 2 to 7, the four campaign types must be dealt once each. The saved
        // array is cloned before sorting so the check leaves the game's own order untouched.
        for (int day = 2; day < 8; day++)
        {
            ConfigGame.setDay(day);
            int[] types = (int[])SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex.Clone();
            System.Array.Sort(types);
            Assert.Equal(new[] { 1, 2, 3, 4 }, types);
        }
    }

    [Fact]
    public void finishingAllFourCampaignsStartsTheNextDay()
    {
        Fresh.Start();
        // Finishing three types leaves the day at 1. The fourth advances it to 2, clears the
        // finish flags at indices 0 to 3 and leaves missionDoneInday at 4.
        ConfigGame.setFinishCampaign(ModelConfigCampaign.TYPECAMPAIGN.EXTERMINATE);
        ConfigGame.setFinishCampaign(ModelConfigCampaign.TYPECAMPAIGN.SURVIVAL);
        ConfigGame.setFinishCampaign(ModelConfigCampaign.TYPECAMPAIGN.DEFENSE);
        Assert.Equal(1, ConfigGame.getDay());
        ConfigGame.setFinishCampaign(ModelConfigCampaign.TYPECAMPAIGN.BATTLEFIELD);
        Assert.Equal(2, ConfigGame.getDay());
        for (int i = 0; i < 4; i++) Assert.False(SaveLoadStateGame.Instance().dataStateGame.isCampaignFinish(i));
        Assert.Equal(4, SaveLoadStateGame.Instance().dataStateGame.missionDoneInday);
    }

    [Fact]
    public void getTimeWritesHoursOnlyWhenAsked()
    {
        // 3725 s is 1 h 2 min 5 s, giving "01:02:05". Without hours the result is "02:05", so the
        // hour is dropped rather than folded into 62 minutes.
        Assert.Equal("01:02:05", ConfigGame.getTime(3725, true));
        Assert.Equal("02:05", ConfigGame.getTime(3725, false));
        Assert.Equal("00:00", ConfigGame.getTime(0, false));
    }

    [Fact]
    public void aGunsFiguresGrowWithItsUpgrades()
    {
        Fresh.Start();
        // Captured before the upgrades, so it holds the level-0 figures of gun 5.
        DataCurrentGunUtils before = new DataCurrentGunUtils(5);
        SaveLoadStateGame.Instance().dataStateGame.upgradeGun(5);
        SaveLoadStateGame.Instance().dataStateGame.upgradeGun(5);
        DataCurrentGunUtils after = new DataCurrentGunUtils(5);
        Assert.Equal(11f, before.damage);
        // Each upgrade adds 2.5 damage and 0.2 speed: 11 + 5 = 16 and 6 + 0.4 = 6.4, compared to
        // three decimals.
        Assert.Equal(11f + 2 * 2.5f, after.damage, 3);
        Assert.Equal(6f + 2 * 0.2f, after.speed, 3);
        // Twenty more upgrades go past the top, and the level must stop at ConfigGame.maxLvGun.
        for (int i = 0; i < 20; i++) SaveLoadStateGame.Instance().dataStateGame.upgradeGun(5);
        Assert.Equal(ConfigGame.maxLvGun, SaveLoadStateGame.Instance().dataStateGame.getLevelGun(5));
    }
}
