/*
 * Defines fourteen playable heroes, stores each as a JSON file under Resources/JSON/Heroes, and
 * getData reads one back as a ModelConfigHeroes. writeData is private, so this class produces
 * files only through createData's fixed table. Stats such as hp, melee damage and speed are stored
 * as numbers. The ability is a separate free-text string that the code never derives from those
 * numbers.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigHeroes.cs
/// Use script to create/ read config file for choice of game ex: gun/heroes/...
/// </summary>

public class ControlConfigHeroes
{

    public static bool isCreateData = true;
    /// <summary>
    /// Matches ids 1 to 14 written by createData.
    /// </summary>
    public static int numbHeroes = 14;

    public static void createData()
    {
        if (isCreateData)
        {
            // Arguments are id, name, description, unlock date, coin price, cash price, hp, melee
            // damage, speed, ability text and the gem-only flag. Bruce has both prices and the
            // unlock date at 0. Ids 1 to 4 use unlock date 0, while ids 5 to 14 use 7.
            writeData(1, "Bruce", "Our normal hero with normal ability", 0, 0, 0, 100, 10, 1, "None",false);
            // Dick's 120 hp against the base 100, and May's speed of 1.2 against 1, line up with
            // their ability text; the text itself is stored unchanged.
            writeData(2, "Dick", "Ex-Military Chief with a trained body", 0, 150000, 100, 120, 10, 1, "20% more hp",false);
            writeData(3, "May", "A swift and young warrior from the East", 0, 200000, 150, 100, 10, 1.2f, "20% more speed",false);
            writeData(4, "Drake", "He knows how to handle the blade", 0, 250000, 200, 100, 15, 1, "50% more melee damage",false);
            writeData(5, "Joker", "Why So Serious?", 7, 450000, 250, 100, 10, 1, "20% Critical",false);
            // onlyBuyByGem is true for ids 6, 8, 9, 12 and 14 and false for the rest.
            writeData(6, "Terminator", "I'll be back", 7, 300000, 250, 100, 10, 1, "Knock back enemies",true);
            writeData(7, "Assassin", "Nothing is true, everything is permitted", 7, 400000, 250, 100, 10, 1, "20% Evade",false);
            writeData(8, "Stormtrooper", "The empire does what is necessary", 7, 300000, 300, 100, 10, 1, "Double Melee speed",true);
            writeData(9, "Ultron", "Everyone creates the thing they fear...", 7, 300000, 400, 100, 10, 1, "Auto HP Regen",true);
            writeData(10, "Captain America", "For truth and Justice!", 7, 400000, 250, 100, 10, 1, "100% block ranged",false);
            writeData(11, "Minion", "Banana?", 7, 450000, 250, 100, 10, 1, "Ammo Regen when <100",false);
            writeData(12, "Ironman", "A Genius Billionaire Playboy Philanthropist", 7, 300000, 300, 100, 10, 1, "Coin reward + 50%",true);
            writeData(13, "Robot Avenger", "I have my own game", 7, 400000, 250, 100, 10, 1, "Rush melee attacks",false);
            writeData(14, "Thor", "Goddess of Thunder", 7, 300000, 450, 100, 10, 1, "AoE melee attack",true);
        }
    }

    private static void writeData(int id, string name, string description, int dateUnLock,
        int priceUnLockCoin, int priceUnLockCash, int hp, int meleeAttackDamage, float speed, string ability, bool onlyBuyByGem)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["id"].AsInt = id;
        mJSONObject["name"] = new JSONData(name);
        mJSONObject["description"] = new JSONData(description);
        mJSONObject["dateUnLock"].AsInt = dateUnLock;
        mJSONObject["priceUnLockCoin"].AsInt = priceUnLockCoin;
        mJSONObject["priceUnLockCash"].AsInt = priceUnLockCash;
        mJSONObject["hp"].AsInt = hp;
        mJSONObject["meleeAttackDamage"].AsInt = meleeAttackDamage;
        mJSONObject["speed"].AsFloat = speed;
        mJSONObject["ability"] = new JSONData(ability);
        mJSONObject["onlyBuyByGem"].AsBool = onlyBuyByGem;
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/Heroes/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelConfigHeroes getData(int id)
    {
        string _jsonString = (Resources.Load("JSON/Heroes/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        string name = (string)jsonObject["name"];
        string description = (string)jsonObject["description"];
        int dateUnLock = jsonObject["dateUnLock"].AsInt;
        int priceUnLockCoin = jsonObject["priceUnLockCoin"].AsInt;
        int priceUnLockCash = jsonObject["priceUnLockCash"].AsInt;
        int hp = jsonObject["hp"].AsInt;
        int meleeAttackDamage = jsonObject["meleeAttackDamage"].AsInt;
        float speed = jsonObject["speed"].AsFloat;
        // Read order differs from the constructor, which takes ability before onlyBuyByGem.
        bool onlyBuyByGem = jsonObject["onlyBuyByGem"].AsBool;
        string ability = (string)jsonObject["ability"];
        ModelConfigHeroes model = new ModelConfigHeroes(id, name, description, dateUnLock,
            priceUnLockCoin, priceUnLockCash, hp, meleeAttackDamage, speed, ability,onlyBuyByGem);
        return model;
    }


}
