/*
 * Holds the whole saved game as plain public fields that JsonUtility can serialize, with helpers
 * that read and change them. Ids of guns, heroes, daily missions and achievements are 1-based and
 * index their arrays at id - 1. checkIn rolls the daily counters over once per calendar date, and
 * getPercentAchivementFinish turns the lifetime records into a progress fraction. Apart from
 * checkIn, the helpers only change fields and leave saving to their callers.
 */
using System;

/// <summary>
/// DataStateGame.cs
/// Everything the saved game holds: money, heroes and guns, the campaign day, daily counters and the records
/// that the achievements read.
/// </summary>
[Serializable]
public class DataStateGame
{
    public int coinNo = 0;
    public int gemNo = 0;
    public int currentHeroId = 1;
    public int currentGunIdSelect = 1;
    public int currentGunIdOptionFirst = 1;
    public int currentGunIdOptionSecond = 0;
    public int daySurvive = 1;
    public int[] itemCampaignRandomIndex = { 1, 2, 3, 4 };
    /// <summary>
    /// One flag per campaign of the day, at positions 0 to 3. setCampaignFinish sets them, and
    /// resetCampaignData clears all four.
    /// </summary>
    public bool[] campaignFinish = new bool[4];

    public bool sound = true;
    public bool music = true;
    public bool shareFacebook = true;

    // daily: reset by checkIn when the date changes
    public string dateCheckIn = "";
    public int zombieKillInDay, missionDoneInday, timeSurvivalLiveInEndlessMode;
    public bool[] dailyMissionHadBeenReward = new bool[ControlConfigDailyMission.numb];
    public bool freeXoayCoinToday = true, freeXoayGemToday = true, freeXoayItemToday = true;
    public int dayDailyReward = 0;
    /// <summary>
    /// Seven reward days, so dayDailyReward runs from 1 to 7 and wraps inside checkIn.
    /// </summary>
    public bool[] dailyRewardHadReceived = new bool[7];

    // lifetime records
    public int soZombieDaGiet, soLanChet, soLanKillBoss, soLanKillJason, soPhutChoiDuocTrongEndlessMode;
    public bool biGietBoiJason, biGietBoiBoss, songLaiMotLan;
    public bool[] itemInGameUsed = new bool[6];
    public bool[] achivementReceived = new bool[ControlConfigAchivement.numb];

    // heroes, guns and items
    public bool[] heroBought = new bool[ControlConfigHeroes.numbHeroes];
    public bool[] gunBought = new bool[ControlConfigGun.numbGun];
    public bool[] unlockEarly = new bool[ControlConfigGun.numbGun];
    public int[] bulletContain = new int[ControlConfigGun.numbGun];
    public int[] levelGun = new int[ControlConfigGun.numbGun];
    public int[] itemInGameNo = new int[6];
    /// <summary>
    /// Four equipped slots, with -1 meaning empty.
    /// </summary>
    public int[] listItemSelectInGame = { -1, -1, -1, -1 };

    public DataStateGame()
    {
        // Hero 1 and gun 1, at index 0, are owned from the start, matching the default
        // currentHeroId and currentGunIdSelect of 1.
        heroBought[0] = true;
        gunBought[0] = true;
    }

    /// Starts a new day when the date has changed since the last check-in; returns true while it is still
    /// the day that was checked in.
    public bool checkIn()
    {
        // The date uses local time in a fixed format, so comparing strings detects a new day at
        // local midnight.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (dateCheckIn == today)
        {
            // On the same date nothing is reset, so repeated calls within a day have no effect.
            return true;
        }
        dateCheckIn = today;
        zombieKillInDay = 0;
        missionDoneInday = 0;
        timeSurvivalLiveInEndlessMode = 0;
        dailyMissionHadBeenReward = new bool[ControlConfigDailyMission.numb];
        freeXoayCoinToday = freeXoayGemToday = freeXoayItemToday = true;
        // For example, with dayDailyReward at 7, the next new date sets it to 0 and clears all
        // seven received flags, and the increment then makes it 1. From 3 it simply becomes 4.
        if (dayDailyReward >= dailyRewardHadReceived.Length)
        {
            dayDailyReward = 0;
            dailyRewardHadReceived = new bool[dailyRewardHadReceived.Length];
        }
        dayDailyReward++;
        // Only a date change saves here, and the false return tells the caller that a new day
        // began.
        ConfigGame.Save();
        return false;
    }

    public void setCampaignFinish(int pos)
    {
        campaignFinish[pos] = true;
    }

    public bool isCampaignFinish(int pos)
    {
        return campaignFinish[pos];
    }

    /// All four campaigns of the day are done: the next day begins with the four signs shuffled.
    public void resetCampaignData()
    {
        campaignFinish = new bool[4];
        // The day advances through ConfigGame.setDay rather than by writing daySurvive here.
        ConfigGame.setDay(daySurvive + 1);
    }

    public bool checkDailyMissionHadBeenReward(int id)
    {
        // Mission ids are 1-based, so id 1 reads index 0, as do the achievement, gun and hero
        // helpers below.
        return dailyMissionHadBeenReward[id - 1];
    }

    public void setDailyMissionHadBeenReward(int id)
    {
        dailyMissionHadBeenReward[id - 1] = true;
    }

    int countTrue(bool[] list)
    {
        int n = 0;
        foreach (bool b in list)
        {
            if (b) n++;
        }
        return n;
    }

    /// How far achievement id (as ControlConfigAchivement lists them) has come, from 0 to 1.
    public float getPercentAchivementFinish(int id)
    {
        // Kill goals for achievements 1 to 7, in order.
        int[] killGoal = { 1, 100, 500, 1000, 5000, 10000, 50000 };
        // goal defaults to 1, so the yes/no achievements 9, 17, 18 and 30 read 0 or 1, and an id
        // outside 1 to 30 reads 0.
        float value = 0f, goal = 1f;
        // For example, id 3 with 250 kills gives 250 / 500 = 0.5. Ids 19 to 22 count finished days
        // as daySurvive - 1, so on day 6 id 20, with goal 5, is complete.
        if (id >= 1 && id <= 7) { value = soZombieDaGiet; goal = killGoal[id - 1]; }
        else if (id == 8) { value = countTrue(new[] { itemInGameUsed[0], itemInGameUsed[1], itemInGameUsed[2], itemInGameUsed[3] }); goal = 4; }
        else if (id == 9) { value = itemInGameUsed[4] || itemInGameUsed[5] ? 1 : 0; }
        else if (id == 10) { value = soLanChet; goal = 1; }
        else if (id == 11) { value = soLanChet; goal = 10; }
        else if (id == 12) { value = soLanChet; goal = 30; }
        else if (id == 13) { value = soLanKillJason; goal = 1; }
        else if (id == 14) { value = soLanKillBoss; goal = 1; }
        else if (id == 15) { value = soLanKillJason; goal = 10; }
        else if (id == 16) { value = soLanKillBoss; goal = 5; }
        else if (id == 17) { value = biGietBoiJason ? 1 : 0; }
        else if (id == 18) { value = biGietBoiBoss ? 1 : 0; }
        else if (id >= 19 && id <= 22) { value = daySurvive - 1; goal = new int[] { 1, 5, 10, 30 }[id - 19]; }
        else if (id == 23) { value = countTrue(gunBought); goal = 5; }
        else if (id == 24) { value = countTrue(gunBought); goal = gunBought.Length; }
        else if (id >= 25 && id <= 27) { value = soPhutChoiDuocTrongEndlessMode; goal = new int[] { 10, 30, 60 }[id - 25]; }
        else if (id == 28) { value = countTrue(heroBought); goal = 3; }
        else if (id == 29) { value = countTrue(heroBought); goal = heroBought.Length; }
        else if (id == 30) { value = songLaiMotLan ? 1 : 0; }
        // The fraction is capped at 1, so 12 deaths against id 11's goal of 10 read 1, not 1.2.
        return Math.Min(1f, value / goal);
    }

    public bool isAchivementFinish(int id)
    {
        // An achievement counts as done only when the capped fraction reaches 1.
        return getPercentAchivementFinish(id) >= 1f;
    }

    public bool isAchivementHadBeenReceive(int id)
    {
        return achivementReceived[id - 1];
    }

    public void setAchivementBeReceive(int id)
    {
        achivementReceived[id - 1] = true;
    }

    public bool isGunIsBought(int id)
    {
        return gunBought[id - 1];
    }

    public void buyGun(int id)
    {
        gunBought[id - 1] = true;
    }

    public int getLevelGun(int id)
    {
        return levelGun[id - 1];
    }

    public void upgradeGun(int id)
    {
        // Upgrades stop at ConfigGame.maxLvGun, and a call at the cap leaves the level unchanged.
        if (levelGun[id - 1] < ConfigGame.maxLvGun)
        {
            levelGun[id - 1]++;
        }
    }

    public int getNumberBulletAvaiavleOfGun(int id)
    {
        return bulletContain[id - 1];
    }

    public bool isHeroIsBought(int id)
    {
        return heroBought[id - 1];
    }

    public void buyHero(int id)
    {
        heroBought[id - 1] = true;
    }
}
