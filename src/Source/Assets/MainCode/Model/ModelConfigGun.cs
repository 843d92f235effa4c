/// <summary>
/// Holds one gun's config exactly as passed to its constructor, field for field: prices, bullet
/// pack, base figures and their per-level growth, upgrade prices, range, the two dateUnlock values
/// and a gem-only flag. DataCurrentGunUtils builds a gun's current figures as base plus growth
/// times level, so damage 10 with growth 2 at level 3 gives 16. Some getters rename fields:
/// getCostGem returns costCash and IsOnlyBuyGem returns isOnlyBuyCash. getType casts the int type
/// to GUNTYPE, where 1 is NORMAL_GUN and 2 is SPECIAL_GUN.
/// </summary>
public class ModelConfigGun
{
    public enum GUNTYPE { NORMAL_GUN = 1, SPECIAL_GUN = 2 }

    public int id, type, costCoin, costCash, pricePackBullet, numberBulletPerPackage, weightBullet;
    public string name;
    public float damage, speedShooting, damageIncreasePerLevel, speedShootingIncreasePerlevel, weightIncreasePerleve;
    public int priceUpgradeLevel1, priceUpgradeLevel2, priceUpgradeLevel3, rangeShooting, dateUnlockCoin, dateUnlockCash;
    public bool isOnlyBuyCash;
    public int priceGUpgradeLevel1, priceGUpgradeLevel2, priceGUpgradeLevel3;

    public ModelConfigGun(int id, int type, string name, int costCoin, int costCash, int pricePackBullet, int numberBulletPerPackage,
        float damage, float speedShooting, int weightBullet, float damageIncreasePerLevel, float speedShootingIncreasePerlevel,
        float weightIncreasePerleve, int priceUpgradeLevel1, int priceUpgradeLevel2, int priceUpgradeLevel3, int rangeShooting,
        int dateUnlockCoin, int dateUnlockCash, bool isOnlyBuyCash, int priceGUpgradeLevel1, int priceGUpgradeLevel2, int priceGUpgradeLevel3)
    {
        this.id = id;
        this.type = type;
        this.name = name;
        this.costCoin = costCoin;
        this.costCash = costCash;
        this.pricePackBullet = pricePackBullet;
        this.numberBulletPerPackage = numberBulletPerPackage;
        this.damage = damage;
        this.speedShooting = speedShooting;
        this.weightBullet = weightBullet;
        this.damageIncreasePerLevel = damageIncreasePerLevel;
        this.speedShootingIncreasePerlevel = speedShootingIncreasePerlevel;
        this.weightIncreasePerleve = weightIncreasePerleve;
        this.priceUpgradeLevel1 = priceUpgradeLevel1;
        this.priceUpgradeLevel2 = priceUpgradeLevel2;
        this.priceUpgradeLevel3 = priceUpgradeLevel3;
        this.rangeShooting = rangeShooting;
        this.dateUnlockCoin = dateUnlockCoin;
        this.dateUnlockCash = dateUnlockCash;
        this.isOnlyBuyCash = isOnlyBuyCash;
        this.priceGUpgradeLevel1 = priceGUpgradeLevel1;
        this.priceGUpgradeLevel2 = priceGUpgradeLevel2;
        this.priceGUpgradeLevel3 = priceGUpgradeLevel3;
    }

    public int getId() { return id; }
    public GUNTYPE getType() { return (GUNTYPE)type; }
    public string getName() { return name; }
    public int getCostCoin() { return costCoin; }
    public int getCostGem() { return costCash; }
    public int getPricePackBullet() { return pricePackBullet; }
    public int getNumberBulletPerPackage() { return numberBulletPerPackage; }
    public int getPriceUpgradeFirstTime() { return priceUpgradeLevel1; }
    public int getPriceUpgradeSecondTime() { return priceUpgradeLevel2; }
    public int getDateUnlockCoin() { return dateUnlockCoin; }
    public int getDateUnlockCash() { return dateUnlockCash; }
    public float getDamageIncreasePerLevel() { return damageIncreasePerLevel; }
    public float SpeedShootingIncreasePerlevel { get { return speedShootingIncreasePerlevel; } }
    public float WeightIncreasePerleve { get { return weightIncreasePerleve; } }
    public bool IsOnlyBuyGem { get { return isOnlyBuyCash; } }
}
