/*
 * Backs one gun slot on the in-game weapon bar: its icon, its ammo label and the ammo spending
 * behind them. setupUpInfoGun binds the slot to a gun id and copies that gun's bulletNo into
 * soLuongDanHienCo. tangDanGun and suDungDan then change both counts together and redraw the
 * label. When ammo runs out, suDungDan refills one package from a bullet item or, failing that,
 * from coins. clickBtnGun equips the slot's gun and highlights it through ControlItemInGame.
 */
using UnityEngine;

public class InfoItemGunInGame : MonoBehaviour
{
    public int idBtnItem;
    public int idGun;
    public tk2dSprite iconGun;
    public tk2dSprite bgIcon;
    public tk2dTextMesh txtSLDan;
    public GameObject iconBullet;
    /// <summary>
    /// This is the displayed ammo, set equal to dataGun.bulletNo after each change here; it stays 0
    /// for gun id 1.
    /// </summary>
    public int soLuongDanHienCo;
    public DataCurrentGunUtils dataGun;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void tangDanGun(int indexDanTang)
    {
        // The limit is checked before adding, so 95 plus 20 leaves 115.
        if (soLuongDanHienCo < 100)
        {
            soLuongDanHienCo += indexDanTang;

            dataGun.bulletNo += indexDanTang;

            txtSLDan.text = soLuongDanHienCo + "";
        }
    }

    /// <summary>
    /// Returns whether the shot may go ahead: true while ammo was left or a refill succeeded, false
    /// only when the slot was already empty and nothing could pay for a refill.
    /// </summary>
    public bool suDungDan()
    {
        // Gun id 1 never spends ammo.
        if (idGun == 1)
            return true;
        if (soLuongDanHienCo > 0)
        {
            soLuongDanHienCo--;

            dataGun.bulletNo--;

            txtSLDan.text = soLuongDanHienCo + "";
            // The last bullet triggers an immediate refill, so the next shot does not find the gun
            // empty; this shot still fires even if the refill fails.
            if (soLuongDanHienCo <= 0)
            {
                if (ConfigGame.getItemBullet() > 0)//so dan > 0
                {
                    ConfigGame.addItemBullet(-1);
                    // Only the item button with id 1 shows the bullet item count, so only its
                    // label is redrawn.
                    foreach (InfoItemInGame infoItemInGame in ControlItemInGame.Instance.listInfoItem)//item bullet
                    {
                        if (infoItemInGame.id == 1)
                        {
                            infoItemInGame.txtSoLuong.text = ""+ConfigGame.getItemBullet();
                            break;
                        }
                    }

                    // A refill adds one package from the gun model, so a package of 30 turns 0
                    // into 30, and the display is then copied from bulletNo.
                    dataGun.bulletNo += dataGun.model.getNumberBulletPerPackage();

                    soLuongDanHienCo = dataGun.bulletNo;

                    txtSLDan.text = soLuongDanHienCo + "";
                    return true;
                }//so dan <= 0
                else if (ConfigGame.getCoin() >= 2000)
                {
                    // The coin total from before the charge is stored on MainGamePlay before
                    // refresCoin is called.
                    MainGamePlay.Instance.coinOldTrcRefres = ConfigGame.getCoin();
                    ConfigGame.subCoin(2000);

                    dataGun.bulletNo += dataGun.model.getNumberBulletPerPackage();
                    
                    soLuongDanHienCo = dataGun.bulletNo;

                    txtSLDan.text = soLuongDanHienCo + "";
                    MainGamePlay.Instance.refresCoin();
                    return true;
                }
                else
                {
                    // Without items or coins this shot is still allowed; createThieuTien is called
                    // and the gun stays at 0.
                    MainGamePlay.Instance.createThieuTien();
                    return true;
                }
                
            }
            return true;
        }
        else
        {
            // Starting from an empty gun, the same refill order applies, but the coin price is
            // 10000 instead of 2000.
            if (ConfigGame.getItemBullet() > 0)//so dan <= 0 && bạn có item đạn > 0
            {
                ConfigGame.addItemBullet(-1);
                foreach (InfoItemInGame infoItemInGame in ControlItemInGame.Instance.listInfoItem)//item bullet
                {
                    if (infoItemInGame.id == 1)
                    {
                        infoItemInGame.txtSoLuong.text = "" + ConfigGame.getItemBullet();
                        break;
                    }
                }

                dataGun.bulletNo += dataGun.model.getNumberBulletPerPackage();

                soLuongDanHienCo = dataGun.bulletNo;

                txtSLDan.text = soLuongDanHienCo + "";
                return true;
            }//so dan<=0
            else if (ConfigGame.getCoin() >= 10000)
            {
                MainGamePlay.Instance.coinOldTrcRefres = ConfigGame.getCoin();
                ConfigGame.subCoin(10000);

                dataGun.bulletNo += dataGun.model.getNumberBulletPerPackage();

                soLuongDanHienCo = dataGun.bulletNo;

                txtSLDan.text = soLuongDanHienCo + "";
                MainGamePlay.Instance.refresCoin();
                return true;
            }
            else
            {
                // With no bullet left and nothing able to pay for a refill, the shot is refused.
                MainGamePlay.Instance.createThieuTien();
                return false;
            }
        }
    }

    public void setupUpInfoGun(int idGun)
    {
        this.idGun = idGun;
        // Id 0 marks an empty slot: the icons are hidden and dataGun is left unset.
        if (idGun == 0)
        {
            iconGun.gameObject.SetActive(false);
            iconBullet.SetActive(false);
        }
        else
        {
            dataGun = ConfigGame.getCurrentGunWithId(idGun);

            iconGun.gameObject.SetActive(true);
            iconBullet.SetActive(true);
            // Gun id 1 shows "***" instead of a count, matching its unlimited use in suDungDan.
            if (idGun == 1)
            {
                soLuongDanHienCo = 0;
                txtSLDan.text = "***";
            }
            else
            {
                soLuongDanHienCo = dataGun.bulletNo;
                txtSLDan.text = soLuongDanHienCo + "";
            }
            switch (idGun)
            {
                case 1:
                    this.iconGun.SetSprite("Basic_gun");
                    break;
                case 2:
                    this.iconGun.SetSprite("Shotgun");
                    break;
                case 3:
                    this.iconGun.SetSprite("P90");
                    break;
                case 4:
                    this.iconGun.SetSprite("PPsh_41");
                    break;
                case 5:
                    this.iconGun.SetSprite("AK-47");
                    break;
                case 6:
                    this.iconGun.SetSprite("M4A1");
                    break;
                case 7:
                    this.iconGun.SetSprite("Desert_Scout");
                    break;
                case 8:
                    this.iconGun.SetSprite("Sniper_rifle");
                    break;
                case 9:
                    this.iconGun.SetSprite("Lasergun");
                    break;
                case 10:
                    this.iconGun.SetSprite("M249");
                    break;
                case 11:
                    this.iconGun.SetSprite("Grenade_launcher");
                    break;
                case 12:
                    this.iconGun.SetSprite("Flamethrower");
                    break;
                case 13:
                    this.iconGun.SetSprite("Rocket");
                    break;
                // Unknown ids fall back to the basic gun icon.
                default:
                    this.iconGun.SetSprite("Basic_gun");
                    break;
            }
        }
    }

    void clickBtnGun()
    {
        // Switching is blocked while in a vehicle, while isLeoDayMayBay or isCamGay is set, and
        // for an empty slot.
        if (MainGamePlay.Instance.playerOldVehicle == null && !MainGamePlay.Instance.controlPlayer.isLeoDayMayBay && !MainGamePlay.Instance.controlPlayer.isCamGay && idGun != 0 )
        {
            MainGamePlay.Instance.createGunPlayer(idBtnItem);
            ControlItemInGame.Instance.saveDataGun();
            ControlItemInGame.Instance.setActiveGunBG(idBtnItem);
        }
    }

    /// <summary>
    /// Copies dataGun.bulletNo into the displayed count and label.
    /// </summary>
    public void refrestBulletGun()
    {
        this.soLuongDanHienCo = dataGun.bulletNo;
        txtSLDan.text = soLuongDanHienCo + "";
    }

    /// <summary>
    /// The selected slot gets sprite play_03 and all others get play_05; setActiveGunBG2 makes the
    /// same choice by the currently selected gun id instead of the button index.
    /// </summary>
    public void setActiveGunBG(int _currIdBtnItem)
    {
        if (idBtnItem == _currIdBtnItem)
        {
            bgIcon.SetSprite("play_03");
        }
        else
        {
            bgIcon.SetSprite("play_05");
        }
    }

    public void setActiveGunBG2()
    {
        if (idGun == ConfigGame.getCurrentGunIdSelect().id)
        {
            bgIcon.SetSprite("play_03");
        }
        else
        {
            bgIcon.SetSprite("play_05");
        }
    }
}
