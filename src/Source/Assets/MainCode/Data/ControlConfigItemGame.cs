/*
 * Defines six in-game items (ids 1 to 6), each with a name, a price and English and Vietnamese
 * descriptions, writing one JSON file per id under Resources/JSON/ItemGame. getData reads one back
 * as a ModelConfigItemGame.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigItemGame.cs
/// Use script to create/ read config file for choice of game ex: gun/heroes/...
/// </summary>
public class ControlConfigItemGame
{

    public static bool isCreateData = true;
    public static int numb = 7;

    public static void createData()
    {
        if (isCreateData)
        {
            // Arguments are id, name, price, English text and Vietnamese text. Prices run from
            // 10000 for the HP Potion and Speed Up to 35000 for the Ranged Mech.
            writeData(1, "HP Potion", 10000, "Recover 50% of your HP", "hồi 50% HP");
            writeData(2, "Defense Up", 15000, "Reduce zombies damages by 50% for 30 seconds", "giảm sát thương từ zombie 50% trong 30s, không thể <1");
            writeData(3, "Power Up", 12000, "Increase your attack by 50% for 30 seconds", "Tăng attack bản thân 50% trong 30s");
            writeData(4, "Speed Up", 10000, "Increase your movement speed by 30% for 30 seconds", "Tăng tốc độ di chuyển 30% trong 30s");
            writeData(5, "Melee Mech", 30000, "Summon Mk-I, a heavy melee mech with Iron fists to control for 40 seconds", "Gọi mech đánh gần trong 40s");
            writeData(6, "Ranged Mech", 35000, "Summon Mk-I, a medium ranged mech with Heavy gun to control for 40 seconds", "Gọi mech đánh xa trong 40s");

        }
    }

    /// <summary>
    /// Overwrites any existing file for the same id.
    /// </summary>
    public static void writeData(int id, string name, int price, string decsEn, string decsVi)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["id"].AsInt = id;
        mJSONObject["name"] = new JSONData(name);
        mJSONObject["price"].AsInt = price;
        mJSONObject["decsEn"] = new JSONData(decsEn);
        mJSONObject["decsVi"] = new JSONData(decsVi);
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/ItemGame/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelConfigItemGame getData(int id)
    {
        // For an id with no asset, the cast gives null and reading text then throws. The returned
        // model takes its id from the argument.
        string _jsonString = (Resources.Load("JSON/ItemGame/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);
        string name = (string)jsonObject["name"];
        int price = jsonObject["price"].AsInt;
        string decsEn = (string)jsonObject["decsEn"];
        string decsVi = (string)jsonObject["decsVi"];
        ModelConfigItemGame model = new ModelConfigItemGame(id, name, price,decsEn,decsVi);
        return model;
    }
}
