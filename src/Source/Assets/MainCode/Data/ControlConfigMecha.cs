/*
 * Defines two mechs, MK-I and MK-II, as JSON files under Resources/JSON/Mecha, and reads one back
 * as a ModelConfigMecha. writeDataMecha is private, so files come only from createDataMecha's
 * table.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigMecha.cs
/// Use script to create/ read config file for mechs
/// </summary>

public class ControlConfigMecha
{
    public static bool isCreateData = true;
    public static int numbMecha = 2;

    public static void createDataMecha()
    {
        if (isCreateData)
        {
            // Arguments are id, name, rent cost, expire date, damage, attack speed, moving speed
            // and max hp. MK-I has 30 damage, 0.8 moving speed and 200 hp; MK-II has 20, 0.5 and
            // 100. Both share a rent of 30000 and an expire date of 20.
            writeDataMecha(1, "MK-I", 30000, 20, 30, 1, 0.8f, 200);
            writeDataMecha(2, "MK-II", 30000, 20, 20, 2, 0.5f, 100);
        }
    }

    private static void writeDataMecha(int id, string name, int costRent, int expireDate, int damage, int speedAttack,
        float speedMoving, int maxHp)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["id"].AsInt = id;
        mJSONObject["name"] = new JSONData(name);
        mJSONObject["costRent"].AsInt = costRent;
        mJSONObject["expireDate"].AsInt = expireDate;
        mJSONObject["damage"].AsInt = damage;
        mJSONObject["speedAttack"].AsInt = speedAttack;
        mJSONObject["speedMoving"].AsFloat = speedMoving;
        mJSONObject["maxHp"].AsInt = maxHp;
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/Mecha/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelConfigMecha getDataMecha(int id)
    {
        string _jsonString = (Resources.Load("JSON/Mecha/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        // Kept as a JSONNode and converted to string only when the model is built.
        JSONNode name = jsonObject["name"];
        int costRent = jsonObject["costRent"].AsInt;
        int expireDate = jsonObject["expireDate"].AsInt;
        int damage = jsonObject["damage"].AsInt;
        int speedAttack = jsonObject["speedAttack"].AsInt;
        float speedMoving = jsonObject["speedMoving"].AsFloat;
        int maxHp = jsonObject["maxHp"].AsInt;

        ModelConfigMecha model = new ModelConfigMecha(id, (string)name, costRent, expireDate, damage, speedAttack, speedMoving, maxHp);

        return model;
    }


}
