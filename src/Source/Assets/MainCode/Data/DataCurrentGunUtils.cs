/// <summary>
/// DataCurrentGunUtils.cs
/// A gun as the player has it: its config, its figures after the upgrades bought, and its bullets.
/// </summary>
public class DataCurrentGunUtils
{
    public int id;
    public ModelConfigGun model;
    public float damage, speed, weight;
    public int bulletNo;

    public DataCurrentGunUtils(int id)
    {
        this.id = id;
        model = ControlConfigGun.getDataGun(id);
        int level = SaveLoadStateGame.Instance().dataStateGame.getLevelGun(id);
        damage = model.damage + model.damageIncreasePerLevel * level;
        speed = model.speedShooting + model.speedShootingIncreasePerlevel * level;
        weight = model.weightBullet + model.weightIncreasePerleve * level;
        bulletNo = SaveLoadStateGame.Instance().dataStateGame.getNumberBulletAvaiavleOfGun(id);
    }

    public void SaveBulletNo()
    {
        SaveLoadStateGame.Instance().dataStateGame.bulletContain[id - 1] = bulletNo;
        ConfigGame.Save();
    }
}
