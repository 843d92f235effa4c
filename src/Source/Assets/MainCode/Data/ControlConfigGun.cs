/*
 * Defines thirteen guns, writing each as a JSON file under Resources/JSON/Gun, and getDataGun
 * loads one back into a ModelConfigGun. createDataGun passes a fixed table to writeDataGun, whose
 * last three gem upgrade prices are optional and default to 0. The gun id is not stored inside the
 * file; it exists only as the file name, and getDataGun puts the requested id into the model.
 * Several parameters are stored under different key names, so getDataGun must read the keys that
 * writeDataGun writes, not the parameter names.
 */
using System;
using System.IO;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// ControlConfigGun.cs
/// Use script to create/ read config file for choice of game ex: gun/heroes/...
/// </summary>

public class ControlConfigGun
{
    public static bool isCreateDataGun = true;
    /// <summary>
    /// Matches the thirteen ids, 1 to 13, written by createDataGun.
    /// </summary>
    public static int numbGun = 13;

    public static void createDataGun()
    {
        if (isCreateDataGun)
        {
            // Argument order follows writeDataGun: id, type, name, coin and cash cost, pack price
            // and bullets per pack, damage, fire speed, weight, the three per-level increases,
            // three coin upgrade prices, range, coin and cash unlock dates, and the cash-only
            // flag. The leading zeros here are plain 0 values, so this gun costs nothing to buy.
            writeDataGun(1, 1, "Basic Gun", 00000, 00, 0000, 00, 6, 3, 0, 2, 0.1f,
                0, 10000, 15000, 20000, 0, 0, 0, false);
            // Traced: the Shotgun costs 120000 coins or 70 cash and sells 20 bullets per pack for
            // 600. It deals 14 damage at speed 1.5, and its three coin upgrades cost 70000, 120000
            // and 150000.
            writeDataGun(2, 1, "Shotgun", 120000, 70, 600, 20, 14, 1.5f, 1, 5, 0.2f,
                -0.1f, 70000, 120000, 150000, 3, 4, 2, false);
            writeDataGun(3, 1, "P90", 100000, 50, 1000, 50, 4, 10, 0, 1, 0.5f, 
                0, 30000, 50000, 70000, 0, 3, 1, false);
            // Exactly the guns flagged true for isOnlyBuyCash (ids 4, 6, 8, 9 and 13) pass the
            // three gem upgrade prices; the rest leave them at the default 0.
            writeDataGun(4, 1, "PPSh-41", 210000, 140, 1500, 60, 6, 8, 1, 1.2f, 0.5f,
                0.1f, 140000, 190000, 250000, 0, 5, 3, true,50,70,90);
            writeDataGun(5, 1, "AK-47", 280000, 160, 1500, 50, 11, 6, 1, 2.5f, 0.2f,
                0.1f, 140000, 190000, 250000, 0, 6, 4, false);
            writeDataGun(6, 1, "M4A1 Carbine", 300000, 180, 1500, 50, 10, 8, 2, 2, 0.3f,
                -0.2f, 150000, 200000, 260000, 0, 7, 5, true, 70, 90, 110);
            writeDataGun(7, 1, "Desert Scout", 300000, 180, 1000, 20, 25, 1, 1, 6, 0.2f,
                0.3f, 160000, 220000, 320000, 0, 9, 7, false);
            writeDataGun(8, 1, "Magnum Rifle", 420000, 280, 1000, 20, 35, 0.8f, 2, 8, 0.2f,
                0.2f, 180000, 250000, 340000, 0, 12, 10, true, 100, 120, 150);
            // Type switches from 1 to 2 at id 9 and stays 2 through id 13.
            writeDataGun(9, 2, "Laser gun", 440000, 300, 1500, 50, 12, 1.5f, 0,
                3, 0.3f, 0, 200000, 280000, 380000, 0, 14, 11, true,110, 130, 160);
            writeDataGun(10, 2, "M249", 600000, 350, 3000, 100, 7, 12, 4, 1.5f, 0.5f,
                -0.3f, 270000, 400000, 570000, 0, 15, 12, false);
            writeDataGun(11, 2, "Milkor MGL", 650000, 380, 2000, 10, 18, 0.5f, 5, 10, 0.2f,
                -0.5f, 280000, 420000, 580000, 0, 18, 14, false);
            writeDataGun(12, 2, "Flamethrower", 690000, 400, 3000, 100, 20, 2, 2, 4, 0.3f,
               -0.3f, 300000, 530000, 660000, 4, 19, 15, false);
            writeDataGun(13, 2, "SRL", 800000, 450, 1500, 10, 30, 1, 5, 5, 0.5f,
                0.5f, 350000, 600000, 770000, 0, 21, 17, true, 150, 200, 250);
        }
    }

    /// <summary>
    /// Each call overwrites the file for its id. The key order inside the JSON differs from the
    /// parameter order, which does not matter because getDataGun reads by key.
    /// </summary>
    public static void writeDataGun(int id, int type, string name, int costCoin, int costCash,
        int pricePackBullet, int numberBulletPerPackage, float damage, float speedShooting,
        float weightBullet, float damageIncreasePerLevel, float speedShootingIncreasePerlevel,
        float weightIncreasePerleve, int priceUpgradeLevel1, int priceUpgradeLevel2, int priceUpgradeLevel3,
        int rangeShooting, int dateUnlockCoin, int dateUnlockCash, bool isOnlyBuyCash,
        int priceGUpgradeLevel1 = 0, int priceGUpgradeLevel2 = 0, int priceGUpgradeLevel3 = 0)
    {
        JSONClass mJSONObject = new JSONClass();
        mJSONObject["type"].AsInt = type;
        mJSONObject["name"] = new JSONData(name);
        mJSONObject["costCoin"].AsInt = costCoin;
        mJSONObject["costCash"].AsInt = costCash;
        mJSONObject["speedShooting"].AsFloat = speedShooting;
        mJSONObject["pricePackBullet"].AsInt = pricePackBullet;
        mJSONObject["numberBulletPerPackage"].AsInt = numberBulletPerPackage;
        mJSONObject["damage"].AsFloat = damage;
        mJSONObject["weightBullet"].AsFloat = weightBullet;
        // Upgrade prices are stored under FirstTime, SecondTime and ThirdTime keys, although the
        // parameters say Level1 to Level3.
        mJSONObject["priceUpgradeFirstTime"].AsInt = priceUpgradeLevel1;
        mJSONObject["priceUpgradeSecondTime"].AsInt = priceUpgradeLevel2;
        mJSONObject["priceUpgradeThirdTime"].AsInt = priceUpgradeLevel3;
        mJSONObject["rangeShooting"].AsInt = rangeShooting;
        mJSONObject["dateUnlockCoin"].AsInt = dateUnlockCoin;
        mJSONObject["dateUnlockCash"].AsInt = dateUnlockCash;
        mJSONObject["damageIncreasePerLevel"].AsFloat = damageIncreasePerLevel;
        mJSONObject["isOnlyBuyCash"].AsBool = isOnlyBuyCash;
        mJSONObject["speedShootingIncreasePerlevel"].AsFloat = speedShootingIncreasePerlevel;
        mJSONObject["weightIncreasePerleve"].AsFloat = weightIncreasePerleve;
        mJSONObject["priceGUpgradeFirstTime"].AsInt = priceGUpgradeLevel1;
        mJSONObject["priceGUpgradeSecondTime"].AsInt = priceGUpgradeLevel2;
        mJSONObject["priceGUpgradeThirdTime"].AsInt = priceGUpgradeLevel3;
        File.WriteAllText((Environment.CurrentDirectory) + "/Assets/MainCode/Resources/JSON/Gun/" + id + ".json", mJSONObject.ToString());
    }

    public static ModelConfigGun getDataGun(int id)
    {
        string _jsonString = (Resources.Load("JSON/Gun/" + id) as TextAsset).text;
        JSONNode jsonObject = JSON.Parse(_jsonString);

        int type = jsonObject["type"].AsInt;
        string name = (string)jsonObject["name"];
        int costCoin = jsonObject["costCoin"].AsInt;
        int costCash = jsonObject["costCash"].AsInt;
        float damage = jsonObject["damage"].AsFloat;
        float speedShooting = jsonObject["speedShooting"].AsFloat;
        int pricePackBullet = jsonObject["pricePackBullet"].AsInt;
        int numberBulletPerPackage = jsonObject["numberBulletPerPackage"].AsInt;
        // Read with AsInt into an int, though written with AsFloat. Every weight in the table is a
        // whole number, such as 4 for the M249, so those values come back unchanged.
        int weightBullet = jsonObject["weightBullet"].AsInt;
        int priceUpgradeLevel1 = jsonObject["priceUpgradeFirstTime"].AsInt;
        int priceUpgradeLevel2 = jsonObject["priceUpgradeSecondTime"].AsInt;
        int priceUpgradeLevel3 = jsonObject["priceUpgradeThirdTime"].AsInt;
        int rangeShooting = jsonObject["rangeShooting"].AsInt;
        int dateUnlockCoin = jsonObject["dateUnlockCoin"].AsInt;
        int dateUnlockCash = jsonObject["dateUnlockCash"].AsInt;
        float damageIncreasePerLevel = jsonObject["damageIncreasePerLevel"].AsFloat;
        float speedShootingIncreasePerlevel = jsonObject["speedShootingIncreasePerlevel"].AsFloat;
        float weightIncreasePerleve = jsonObject["weightIncreasePerleve"].AsFloat;
        bool isOnlyBuyCash = jsonObject["isOnlyBuyCash"].AsBool;

        int priceGUpgradeLevel1 = jsonObject["priceGUpgradeFirstTime"].AsInt;
        int priceGUpgradeLevel2 = jsonObject["priceGUpgradeSecondTime"].AsInt;
        int priceGUpgradeLevel3 = jsonObject["priceGUpgradeThirdTime"].AsInt;

        ModelConfigGun model = new ModelConfigGun(id, type, name, costCoin, costCash, pricePackBullet, numberBulletPerPackage,
            damage, speedShooting, weightBullet, damageIncreasePerLevel, speedShootingIncreasePerlevel, weightIncreasePerleve,
            priceUpgradeLevel1, priceUpgradeLevel2, priceUpgradeLevel3, rangeShooting, dateUnlockCoin, dateUnlockCash,
            isOnlyBuyCash, priceGUpgradeLevel1, priceGUpgradeLevel2, priceGUpgradeLevel3);

        return model;
    }


}
