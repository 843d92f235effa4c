/*
 * Runs the gun shop screen. It tracks which gun tile is selected (selectId, 1-based, so
 * listItem[selectId - 1] is its tile), shows a hero body holding that gun, and switches the stat
 * bars and the buy, upgrade, full and bullet controls between three states: owned, buyable, and
 * locked until a day. Purchases, bullet packs, early unlocks, upgrades and video rewards all end
 * by calling changeGun with afterBuy true. That call re-runs updateMainViewGun, checkGunBox and
 * checkViewTxtVideo so the screen matches the saved state. Equipped guns live in two slots kept in
 * ConfigGame, where a second slot of 0 means empty. Buying fills the empty second slot or replaces
 * the slot of the gun in use, and picking an owned gun swaps it into the slot in use.
 */
using System.Collections;
using UnityEngine;

public class ControlGunShop : MonoBehaviour
{

    public int levelGun = 0;
    public ItemGun activeItemGun;
    public Transform posContainerGunItem;
    public int maxPos;
    public int minPos;
    public tk2dTextMesh nameGun;
    public tk2dClippedSprite damageS;
    public tk2dClippedSprite fRateS;
    public tk2dClippedSprite weightS;
    public Vector3 tmpPos;
    public ItemGun[] listItem;
    public GameObject[] heroBodyList;
    public HelpSpine currentHeroBody;
    public  Transform heroBodyPos;
    /// <summary>
    /// Id of the gun whose details are shown. It may be a gun not yet bought; such a gun is only
    /// previewed, and ConfigGame's current gun stays as it was.
    /// </summary>
    public int selectId;
    public Rect rectUpgrade1 = new Rect(0, 0, 0.33f, 1);
    public Rect rectUpgrade2 = new Rect(0, 0, 0.66f, 1);
    public Rect rectUpgrade3 = new Rect(0, 0, 1f, 1);
    public GameObject updateBtn;
    public GameObject buybtn;
    public GameObject fullBtn;
    public tk2dTextMesh currentBulletNo;
    public tk2dTextMesh costBulletPackNo;
    public tk2dTextMesh numberBulletInPackNo;
    public tk2dSprite typeIconBuyGun;
    public tk2dSprite typeIconUpgrade;
    public UpgradePopup upgradePopup;
    public tk2dSprite gunBox1;
    public  tk2dSprite gunBox2;
    public int gunBoxSelect;
    /// <summary>
    /// Set by Start. Unity calls OnEnable once before the first Start, so this flag makes OnEnable
    /// refresh the screen only on later re-enables.
    /// </summary>
    public bool hasOnStart = false;
    public GameObject fullBulletObject;
    public GameObject unlimitBulletBtn;
    public GameObject unlockEarlyBtn;
    public tk2dTextMesh dayUnlockNormal;
    public NotEnoughMoneyPopup changeToCashShopPopup;
    public GameObject firstEnterMapScreenOpacity;
    public GameObject fullBuyBtn;
    public Transform parentTutor;
    public tk2dTextMesh txtGoldBuy;
    public tk2dSprite iconBuy;
    public UnlockEarlyPopup unlockEarlyPopup;
    public ListGunPopup listGunPopup;
    /// <summary>
    /// -1 means no list tab has been chosen yet, so the first changePopup call always goes through.
    /// </summary>
    public int indexPopup = -1;

    public GameObject btnViewVideo;
    public tk2dTextMesh txtCountVideo;
    public InfoBuyGunVideo infoBuyGunVideo;


    /// <summary>
    /// On each re-enable after the first, resets the screen to the saved current gun. It hides the
    /// upgrade popup, replaces the hero body with a fresh instance of the current hero's prefab
    /// (heroBodyList is indexed by hero id - 1) and reselects the gun so the bars animate again.
    /// </summary>
    void OnEnable()
    {
        if (hasOnStart)
        {
            
            upgradePopup.gameObject.SetActive(false);
            selectId = ConfigGame.getCurrentGunIdSelect().id;

            if (currentHeroBody != null && currentHeroBody.gameObject != null)
            {
                Destroy(currentHeroBody.gameObject);
            }
            GameObject currentHeroE = Instantiate(heroBodyList[ConfigGame.getCurrentHeroId() - 1], heroBodyPos.transform.position, Quaternion.identity);
            // The new body is placed at the marker's world position and parented to the marker's
            // parent, not to the marker itself.
            currentHeroE.transform.parent = this.heroBodyPos.transform.parent;
            currentHeroBody = currentHeroE.GetComponent<HelpSpine>();

            // setActiveGun calls changeSung on currentHeroBody, so the body has to exist before
            // this line.
            listItem[selectId - 1].setActiveGun();
            updateMainViewGun(listItem[selectId - 1], true);
            checkGunBox();
        }
    }

    /// <summary>
    /// Draws the two equipped-slot boxes. Box 2 is hidden while the second slot is 0, and each
    /// visible box shows its gun's sprite. The box whose gun equals selectId gets a white frame and
    /// the other a gray one; previewing a gun that is in neither slot grays both.
    /// </summary>
    private void checkGunBox()
    {
        if (ConfigGame.getCurrentGunIdOptionSecond() == 0)
        {
            gunBox2.gameObject.SetActive(false);
        }
        else
        {
            gunBox2.gameObject.SetActive(true);
            gunBox2.SetSprite(listItem[ConfigGame.getCurrentGunIdOptionSecond() - 1].getImageGunId());
        }

        // Slot one is used as an index without a check, so it is expected to hold a gun id of at
        // least 1.
        gunBox1.SetSprite(listItem[ConfigGame.getCurrentGunIdOptionFirst() - 1].getImageGunId());

        if (selectId == ConfigGame.getCurrentGunIdOptionSecond())
        {
            gunBox2.transform.parent.GetComponent<tk2dSprite>().color = Color.white;
            gunBox1.transform.parent.GetComponent<tk2dSprite>().color = Color.gray;
        }
        else if (selectId == ConfigGame.getCurrentGunIdOptionFirst())
        {
            gunBox1.transform.parent.GetComponent<tk2dSprite>().color = Color.white;
            gunBox2.transform.parent.GetComponent<tk2dSprite>().color = Color.gray;
        }
        else
        {
            gunBox1.transform.parent.GetComponent<tk2dSprite>().color = Color.gray;
            gunBox2.transform.parent.GetComponent<tk2dSprite>().color = Color.gray;
        }
    }




    void Awake()
    {


    }

    /// <summary>
    /// First-time setup. Creates the hero body if none is assigned, then walks every tile,
    /// activating the one at index selectId - 1 and graying the rest, and finally hides both
    /// popups.
    /// </summary>
    void Start()
    {
        hasOnStart = true;
        if (currentHeroBody == null)
        {
            // selectId is only loaded from ConfigGame here, when the body is missing; otherwise it
            // keeps its inspector value.
            selectId = ConfigGame.getCurrentGunIdSelect().id;
            GameObject currentHeroE = Instantiate(heroBodyList[ConfigGame.getCurrentHeroId() - 1], heroBodyPos.transform.position, Quaternion.identity);
            currentHeroE.transform.parent = this.heroBodyPos.transform.parent;
            currentHeroBody = currentHeroE.GetComponent<HelpSpine>();

            currentHeroBody.changeSung(ConfigGame.getCurrentGunIdSelect().id);
        }

        for (int i = 0; i < listItem.GetLength(0); i++)
        {
            // Tile index i holds the gun with id i + 1, which every listItem[id - 1] lookup in
            // these files relies on.
            if ((selectId - 1) == i)
            {
                listItem[i].setActiveGun();
                activeItemGun = listItem[i];
                updateMainViewGun(listItem[selectId - 1], true);
            }
            else
            {
                listItem[i].setDeActiveGun();
            }
        }
        upgradePopup.gameObject.SetActive(false);
        unlockEarlyPopup.gameObject.SetActive(false);
        checkGunBox();
        checkViewTxtVideo();
    }

    void Update()
    {

    }

    void LateUpdate()
    {

    }

    /// <summary>
    /// Buys the selected gun if it is not owned yet. Gem-only guns are paid in gems and the rest in
    /// coins. When funds fall short, the cash shop popup opens (true for gems, false for coins) and
    /// nothing else changes.
    /// </summary>
    public void buyGun()
    {
        SoundManager.Instance.soundBtnClick();
        if (!SaveLoadStateGame.Instance().dataStateGame.isGunIsBought(selectId))
        {
            bool ableToBuy = false;
            ModelConfigGun dataGun = ControlConfigGun.getDataGun(selectId);
            // The affordability check reads the tile's model, while the deduction reads a fresh
            // ControlConfigGun lookup for the same id.
            if (activeItemGun.model.IsOnlyBuyGem)
            {
                if (ConfigGame.getGem() >= activeItemGun.model.getCostGem())
                {
                    ConfigGame.subGem(dataGun.getCostGem());
                    SaveLoadStateGame.Instance().dataStateGame.buyGun(selectId);
                    ableToBuy = true;
                }
                else
                {
                    changeToCashShopPopup.show(true);
                }
            }
            else
            {
                if (SaveLoadStateGame.Instance().dataStateGame.coinNo >= activeItemGun.model.getCostCoin())
                {
                    ConfigGame.subCoin(dataGun.getCostCoin());
                    SaveLoadStateGame.Instance().dataStateGame.buyGun(selectId);
                    ableToBuy = true;
                }
                else
                {
                    changeToCashShopPopup.show(false);
                }
            }

            if (ableToBuy)
            {
                SA.Analytics.Google.Manager.Client.SendEventHit("Gun", "buy", "gun " + dataGun.getName(), 1, false);
                // A new gun starts with one full bullet pack and upgrade level 0.
                SaveLoadStateGame.Instance().dataStateGame.bulletContain[selectId - 1] = dataGun.getNumberBulletPerPackage();
                SaveLoadStateGame.Instance().dataStateGame.levelGun[selectId - 1] = 0;
                // With the second slot empty (0), the new gun goes there and becomes current.
                // Otherwise it replaces whichever slot holds the gun in use. Example: slots (2, 4)
                // with gun 4 in use and gun 6 bought gives (2, 6) with 6 current.
                if (ConfigGame.getCurrentGunIdOptionSecond() == 0)
                {
                    ConfigGame.setCurrentGunIdOptionTwo(selectId);
                    ConfigGame.setCurrentGunId(selectId);
                }
                else
                {
                    if (ConfigGame.getCurrentGunIdSelect().id == ConfigGame.getCurrentGunIdOptionFirst())
                    {
                        // Only slot one changes here. The changeGun call below makes the new gun
                        // current, because every owned gun passed to it is set as the current gun.
                        ConfigGame.setCurrentGunIdOptionFirst(selectId);
                    }
                    else
                    {
                        ConfigGame.setCurrentGunIdOptionTwo(selectId);
                        ConfigGame.setCurrentGunId(selectId);
                    }
                }
                ConfigGame.Save();
                // afterBuy true with item.id == selectId passes changeGun's gate, so the screen
                // refreshes without restarting the stat-bar animation.
                changeGun(listItem[selectId - 1], true, false);
            }
        }
    }

    /// <summary>
    /// Adds one bullet pack to the selected gun for its coin price. The pack is added to what is
    /// left rather than replacing it: 12 left plus a 30-round pack gives 42.
    /// </summary>
    public void buyBullet()
    {
        SoundManager.Instance.soundBtnClick();
        ModelConfigGun dataGun = ControlConfigGun.getDataGun(selectId);
        bool ableToResetBullet = false;
        if (SaveLoadStateGame.Instance().dataStateGame.coinNo >= activeItemGun.model.getPricePackBullet())
        {
            ConfigGame.subCoin(dataGun.getPricePackBullet());
            SaveLoadStateGame.Instance().dataStateGame.bulletContain[selectId - 1] += dataGun.getNumberBulletPerPackage();
            ableToResetBullet = true;
        }
        else
        {
            changeToCashShopPopup.show(false);
        }
        if (ableToResetBullet)
        {
            // changeGun redraws the bullet count label before the new total is saved.
            changeGun(listItem[selectId - 1], true, false);
            ConfigGame.Save();
        }
    }

    /// <summary>
    /// Opens the upgrade popup for the selected tile. The popup works out the price and calls back
    /// into changeGun once the upgrade is paid for.
    /// </summary>
    public void Upgrade()
    {
        upgradePopup.setup(listItem[selectId - 1]);
        upgradePopup.gameObject.SetActive(true);
        SoundManager.Instance.soundBtnClick();
    }

    /// <summary>
    /// Animates a stat bar by growing its clip width from 0 toward dest, one step per frame, over
    /// about one second of frame time. Example: dest 0.6 at 60 frames per second adds about 0.01 of
    /// width each frame. The loop stops once t passes 1, so the last width drawn is t * dest for
    /// that t.
    /// </summary>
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

    /// <summary>
    /// Central refresh for a gun tile. It runs when switching to a different gun (afterBuy false)
    /// or re-showing the same gun after a purchase or upgrade (afterBuy true). Any other
    /// combination, such as tapping the gun already shown, does nothing. reLoadPresentIndex true
    /// restarts the stat-bar animation.
    /// </summary>
    public void changeGun(ItemGun item, bool afterBuy, bool reLoadPresentIndex)
    {
        if ((item.id != selectId && !afterBuy) || (item.id == selectId && afterBuy))
        {
            if (SaveLoadStateGame.Instance().dataStateGame.isGunIsBought(item.id))
            {
                // For an owned gun, it takes over the slot holding the gun in use, unless that
                // would put the same id in both slots, and in every case it becomes current.
                // Example: slots (2, 4) with 2 in use; tapping owned gun 5 gives (5, 4) with 5
                // current. Tapping gun 4 instead leaves the slots alone and just makes 4 current.
                if (ConfigGame.getCurrentGunIdSelect().id == ConfigGame.getCurrentGunIdOptionFirst()
                    && item.id != ConfigGame.getCurrentGunIdOptionSecond())
                {
                    ConfigGame.setCurrentGunIdOptionFirst(item.id);

                }
                else if (ConfigGame.getCurrentGunIdSelect().id == ConfigGame.getCurrentGunIdOptionSecond()
                     && item.id != ConfigGame.getCurrentGunIdOptionFirst())
                {
                    ConfigGame.setCurrentGunIdOptionTwo(item.id);
                }
                ConfigGame.setCurrentGunId(item.id);
                ConfigGame.Save();
            }
            // selectId has to be updated before updateMainViewGun, which reads
            // unlockEarly[selectId - 1].
            selectId = item.id;
            levelGun = 0;
            // Stopping running coroutines first keeps an earlier bar animation from writing to the
            // same sprites as the new one.
            if (reLoadPresentIndex) StopAllCoroutines();
            // activeItemGun still refers to the previous tile at this point; updateMainViewGun
            // reassigns it.
            activeItemGun.setDeActiveGun();
            item.setActiveGun();
            updateMainViewGun(item, reLoadPresentIndex);
            checkGunBox();
            checkViewTxtVideo();
            // The buy price label shows gems with a diamond icon for gem-only guns and coins with
            // a coin icon otherwise.
            if (item.model.IsOnlyBuyGem)
            {
                txtGoldBuy.text = "" + item.model.getCostGem();
                iconBuy.SetSprite("diamond");
            }
            else
            {
                txtGoldBuy.text = "" + item.model.getCostCoin();
                iconBuy.SetSprite("coin");
            }
        }
    }

    /// <summary>
    /// Makes item the active tile and lays out the detail panel for one of three states: owned,
    /// buyable (unlocked early or unlock day reached), or locked until a day. With
    /// reLoadPresentIndex false the stat bars are left as they are.
    /// </summary>
    public void updateMainViewGun(ItemGun item, bool reLoadPresentIndex)
    {
        activeItemGun = item;
        DataCurrentGunUtils dataCurrentGun = ConfigGame.getCurrentGunWithId(item.id);
        if (reLoadPresentIndex)
        {
            StartCoroutine(changeDataBar(damageS, dataCurrentGun.damage / Constants.MAX_DAMAGE_GUN));
            StartCoroutine(changeDataBar(weightS, dataCurrentGun.weight / Constants.MAX_WEIGHT_GUN));
            StartCoroutine(changeDataBar(fRateS, dataCurrentGun.speed / Constants.MAX_FRATE_GUN));
        }

        if (SaveLoadStateGame.Instance().dataStateGame.isGunIsBought(item.id))
        {
            levelGun = SaveLoadStateGame.Instance().dataStateGame.getLevelGun(item.id);
            // Level bar width is the level over maxLvGun; for example, level 2 of 5 gives 0.4.
            item.upgradeGunLevelDisplay.ClipRect = new Rect(0, 0, levelGun / (float)ConfigGame.maxLvGun, 1);
            buybtn.gameObject.transform.parent.gameObject.SetActive(true);
            // Below max level the upgrade button shows; at or above it, the full marker shows
            // instead.
            if (levelGun < ConfigGame.maxLvGun)
            {

                buybtn.gameObject.SetActive(false);
                updateBtn.gameObject.SetActive(true);
                fullBtn.gameObject.SetActive(false);
            }
            else if (levelGun >= ConfigGame.maxLvGun)
            {
                buybtn.gameObject.SetActive(false);
                updateBtn.gameObject.SetActive(false);
                fullBtn.gameObject.SetActive(true);
            }

            // Gun id 1 has no bullet count: it shows the unlimited-bullet button instead of the
            // ammo panel.
            if (item.id == 1)
            {
                unlimitBulletBtn.gameObject.SetActive(true);
                fullBulletObject.gameObject.SetActive(false);
            }
            else
            {
                unlimitBulletBtn.gameObject.SetActive(false);
                fullBulletObject.gameObject.SetActive(true);
                currentBulletNo.text = "" + SaveLoadStateGame.Instance().dataStateGame.getNumberBulletAvaiavleOfGun(item.id);
                costBulletPackNo.text = "" + dataCurrentGun.model.getPricePackBullet();
                numberBulletInPackNo.text = "" + dataCurrentGun.model.getNumberBulletPerPackage();
            }

            costBulletPackNo.text = "" + dataCurrentGun.model.getPricePackBullet();
            numberBulletInPackNo.text = "" + dataCurrentGun.model.getNumberBulletPerPackage();

            if (dataCurrentGun.model.IsOnlyBuyGem)
            {
                typeIconBuyGun.SetSprite("diamond");
            }
            else
            {
                typeIconBuyGun.SetSprite("coin");
            }

            dayUnlockNormal.gameObject.SetActive(false);
            unlockEarlyBtn.gameObject.SetActive(false);
        }
        else
        {
            // The unlockEarly flag is set by UnlockEarlyPopup and skips the day check entirely.
            if (SaveLoadStateGame.Instance().dataStateGame.unlockEarly[selectId - 1])
            {
                buybtn.gameObject.transform.parent.gameObject.SetActive(true);
                buybtn.gameObject.SetActive(true);
                dayUnlockNormal.gameObject.SetActive(false);
                unlockEarlyBtn.gameObject.SetActive(false);
            }
            else
            {
                // Gem-only guns use the cash unlock day and coin guns use the coin unlock day.
                // Before that day the panel shows "UNLOCK AT DAY n !" and the unlock-early button,
                // and hides the buy group. Example: on day 3 with unlock day 5 the gun stays
                // locked; from day 5 on, the buy button shows.
                if (item.model.IsOnlyBuyGem)
                {
                    if (ConfigGame.getDay() >= item.model.getDateUnlockCash())
                    {
                        buybtn.gameObject.transform.parent.gameObject.SetActive(true);
                        buybtn.gameObject.SetActive(true);
                        dayUnlockNormal.gameObject.SetActive(false);
                        unlockEarlyBtn.gameObject.SetActive(false);
                    }
                    else
                    {
                        dayUnlockNormal.gameObject.SetActive(true);
                        dayUnlockNormal.text = "UNLOCK AT DAY " + item.model.getDateUnlockCash() + " !";
                        unlockEarlyBtn.gameObject.SetActive(true);

                        buybtn.gameObject.transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (ConfigGame.getDay() >= item.model.getDateUnlockCoin())
                    {
                        buybtn.gameObject.transform.parent.gameObject.SetActive(true);
                        buybtn.gameObject.SetActive(true);
                        dayUnlockNormal.gameObject.SetActive(false);
                        unlockEarlyBtn.gameObject.SetActive(false);
                    }
                    else
                    {
                        dayUnlockNormal.gameObject.SetActive(true);
                        dayUnlockNormal.text = "UNLOCK AT DAY " + item.model.getDateUnlockCoin() + " !";
                        unlockEarlyBtn.gameObject.SetActive(true);

                        buybtn.gameObject.transform.parent.gameObject.SetActive(false);
                    }
                }
            }
            // In all three not-owned cases, the upgrade, full, unlimited and ammo controls are
            // hidden.
            unlimitBulletBtn.gameObject.SetActive(false);
            updateBtn.gameObject.SetActive(false);
            fullBtn.gameObject.SetActive(false);
            fullBulletObject.SetActive(false);
        }

        // Every tile refreshes its slot marker, since a purchase or selection may have moved guns
        // between slots.
        for (int i = 0; i < listItem.GetLength(0); i++)
        {
            listItem[i].checkIconSelect();
        }
    }

    /// <summary>
    /// Tapping a slot box switches to that slot's gun. While the second slot is 0, neither box does
    /// anything. setCurrentGunId runs first so that changeGun sees the target as the gun in use and
    /// leaves both slots unchanged.
    /// </summary>
    public void changeBoxActiveToFristBox()
    {
        if (ConfigGame.getCurrentGunIdOptionSecond() > 0)
        {
            ConfigGame.setCurrentGunId(ConfigGame.getCurrentGunIdOptionFirst());

            changeGun(listItem[ConfigGame.getCurrentGunIdOptionFirst() - 1], false, true);
        }
    }

    /// <summary>
    /// Same as the first box, but for slot two.
    /// </summary>
    public void changeBoxActiveToSecondBox()
    {
        if (ConfigGame.getCurrentGunIdOptionSecond() > 0)
        {
            ConfigGame.setCurrentGunId(ConfigGame.getCurrentGunIdOptionSecond());
            changeGun(listItem[ConfigGame.getCurrentGunIdOptionSecond() - 1], false, true);
        }
    }

    /// <summary>
    /// Opens the early-unlock offer for the selected gun, closing the upgrade popup first so only
    /// one popup is open.
    /// </summary>
    public void unlockEarly()
    {
        SoundManager.Instance.soundBtnClick();
        upgradePopup.gameObject.SetActive(false);
        unlockEarlyPopup.gameObject.SetActive(true);
        unlockEarlyPopup.setup(listItem[selectId - 1]);
    }

    /// <summary>
    /// Only the buy button's depth changes, to z -31; its x and y stay the same.
    /// </summary>
    public void clickTutor4()
    {
        Vector3 tmp = fullBuyBtn.transform.position;
        tmp.z = -31;
        fullBuyBtn.transform.position = tmp;
    }

    /// <summary>
    /// Switches the gun list tab. Repeating the current index returns early, and any index other
    /// than Cash or Coin is stored but changes nothing else.
    /// </summary>
    public void changePopup(int indexPopup)
    {
        if (this.indexPopup == indexPopup) return;
        this.indexPopup = indexPopup;
        switch (indexPopup)
        {
            case (int)ListGunPopup.eTypeShow.Cash:
                {
                    listGunPopup.setupGunItem((int)ListGunPopup.eTypeShow.Cash);
                    break;
                }
            case (int)ListGunPopup.eTypeShow.Coin:
                {
                    listGunPopup.setupGunItem((int)ListGunPopup.eTypeShow.Coin);
                    break;
                }
        }
    }

    /// <summary>
    /// Starts a rewarded video toward the selected gun when AdsCtr reports one is ready; otherwise
    /// shows "Video not ready".
    /// </summary>
    public void clickViewVideo()
    {
        if(AdsCtr.Instance.checkVideoReadyBuyGun())
        {
            ControlInventory.instance.viewVideoBuyGun(selectId);
        }
        else
        {
            MessagePopupManager.Instance.showMessageVideo("Video not ready");
        }
    }
    /// <summary>
    /// Takes a gun's video progress record. Once videoXemDuoc reaches SlViewBuy the gun is granted:
    /// 3 of 3 grants it, while 2 of 3 only updates the counter label.
    /// </summary>
    public void viewSussecfull(InfoBuyGunVideo infoBuyGunVideo)
    {
        if(infoBuyGunVideo.videoXemDuoc >= infoBuyGunVideo.SlViewBuy)
        {
            finishViewGun(infoBuyGunVideo.idGun);
        }
        checkViewTxtVideo();
    }

    /// <summary>
    /// Hides the video button for owned guns. Otherwise it finds the progress record for selectId
    /// in ControlInventory's list and shows "watched/required", such as "1/3". If no record exists,
    /// it shows "Error" and clears infoBuyGunVideo.
    /// </summary>
    private void checkViewTxtVideo()
    {
        if (SaveLoadStateGame.Instance().dataStateGame.isGunIsBought(selectId))
        {
            btnViewVideo.SetActive(false);
        }
        else
        {
            btnViewVideo.SetActive(true);

            bool find = false;
            foreach (InfoBuyGunVideo gunTmp in ControlInventory.instance.allInfoBuyGunVideo.BuyGunVideo)
            {
                if(gunTmp.idGun == selectId)
                {
                    infoBuyGunVideo = gunTmp;
                    find = true;
                    break;
                }
            }
            if(!find)
            {
                infoBuyGunVideo = null;
                txtCountVideo.text = "Error";
            }
            else
            {
                txtCountVideo.text = infoBuyGunVideo.videoXemDuoc.ToString()+"/"+ infoBuyGunVideo.SlViewBuy;
            }
        }
    }

    /// <summary>
    /// Grants a gun for free, with the same bullet, level and slot steps as buyGun, and does
    /// nothing if the gun is already owned. Because afterBuy is true, the closing changeGun call
    /// only redraws the screen when idGun is the selected gun.
    /// </summary>
    public void finishViewGun(int idGun)
    {
        if (!SaveLoadStateGame.Instance().dataStateGame.isGunIsBought(idGun))
        {
            SaveLoadStateGame.Instance().dataStateGame.buyGun(idGun);
            ModelConfigGun dataGun = ControlConfigGun.getDataGun(idGun);
            SaveLoadStateGame.Instance().dataStateGame.bulletContain[idGun - 1] = dataGun.getNumberBulletPerPackage();
            SaveLoadStateGame.Instance().dataStateGame.levelGun[idGun - 1] = 0;
            if (ConfigGame.getCurrentGunIdOptionSecond() == 0)
            {
                ConfigGame.setCurrentGunIdOptionTwo(idGun);
                ConfigGame.setCurrentGunId(idGun);
            }
            else
            {
                if (ConfigGame.getCurrentGunIdSelect().id == ConfigGame.getCurrentGunIdOptionFirst())
                {
                    ConfigGame.setCurrentGunIdOptionFirst(idGun);
                }
                else
                {
                    ConfigGame.setCurrentGunIdOptionTwo(idGun);
                    ConfigGame.setCurrentGunId(idGun);
                }
            }
            ConfigGame.Save();
            changeGun(listItem[idGun - 1], true, false);
        }
    }
}
