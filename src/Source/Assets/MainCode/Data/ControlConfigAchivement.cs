/*
 * Writes achievement definitions as one JSON file per id under the project's
 * Assets/MainCode/Resources/JSON/Achivement folder, and reads them back through Unity's Resources
 * system as ModelAchivement objects. createData passes a fixed table of thirty entries, ids 1 to
 * 30, to writeData when isCreateData is set, and getData loads a single id. The write side builds
 * its path from Environment.CurrentDirectory. The read side uses a Resources-relative path without
 * the extension, so getData only finds files that sit in that Resources folder and are present as
 * TextAsset resources.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigAchivement.cs
/// Use script to create/ read config file for achievements
/// </summary>

public class ControlConfigAchivement
{

    /// <summary>
    /// Gate checked by createData; when false, the call writes nothing.
    /// </summary>
    public static bool isCreateData = true;
    /// <summary>
    /// Matches the thirty ids, 1 to 30, that createData writes.
    /// </summary>
    public static int numb = 30;

    public static void createData()
    {
        if (isCreateData)
        {
            // Arguments are id, name, English text, Vietnamese text, coin reward and gold reward.
            // Every entry in this table sets one of the two rewards and leaves the other at 0; for
            // example, id 5 gives 0 coins and 25 gold.
            writeData(1, "First Blood", "Kill your very first zombie", "Giết con zombie đầu tiên", 5000, 0);
            writeData(2, "First step master", "Kill 100 zombies", "Giết 100 zombie", 10000, 0);
            writeData(3, "It's not that hard", "Kill 500 zombies", "Giết 500 zombie", 25000, 0);
            writeData(4, "Got used to it", "Kill 1000 zombies", "Giết 1000 zombie", 45000, 0);
            writeData(5, "Blood stains on my hands", "Kill 5000 zombies", "Giết 5000 zombie", 0, 25);
            writeData(6, "What zombies?", "Kill 10000 zombies", "Giết 10000 zombie", 50000, 0);
            writeData(7, "Zombies for sale!", "Kill 50000 zombies", "Giết 50000 zombie", 0, 50);
            writeData(8, "Power Up!", "Use all powerup types", "Sử dụng tất cả các loại power up 1 lần", 30000, 0);
            writeData(9, "Rise of the machines", "Use your first Mech", "Sử dụng mech 1 lần", 0, 20);
            writeData(10, "Once is enough", "Die once", "Chết 1 lần", 10000, 0);
            writeData(11, "Really?", "Die 10 times", "Chết 10 lần", 15000, 0);
            writeData(12, "Pain or pleasure?", "Die 30 times", "Chết 30 lần", 25000, 0);
            writeData(13, "I will be back!", "Kill Jason", "Giết Jason lần đầu", 5000, 0);
            writeData(14, "Big bad boss!", "Kill The Boss", "Giết The Boss lần đầu", 15000, 0);
            writeData(15, "Stop the stalker!", "Kill Jason 10 times", "Giết Jason 10 lần", 0, 20);
            writeData(16, "You hate your boss or what?", "Kill The Boss 5 times", "Giết The Boss 5 lần", 0, 50);
            writeData(17, "Butchered!", "Killed by Jason", "Bị Jason giết", 5000, 0);
            writeData(18, "No salary this month!", "Killed by The Boss", "Bị The Boss giết", 10000, 0);
            writeData(19, "Piece of cake!", "Survive your first day", "Chơi qua ngày thứ 1", 5000, 0);
            writeData(20, "It's nothing really", "Survive 5 days", "Chơi qua ngày thứ 5", 10000, 0);
            writeData(21, "Impressed!", "Survive 10 days", "Chơi qua ngày thứ 10", 50000, 0);
            writeData(22, "Neo-Robinson", "Survive 30 days", "Chơi qua ngày thứ 30", 0, 100);
            writeData(23, "Armed to the teeth", "Collect 5 weapons", "Thu thập 5 loại vũ khí", 10000, 0);
            writeData(24, "Moving armory", "Collect all weapons", "Thu thập tất cả vũ khí", 0, 100);
            writeData(25, "Goodjob staying this far", "Survive 10 minutes in Endless defend", "Sống sót 10 phút trong Endless defend", 5000, 0);
            writeData(26, "Go charge your device", "Survive 30 minutes in Endless defend", "Sống sót 30 phút trong Endless defend", 30000, 0);
            writeData(27, "Master of defense arts", "Survive 1 hour in Endless defend", "Sống sót 60 phút trong Endless defend", 100000, 0);
            writeData(28, "You are not alone", "Unlock 3 characters", "Mở khóa 3 nhân vật", 100000, 0);
            writeData(29, "Earth's Mightiest Heroes", "Unlock all characters", "Mở khóa toàn bộ nhân vật", 0, 100);
            // The English text ends in a no-break space (U+00A0), which is written into the file
            // as part of the string.
            writeData(30, "Zombify yourself", "Revive once\u00A0", "Hồi sinh 1 lần", 0, 10);
        }
    }

    /// <summary>
    /// Each call rewrites the whole file for its id, so calling twice with the same id keeps only
    /// the last values. If the target folder is missing, File.WriteAllText throws.
    /// </summary>
    public static void writeData(int id, string name, string decsEn, string decsVi, int coinReward, int goldReward)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["id"].AsInt = id;
        mJSONObject["name"] = new JSONData(name);
        mJSONObject["decsEn"] = new JSONData(decsEn);
        mJSONObject["decsVi"] = new JSONData(decsVi);
        mJSONObject["coinReward"].AsInt = coinReward;
        mJSONObject["goldReward"].AsInt = goldReward;
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/Achivement/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelAchivement getData(int id)
    {
        // Resources.Load takes a path relative to a Resources folder, without the .json extension.
        // For an id with no such asset, the as-cast yields null and reading text throws a
        // NullReferenceException.
        string _jsonString = (Resources.Load("JSON/Achivement/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        string name = (string)jsonObject["name"];
        string decsEn = (string)jsonObject["decsEn"];
        string decsVi = (string)jsonObject["decsVi"];
        int coinReward = jsonObject["coinReward"].AsInt;
        int goldReward = jsonObject["goldReward"].AsInt;

        // The model's id comes from the argument, not from the stored "id" field.
        ModelAchivement model = new ModelAchivement(id, name, decsEn, decsVi, coinReward, goldReward);
        return model;
    }
}
