/*
 * Writes seven daily-mission definitions as one JSON file per id under
 * Resources/JSON/DailyMission, each with a description, a coin reward and a gem reward. getData
 * reads one back as a ModelConfigDailyMission.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigDailyMission.cs
/// Use script to create/ read config file for daily mission ex: kill 1000 zombies/ survial 2 mins/...
/// </summary>
public class ControlConfigDailyMission
{

    public static bool isCreateData = true;
    public static int numb = 7;

    public static void createData()
    {
        if (isCreateData)
        {
            // Each entry sets either rewardC or rewardG and leaves the other at 0. Id 5 is the
            // only one with a non-zero rewardG, which is 5.
            writeData(1, "Kill 100 Zombies", 5000, 0);
            writeData(2, "Kill 300 Zombies", 10000, 0);
            writeData(3, "Kill 500 Zombies", 30000, 0);
            writeData(4, "Finish 3 Mission", 15000, 0);
            writeData(5, "Finish 7 Mission", 0, 5);
            writeData(6, "Survive 1 mins in Endless Defense", 5000, 0);
            writeData(7, "Survive 3 mins in Endless Defense", 10000, 0);
        }
    }

    public static void writeData(int id, string decs, int rewardC, int rewardG)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["id"].AsInt = id;
        mJSONObject["decs"] = new JSONData(decs);
        mJSONObject["rewardC"].AsInt = rewardC;
        mJSONObject["rewardG"].AsInt = rewardG;
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/DailyMission/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelConfigDailyMission getData(int id)
    {
        string _jsonString = (Resources.Load("JSON/DailyMission/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        string decs = (string)jsonObject["decs"];
        int rewardC = jsonObject["rewardC"].AsInt;
        int rewardG = jsonObject["rewardG"].AsInt;
        // The rewards go to the constructor as rewardG then rewardC, the reverse of writeData's
        // parameter order.
        ModelConfigDailyMission model = new ModelConfigDailyMission(id, decs, rewardG, rewardC);
        return model;
    }

}
