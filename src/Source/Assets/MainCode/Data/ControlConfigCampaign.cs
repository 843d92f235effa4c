/*
 * Writes one JSON file per campaign day, days 1 to 30, under Resources/JSON/Campaign, and reads a
 * day back as a ModelConfigCampaign. createData grows a single shared zombie-id list between
 * writeData calls. writeData serializes the list's contents at the moment of each call, so each
 * day's file records the zombie ids added up to that point. getData rebuilds the list from the
 * stored "zombie" array in the same order.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// ControlConfigCampaign.cs
/// Use script to create/ read config file for campaign days
/// </summary>

class ControlConfigCampaign
{

    public static bool isCreateData = true;
    public static int numb = 30;

    public static void createData()
    {
        if (isCreateData)
        {
            // Shared across all the writes below. Day 1 gets [1] and day 8 gets [1..8]. Because 9
            // is added after the day-9 write, day 9 still gets [1..8], while days 10 onward get
            // [1..9].
            List<int> id_zomebie = new List<int>() { 1 };
            writeData(1, 10, 10, 10, 10, 5000, 1, id_zomebie);
            id_zomebie.Add(2);
            writeData(2, 15, 15, 15, 15, 7000, 1, id_zomebie);
            id_zomebie.Add(3);
            writeData(3, 20, 20, 20, 20, 9000, 1, id_zomebie);
            id_zomebie.Add(4);
            writeData(4, 25, 25, 25, 25, 11000, 1, id_zomebie);
            id_zomebie.Add(5);
            writeData(5, 30, 30, 30, 30, 13000, 1, id_zomebie);
            id_zomebie.Add(6);
            writeData(6, 35, 35, 35, 35, 15000, 1, id_zomebie);
            id_zomebie.Add(7);
            writeData(7, 40, 40, 40, 40, 17000, 1, id_zomebie);
            id_zomebie.Add(8);
            writeData(8, 45, 45, 45, 45, 19000, 1, id_zomebie);
            writeData(9, 50, 50, 50, 50, 21000, 1, id_zomebie);
            id_zomebie.Add(9);
            writeData(10, 55, 55, 50, 55, 23000, 1, id_zomebie);
            writeData(11, 60, 60, 60, 60, 35000, 1, id_zomebie);
            for (int i = 12; i < 31; i++)
            {
                // Days 12 to 30 follow formulas. Day 12 gets (12+1)*5 = 65 for each of the four
                // targets and 3000 + 12*2000 = 27000 coins; day 30 gets 155 and 63000.
                writeData(i, (i + 1) * 5, (i + 1) * 5, (i + 1) * 5, (i + 1) * 5, 3000 + i * 2000, 1, id_zomebie);
            }

        }
    }

    public static void writeData(int day, int timeSurvival, int killExtermenate, int waveInDefense, int timeFinishMap,
        int coinReward, int gemReward, List<int> idZombie)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["day"].AsInt = day;
        mJSONObject["timeSurvival"].AsInt = timeSurvival;
        mJSONObject["killExtermenate"].AsInt = killExtermenate;
        mJSONObject["waveInDefense"].AsInt = waveInDefense;
        mJSONObject["timeFinishMap"].AsInt = timeFinishMap;
        mJSONObject["coinReward"].AsInt = coinReward;
        mJSONObject["gemReward"].AsInt = gemReward;
        for (int i = 0; i < idZombie.Count; i++)
        {
            // Indexing with -1 appends a new object to the "zombie" array, so ids are stored in
            // list order, e.g. [{"id":1},{"id":2}].
            mJSONObject["zombie"][-1]["id"].AsInt = idZombie[i];
        }
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/Campaign/" + day + ".json", mJSONObject.ToString());
    }

    public static ModelConfigCampaign getData(int id)
    {
        // For a day with no asset, the cast gives null and reading text throws.
        string _jsonString = (Resources.Load("JSON/Campaign/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        int day = jsonObject["day"].AsInt;
        int timeSurvival = jsonObject["timeSurvival"].AsInt;
        int killExtermenate = jsonObject["killExtermenate"].AsInt;
        int waveInDefense = jsonObject["waveInDefense"].AsInt;
        int timeFinishMap = jsonObject["timeFinishMap"].AsInt;
        int coinReward = jsonObject["coinReward"].AsInt;
        int gemReward = jsonObject["gemReward"].AsInt;
        JSONArray zombies = jsonObject["zombie"].AsArray;
        List<int> id_zombie = new List<int>();

        for (int i = 0; i < zombies.Count; i++)
        {
            id_zombie.Add(zombies[i]["id"].AsInt);
        }
        ModelConfigCampaign model = new ModelConfigCampaign(day, timeSurvival, killExtermenate,
            waveInDefense, timeFinishMap, coinReward, gemReward, id_zombie);

        return model;
    }


}
