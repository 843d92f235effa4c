using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Config.cs
/// Settings shared by the screens: sound flags as the popups show them, the new tutorial's step, the ranks
/// and the special packs offered on the map.
/// </summary>
public class Config
{
    public static int sound = 1;
    public static int music = 1;
    public static int countMapScreen = 0;
    public static bool isNewTut = false;
    public static int indexNewTut = 0;
    public static List<InfoItemPack> listSpecialPack = new List<InfoItemPack>();

    // zombies to kill for each rank, with the coins and gems paid on reaching it
    public static List<int> listRank_Mission = new List<int>() { 0, 100, 300, 700, 1500, 3000, 6000, 10000, 20000, 50000 };
    public static List<int> listRank_RewardsCoin_1 = new List<int>() { 0, 5000, 10000, 20000, 30000, 50000, 70000, 100000, 150000, 200000 };
    public static List<int> listRank_RewardsCoin_2 = new List<int>() { 0, 5, 10, 15, 20, 30, 40, 50, 70, 100 };
    public static List<string> listRank_Title = new List<string>() { "PRIVATE", "CORPORAL", "SERGEANT", "LIEUTENANT", "CAPTAIN", "MAJOR", "COLONEL", "BRIGADIER", "GENERAL", "MARSHAL" };

    // the kills that the rank shown on the map was reached with
    public static int currCountKillZombie
    {
        get { return PlayerPrefs.GetInt("currCountKillZombie", 0); }
        set { PlayerPrefs.SetInt("currCountKillZombie", value); }
    }

    public static bool getNewTutFinished()
    {
        return PlayerPrefs.GetInt("newTutFinished", 0) == 1;
    }

    public static void setNewTutFinished()
    {
        PlayerPrefs.SetInt("newTutFinished", 1);
    }

    public static bool getRateApp()
    {
        return PlayerPrefs.GetInt("rateApp", 0) == 1;
    }

    public static void setRateAPP()
    {
        PlayerPrefs.SetInt("rateApp", 1);
    }
}
