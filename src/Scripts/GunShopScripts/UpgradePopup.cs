/*
 * Popup that shows the price of a gun's next upgrade level, with its current and next-level stats
 * as paired bars. It takes payment in gems or coins depending on the gun. On success it raises the
 * saved level, refreshes the tile's level bar and calls changeGun with afterBuy true so the shop
 * redraws the gun. On a shortfall it opens the cash shop popup in the matching currency.
 */
using UnityEngine;

public class UpgradePopup : MonoBehaviour
{
    public tk2dSprite imageSung;
    public tk2dTextMesh cost;
    public tk2dTextMesh nameSung;
    public tk2dClippedSprite damageOld;
    public tk2dClippedSprite damageNew;
    public tk2dClippedSprite fRateOld;
    public tk2dClippedSprite fRateNew;
    public tk2dClippedSprite weightOld;
    public tk2dClippedSprite weightNew;
    public ItemGun itemGun;
    public int levelGun = 0;
    public int price = 0;
    private Rect rect = new Rect(0, 0, 1, 1);
    public tk2dSprite iconCost;
    public Transform upgradeBtn;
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
        if (item.model.IsOnlyBuyGem)
        {
            iconCost.SetSprite("diamond");
        }
        else
        {
            iconCost.SetSprite("coin");
        }
        // Price depends on the current level. Level 0 uses the first upgrade price, level 1 the
        // second, and any higher level the first price times (level + 1). Example: a first price
        // of 100 at level 3 costs 400.
        if (levelGun == 0)
        {
            if (item.model.IsOnlyBuyGem)
            {
                price = model.priceGUpgradeLevel1;
            }
            else
            {
                price = model.getPriceUpgradeFirstTime();
            }
        }
        else if (levelGun == 1)
        {
            if (item.model.IsOnlyBuyGem)
            {
                price = model.priceGUpgradeLevel2;
            }
            else
            {
                price = model.getPriceUpgradeSecondTime();
            }
        }
        else
        {
            if (item.model.IsOnlyBuyGem)
            {
                price = model.priceGUpgradeLevel1 * (levelGun + 1);
            }
            else
            {
                price = model.getPriceUpgradeFirstTime() * (levelGun + 1);
            }
        }
        cost.text = "" + price;

        // Each new bar adds the per-level increase to the current value, then scales it by the
        // same maximum as the old bar.
        presentIndexBar(damageOld, damageNew, dataCurrentGun.damage / Constants.MAX_DAMAGE_GUN, 
            (dataCurrentGun.damage+ item.model.getDamageIncreasePerLevel()) / Constants.MAX_DAMAGE_GUN);

        presentIndexBar(fRateOld, fRateNew, dataCurrentGun.speed / Constants.MAX_FRATE_GUN, 
            (dataCurrentGun.speed + item.model.SpeedShootingIncreasePerlevel) / Constants.MAX_FRATE_GUN);

        presentIndexBar(weightOld, weightNew, dataCurrentGun.weight / Constants.MAX_WEIGHT_GUN, 
           (dataCurrentGun.weight + item.model.WeightIncreasePerleve) / Constants.MAX_WEIGHT_GUN);
    }

    /// <summary>
    /// Overlays the current and next-level bars. The smaller value always gets z -1 and the larger
    /// -0.1, so the two bars sit at different depths; equal values take the else branch. Reusing
    /// the rect field for both bars works because Rect is a struct, so each ClipRect assignment
    /// takes a copy of its width at that moment.
    /// </summary>
    private void presentIndexBar(tk2dClippedSprite oldS, tk2dClippedSprite newS, float valueOldS, float valueNewS)
    {
        tmpPosO = oldS.transform.localPosition;
        tmpPosN = newS.transform.localPosition;
        if (valueNewS > valueOldS)
        {
            tmpPosO.z = -1;
            tmpPosN.z = -0.1f;
        }
        else
        {
            tmpPosN.z = -1;
            tmpPosO.z = -0.1f;
        }

        oldS.transform.localPosition = tmpPosO;
        newS.transform.localPosition = tmpPosN;
        rect.width = valueOldS;
        oldS.ClipRect = rect;
        rect.width = valueNewS;
        newS.ClipRect = rect;
    }


    public void close()
    {
        SoundManager.Instance.soundBtnClick();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A successful upgrade calls close, which plays the click sound; a failed one plays it
    /// directly, so the sound plays once either way.
    /// </summary>
    public void upgrade()
    {
        if (itemGun.model.IsOnlyBuyGem)
        {
            if (ConfigGame.getGem() >= price)
            {
                ConfigGame.subGem(price);
                SaveLoadStateGame.Instance().dataStateGame.upgradeGun(itemGun.id);
                close();
                itemGun.checkUpgradeBar();
                // itemGun is the tile this popup was set up for. When that is the selected gun,
                // afterBuy true passes changeGun's gate and reLoadPresentIndex true replays the
                // stat bars at the new level.
                controlGunShop.changeGun(itemGun, true,true);
                ConfigGame.Save();
            }
            else
            {
                SoundManager.Instance.soundBtnClick();
                controlGunShop.changeToCashShopPopup.show(true);
            }
        }
        else
        {
            if (ConfigGame.getCoin() >= price)
            {
                ConfigGame.subCoin(price);
                SaveLoadStateGame.Instance().dataStateGame.upgradeGun(itemGun.id);
                close();
                itemGun.checkUpgradeBar();
                ConfigGame.Save();
                controlGunShop.changeGun(itemGun, true, true);
            }
            else
            {
                SoundManager.Instance.soundBtnClick();
                controlGunShop.changeToCashShopPopup.show(false);
            }
        }
        
    }

    /// <summary>
    /// Only the upgrade button's depth changes, to z -35; its x and y stay the same.
    /// </summary>
    public void clickTutor5()
    {
        Vector3 tmp = upgradeBtn.position;
        tmp.z = -35;
        upgradeBtn.position = tmp;
    }
}
