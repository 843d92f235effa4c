/// <summary>
/// Holds one hero's settings as passed to the constructor: unlock date and prices, hit points,
/// melee damage, movement speed, an ability string and whether gems are the only way to buy it. The
/// public fields can be read directly or through the getters, which return them unchanged and make
/// no checks.
/// </summary>
public class ModelConfigHeroes
{
    public int id, dateUnLock, priceUnLockCoin, priceUnLockCash, hp, meleeAttackDamage;
    public string name, description, ability;
    public float speed;
    public bool onlyBuyByGem;

    public ModelConfigHeroes(int id, string name, string description, int dateUnLock, int priceUnLockCoin, int priceUnLockCash,
        int hp, int meleeAttackDamage, float speed, string ability, bool onlyBuyByGem)
    {
        this.id = id;
        this.name = name;
        this.description = description;
        this.dateUnLock = dateUnLock;
        this.priceUnLockCoin = priceUnLockCoin;
        this.priceUnLockCash = priceUnLockCash;
        this.hp = hp;
        this.meleeAttackDamage = meleeAttackDamage;
        this.speed = speed;
        this.ability = ability;
        this.onlyBuyByGem = onlyBuyByGem;
    }

    public int getId() { return id; }
    public string getName() { return name; }
    public string getDescription() { return description; }
    public int getDateUnLock() { return dateUnLock; }
    public int getPriceUnLockCoin() { return priceUnLockCoin; }
    /// <summary>
    /// Returns the value stored in the priceUnLockCash field, so the gem price and the cash price
    /// are one and the same number.
    /// </summary>
    public int getPriceUnLockGem() { return priceUnLockCash; }
    public int getHp() { return hp; }
    public int getMeleeAttackDamage() { return meleeAttackDamage; }
    public float getSpeed() { return speed; }
    public string getAbility() { return ability; }
    public bool isOnlyBuyByGem() { return onlyBuyByGem; }
}
