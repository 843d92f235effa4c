/*
 * Popup that sells an early unlock for a gun still locked by day. setup shows the gun's sprite,
 * name and animated stat bars, and prices the unlock at a tenth of the gun's gem cost. upgrade
 * charges the gems, sets the gun's unlockEarly flag and has ControlGunShop redraw the gun as
 * buyable.
 */
using UnityEngine;
using System.Collections;

public class UnlockEarlyPopup: MonoBehaviour
{
    public tk2dSprite imageSung;
    public tk2dTextMesh cost;
    public tk2dTextMesh nameSung;
    public tk2dClippedSprite damageOld;
    public tk2dClippedSprite fRateOld;
    public tk2dClippedSprite weightOld;
    public ItemGun itemGun;
    public int levelGun = 0;
    public int price = 0;
    private Rect rect = new Rect(0, 0, 1, 1);
    public tk2dSprite iconCost;
    private Vector3 tmpPosO = Vector3.zero;
    private Vector3 tmpPosN = Vector3.zero;
    public ControlGunShop controlGunShop;
    public void setup(ItemGun item)
    {
        itemGun = item;
        imageSung.SetSprite(item.imageGun.spriteId);
        ModelConfigGun model = ControlConfigGun.getDataGun(item.id);
        nameSung.text = model.getName();
        levelGun = SaveLoadStateGame.Instance().dataStateGame.getLevelGun(item.id);
        price = 0;
        DataCurrentGunUtils dataCurrentGun = ConfigGame.getCurrentGunWithId(item.id);
        iconCost.SetSprite("diamond");
        // Integer division: a gem cost of 250 gives 25, and any cost under 10 gives 0. The price
        // is always in gems, even for coin guns.
        price = model.getCostGem()/ 10;
        StartCoroutine(changeDataBar(damageOld, dataCurrentGun.damage / Constants.MAX_DAMAGE_GUN));

        StartCoroutine(changeDataBar(weightOld, dataCurrentGun.weight / Constants.MAX_WEIGHT_GUN));

        StartCoroutine(changeDataBar(fRateOld, dataCurrentGun.speed / Constants.MAX_FRATE_GUN));
        cost.text = "" + price;
    }

    private IEnumerator changeDataBar(tk2dClippedSprite sprite, float dest)
    {
        Rect r = new Rect(0, 0, 0, 1);
        float t = 0;
        while (t <= 1)
        {
            t += Time.deltaTime;
            r.width = t * dest;
            sprite.ClipRect = r;
            yield return null;
        }
    }


    public void close()
    {
        gameObject.SetActive(false);
    }

    public void upgrade()
    {
        SoundManager.Instance.soundBtnClick();
        if (ConfigGame.getGem() >= price)
        {
            ConfigGame.subGem(price);
            // With this flag set, updateMainViewGun shows the buy button whatever the day; the gun
            // itself still has to be bought.
            SaveLoadStateGame.Instance().dataStateGame.unlockEarly[itemGun.id - 1] = true;
            close();
            controlGunShop.changeGun(itemGun,true,false);
            ConfigGame.Save();
        }
        else
        {
            controlGunShop.changeToCashShopPopup.show(true);
            gameObject.SetActive(false);
        }
    }
}
