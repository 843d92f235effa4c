/*
 * One tile in the gun list. It loads its gun's config by id and shows either an upgrade-level bar
 * (owned) or a price, currency icon and lock (not owned). Clicking hands the tile to
 * ControlGunShop.changeGun. setActiveGun and setDeActiveGun set the background to white or gray,
 * and the active one also swaps the hero body's gun and writes the name label.
 */
using UnityEngine;

public class ItemGun : MonoBehaviour
{
    /// <summary>
    /// 1-based gun id; it must equal this tile's index in ControlGunShop.listItem plus one.
    /// </summary>
    public int id;
    public ControlGunShop controlGunShop;
    public tk2dSprite bgItemGun;
    public int price;
    public ModelConfigGun model;
    public Rect rectUpgrade1 = new Rect(0, 0, 0.33f, 1);
    public Rect rectUpgrade2 = new Rect(0, 0, 0.66f, 1);
    public Rect rectUpgrade3 = new Rect(0, 0, 1f, 1);
    private Rect tmpRect = new Rect(0, 0, 1, 1);
    public tk2dClippedSprite upgradeGunLevelDisplay;


    public int levelGun;
    public tk2dSprite imageGun;
    public int costUpgrade = 0;
    public tk2dTextMesh priceBuy;
    public tk2dSprite iconBuy;
    public tk2dSprite gunLock;
    public GameObject chamthan;

    void Start()
    {
        model = ControlConfigGun.getDataGun(id);
        checkUpgradeBar();
    }

    /// <summary>
    /// Shows chamthan when this gun sits in either equipped slot.
    /// </summary>
    public void checkIconSelect()
    {
        if(id == ConfigGame.getCurrentGunIdOptionFirst() || id == ConfigGame.getCurrentGunIdOptionSecond())
        {
            chamthan.SetActive(true);
        }
        else
        {
            chamthan.SetActive(false);
        }
    }

    public int getImageGunId()
    {
        return imageGun.spriteId;
    }

    void Update()
    {

    }

    /// <summary>
    /// Reloads the model on every call, so the price and currency shown always come from a fresh
    /// config lookup.
    /// </summary>
    public void checkUpgradeBar()
    {
        model = ControlConfigGun.getDataGun(id);
        if (SaveLoadStateGame.Instance().dataStateGame.isGunIsBought(id))
        {
            int level = SaveLoadStateGame.Instance().dataStateGame.getLevelGun(id);
            levelGun = level;
            upgradeGunLevelDisplay.ClipRect = new Rect(0, 0, level / (float)ConfigGame.maxLvGun, 1);
            upgradeGunLevelDisplay.gameObject.SetActive(true);
            priceBuy.gameObject.SetActive(false);
            iconBuy.gameObject.SetActive(false);
            gunLock.gameObject.SetActive(false);
        }
        else
        {
            priceBuy.gameObject.SetActive(true);
            iconBuy.gameObject.SetActive(true);
            upgradeGunLevelDisplay.gameObject.SetActive(false);
            if (model.IsOnlyBuyGem)
            {
                priceBuy.text = "" + model.getCostGem();
                iconBuy.SetSprite("diamond");
            }
            else
            {
                priceBuy.text = "" + model.getCostCoin();
                iconBuy.SetSprite("coin");
            }
            gunLock.gameObject.SetActive(true);
        }
    }

    public void click()
    {
        SoundManager.Instance.soundBtnClick();
        controlGunShop.changeGun(this, false, true);
    }

    /// <summary>
    /// checkUpgradeBar runs before the label is written because it refreshes levelGun. For a gun
    /// not owned, levelGun keeps whatever value it had before.
    /// </summary>
    public void setActiveGun()
    {
        model = ControlConfigGun.getDataGun(id);
        bgItemGun.color = Color.white;
        controlGunShop.currentHeroBody.changeSung(id);
        checkUpgradeBar();
        controlGunShop.nameGun.text = model.getName() + " LV." + levelGun;
    }

    public void setDeActiveGun()
    {
        bgItemGun.color = Color.gray;
        checkUpgradeBar();
    }
}
