/*
 * Defines nine zombie types as JSON files under Resources/JSON/Zombie, and reads one back as a
 * ModelConfigZombie. createData is the only caller of the private writeData. Every stat, including
 * speed and attack rate, is stored and read back as an integer.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigZombie.cs
/// Use script to create/ read config file for zombie
/// </summary>

public class ControlConfigZombie
{

    public static bool isCreateData = true;
    /// <summary>
    /// Matches ids 1 to 9 written by createData.
    /// </summary>
    public static int numbZombie = 9;

    public static void createData()
    {
        if (isCreateData)
        {
            // Arguments are id, code name, English name, Vietnamese name, hp, attack, speed,
            // attacks per second and coin drop. Every entry passes string.Empty for the Vietnamese
            // name, so that field is stored empty.
            writeData(1, "Zombie normal", "Office walker", string.Empty, 30, 2, 2, 1, 10);
            writeData(2, "Zombie armor", "Dustman", string.Empty, 60, 2, 2, 2, 20);
            writeData(3, "Zombie speed", "Schoolgirl", string.Empty, 15, 1, 4, 1, 15);
            // Traced: the Boomer has 10 hp, 30 attack, speed 1 and 0 attacks per second, and drops
            // 30 coins.
            writeData(4, "Zombie bomb", "Boomer", string.Empty, 10, 30, 1, 0, 30);
            writeData(5, "Zombie Blink", "Psycho", string.Empty, 30, 2, 1, 2, 30);
            writeData(6, "Zombie kid", "The kid", string.Empty, 10, 2, 1, 2, 25);
            writeData(7, "Zombie via", "Zathlete", string.Empty, 30, 3, 4, 2, 20);
            writeData(8, "Zombie Jason", "Zason", string.Empty, 100, 10, 1, 2, 50);
            // The Boss has 300 hp and a coin drop of 150, both the highest in the table.
            writeData(9, "The Boss", "Hulk", string.Empty, 300, 20, 1, 2, 150);
        }
    }

    private static void writeData(int id, string codeName, string engName, string vietName, int hp, int atk, int speed, int attackPerSecond, int coinDrop)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["id"].AsInt = id;
        mJSONObject["codeName"] = new JSONData(codeName);
        mJSONObject["engName"] = new JSONData(engName);
        mJSONObject["vietName"] = new JSONData(vietName);
        mJSONObject["hp"].AsInt = hp;
        mJSONObject["atk"].AsInt = atk;
        mJSONObject["speed"].AsInt = speed;
        mJSONObject["attackPerSecond"].AsInt = attackPerSecond;
        mJSONObject["coinDrop"].AsInt = coinDrop;
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/Zombie/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelConfigZombie getData(int id)
    {
        string _jsonString = (Resources.Load("JSON/Zombie/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        string codeName = (string)jsonObject["codeName"];
        string engName = (string)jsonObject["engName"];
        string vietName = (string)jsonObject["vietName"];
        int hp = jsonObject["hp"].AsInt;
        int atk = jsonObject["atk"].AsInt;
        int speed = jsonObject["speed"].AsInt;
        int attackPerSecond = jsonObject["attackPerSecond"].AsInt;
        int coinDrop = jsonObject["coinDrop"].AsInt;
        
        ModelConfigZombie model = new ModelConfigZombie(id, codeName, engName, vietName, hp, atk, speed, attackPerSecond, coinDrop);
        return model;
    }
    
}
