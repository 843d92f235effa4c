/*
 * Drives the hero shop screen: a scrolling bar of hero icons, a stat panel, a preview of the
 * selected hero, and buy, activate and watch-video controls. Hero ids are 1-based, so hero n sits
 * at index n-1 of iconHeroShops and heroSpineList. Clicking an icon calls changeDataView, which
 * stores the previous id in lastId and runs changeView to rebuild every panel. Buying, activating
 * and finished video unlocks save through ConfigGame, and buying and video unlocks then call
 * changeView again. LateUpdate keeps the icon bar inside its scroll range every frame, including
 * while moveContentHero animates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlHeroShopScript : MonoBehaviour {
    public IconHeroShop[] iconHeroShops;
    /// <summary>
    /// 1-based id of the hero shown in the panel; Start sets it from the current hero.
    /// </summary>
    public int selectId;
    public tk2dTextMesh name;
    public tk2dTextMesh cost;
    public tk2dTextMesh description;
    public tk2dTextMesh ability;
    public tk2dClippedSprite melee;
    public tk2dClippedSprite health;
    public tk2dClippedSprite speed;
    public tk2dTextMesh txtCSHealth;
    public tk2dTextMesh txtCSSpeed;
    public tk2dTextMesh txtCSMelle;

    public HelpSpine helpSpine;
    public GameObject[] heroSpineList;

    public Transform contentIconBarPos;
    public Vector3 contentIconBarTmpPos;

    public GameObject heroBody;
    public Transform heroBodyPos;

    public GameObject buyBtn;
    public GameObject activeBtn;
    public GameObject unactiveBtn;

    public tk2dSprite iconMoney;
    public tk2dTextMesh valueMoney;
    /// <summary>
    /// Id shown before the latest selection; changeDataView stores it before switching.
    /// </summary>
    public int lastId;

    public GameObject heroAndStanding;
    public Transform destOfHeroAndStanding;
    public bool hasStart = false;

    public GameObject fullBuyBtn;

    public NotEnoughMoneyPopup changeToCashShopPopup;

    public tk2dTextMesh unlockAfter;

    public GameObject btnViewVideo;
    public tk2dTextMesh txtCountVideo;
    /// <summary>
    /// Video-unlock record for the shown hero, found by checkViewTxtVideo; null when no record
    /// matches.
    /// </summary>
    public InfoBuyHeroVideo infoBuyHeroVideo;
    // Use this for initialization
    void OnEnable() {
        // On first enable, OnEnable runs before Start, so the flag keeps changeView from running
        // before Start has set selectId. After that, it refreshes the panel each time the screen
        // is shown again.
        if (hasStart) {
            changeView();
        }
    }
    void Start() {
        lastId = 4;
        selectId = ConfigGame.getCurrentHeroId();
        changeView();
        hasStart = true;
        checkViewTxtVideo();
    }

    /// <summary>
    /// Slides the hero and stand to destOfHeroAndStanding over about one second, since t grows by
    /// frame time; Lerp clamps the last overshoot to the target.
    /// </summary>
    IEnumerator moveHeroAndStandingUp() {
        Vector3 beginPos = heroAndStanding.transform.localPosition;
        Vector3 destPos = destOfHeroAndStanding.localPosition;
        float t = 0f;
        while (t <= 1f) {
            t += Time.deltaTime;
            heroAndStanding.transform.localPosition = Vector3.Lerp(beginPos, destPos, t);
            yield return null;
        }
    }

    // Update is called once per frame
    void Update() {
    }

    void LateUpdate() {
        contentIconBarTmpPos = contentIconBarPos.localPosition;
        // Clamps the scroll to x in [-1000, 0]; e.g. a drag to 120 is set back to 0 and -1300 to
        // -1000. It runs after Update and after coroutines resume, so it also bounds the positions
        // moveContentHero sets.
        if (contentIconBarTmpPos.x > 0)
            contentIconBarTmpPos.x = 0;
        else if (contentIconBarTmpPos.x < -1000) {
            contentIconBarTmpPos.x = -1000;
        }
        contentIconBarPos.localPosition = contentIconBarTmpPos;
    }

    public void changeDataView(int id) {
        // Re-selecting the shown hero does nothing, so lastId is not overwritten with the same id.
        if (id != selectId) {
            lastId = selectId;
            selectId = id;
            changeView();
        }
    }
    void changeView() {
        // Stops bar fills and the scroll still running from the previous selection, so they don't
        // fight the new ones.
        StopAllCoroutines();
        for (int i = 0; i < iconHeroShops.GetLength(0); i++) {
            if (i == selectId - 1)//selected hero
            {
                ModelConfigHeroes heroes = ControlConfigHeroes.getData(selectId);
                // Each bar fills as a fraction of a fixed maximum: melee over 75, speed over 3, hp
                // over 300. For example, hp 150 fills half the bar, and a value above the maximum
                // gives a width above 1.
                StartCoroutine(changeDataBar(melee, heroes.getMeleeAttackDamage() / 75f));
                txtCSMelle.text = "" + heroes.getMeleeAttackDamage();

                StartCoroutine(changeDataBar(speed, heroes.getSpeed() / 3f));
                txtCSSpeed.text = "" + heroes.getSpeed();

                StartCoroutine(changeDataBar(health, heroes.getHp() / 300f));
                txtCSHealth.text = "" + heroes.getHp();

                name.text = heroes.getName();
               
                ability.text = heroes.getAbility();

                description.text = heroes.getDescription();

                iconHeroShops[i].updateIcon(true);

                // The old preview is destroyed before a new one is spawned from the prefab at the
                // preview anchor and parented beside the anchor.
                Destroy(heroBody);

                heroBody = Instantiate(heroSpineList[selectId - 1], heroBodyPos.transform.position, Quaternion.identity);
                heroBody.transform.parent = heroBodyPos.transform.parent;

                // There are three states. A bought hero shows the active or activate button. An
                // unbought hero whose unlock day has been reached shows the buy price. Otherwise
                // an unlock-day message replaces the whole buy area.
                if (SaveLoadStateGame.Instance().dataStateGame.isHeroIsBought(selectId)) {
                    unlockAfter.gameObject.SetActive(false);
                    fullBuyBtn.gameObject.SetActive(true);
                    if (selectId == ConfigGame.getCurrentHeroId()) {
                        activeBtn.gameObject.SetActive(true);
                        unactiveBtn.gameObject.SetActive(false);
                    }
                    else {
                        activeBtn.gameObject.SetActive(false);
                        unactiveBtn.gameObject.SetActive(true);
                    }
                    buyBtn.gameObject.SetActive(false);
                }
                else {
                    fullBuyBtn.gameObject.SetActive(true);
                    if (ConfigGame.getDay() >= heroes.getDateUnLock()) {
                        buyBtn.gameObject.SetActive(true);
                        activeBtn.gameObject.SetActive(false);
                        unactiveBtn.gameObject.SetActive(false);

                        // Gem-only heroes show a diamond and the gem price, the rest show the coin
                        // price; buyHeroes charges by the same rule.
                        if (heroes.isOnlyBuyByGem()) {
                            iconMoney.SetSprite("diamond");
                            valueMoney.text = "" + heroes.getPriceUnLockGem();
                        }
                        else {
                            iconMoney.SetSprite("coin");
                            valueMoney.text = "" + heroes.getPriceUnLockCoin();
                        }

                        unlockAfter.gameObject.SetActive(false);
                    }
                    else {
                        unlockAfter.gameObject.SetActive(true);
                        fullBuyBtn.gameObject.SetActive(false);
                        unlockAfter.text = "UNLOCK AT " + heroes.getDateUnLock() + " DAY!";
                    }
                }
                StartCoroutine(moveContentHero(iconHeroShops[i].firstPositionOfIconHero));
            }
            else
                iconHeroShops[i].updateIcon(false);
        }
        checkViewTxtVideo();
    }

    IEnumerator moveContentHero(Vector3 postHero) {
        Vector3 srcPosition = contentIconBarPos.localPosition;
        Vector3 destPosition = srcPosition;
        // Targets a bar offset of 650 minus the icon's recorded x; e.g. an icon at x 800 gives
        // -150, while one at x 200 gives 450, which LateUpdate clamps to 0.
        destPosition.x = 650f - postHero.x;

        float p = 0;
        float timeRun = Mathf.Abs((int)(
            iconHeroShops[selectId - 1].firstPositionOfIconHero.x
            - iconHeroShops[lastId - 1].firstPositionOfIconHero.x)) / 400;

        // p grows by frame time, so the slide takes about one second; Lerp clamps p above 1, so
        // the last frame lands on the target.
        while (p <= 1f) {
            p += Time.deltaTime;
            contentIconBarPos.localPosition = Vector3.Lerp(srcPosition, destPosition, p);
            yield return null;
        }
    }

    public void buyHeroes() {
        SoundManager.Instance.soundBtnClick();
        ModelConfigHeroes heroes = ControlConfigHeroes.getData(selectId);
        // x records whether the price could be paid; the balance is checked before anything is
        // subtracted.
        bool x = false;
        if (heroes.isOnlyBuyByGem()) {
            if (ConfigGame.getGem() >= heroes.getPriceUnLockGem()) {
                ConfigGame.subGem(heroes.getPriceUnLockGem());
                x = true;
            }
            else {
                x = false;
            }
        }
        else {
            if (ConfigGame.getCoin() >= heroes.getPriceUnLockCoin()) {
                ConfigGame.subCoin(heroes.getPriceUnLockCoin());
                x = true;
            }
            else {
                x = false;
            }
        }
        if (x) {//buy hero
            // Marks the hero bought, makes it the current hero through activeHero, saves, then
            // rebuilds the panel into the bought state.
            SaveLoadStateGame.Instance().dataStateGame.buyHero(selectId);
            activeHero();
            ConfigGame.Save();
            changeView();
        }
        else {
            //go To CashShopPopup
            if (heroes.isOnlyBuyByGem()) {
                // The popup is told whether the hero is gem-priced, matching the currency that was
                // short.
                changeToCashShopPopup.show(true);
            }
            else {
                changeToCashShopPopup.show(false);
            }
        }
    }

    public void nextIcon() {
        selectId++;
        // Each updateIcon(id, select) call reassigns the first icon's id, so after these three
        // calls it holds selectId + 1.
        iconHeroShops[0].updateIcon(selectId - 1, false);
        iconHeroShops[0].updateIcon(selectId, true);
        iconHeroShops[0].updateIcon(selectId + 1, false);
    }

    public void backIcon() {
        selectId--;
        iconHeroShops[0].updateIcon(selectId - 1, false);
        iconHeroShops[0].updateIcon(selectId, true);
        iconHeroShops[0].updateIcon(selectId + 1, false);
    }

    IEnumerator changeDataBar(tk2dClippedSprite sprite, float dest) {
        // Width grows from 0 to dest over about one second while height stays 1, clipping the
        // sprite horizontally; t can pass 1 slightly on the last frame.
        Rect r = new Rect(0, 0, 0, 1f);
        float t = 0;
        while (t <= 1f) {
            t += Time.deltaTime;
            r.width = t * dest;
            sprite.ClipRect = r;
            yield return null;
        }
    }

    public void activeHero() {
        SoundManager.Instance.soundBtnClick();
        // Stores and saves the current hero, then refreshes every icon so the current-hero marker
        // moves; the buttons switch straight to the active state.
        ConfigGame.setCurrentHeroId(selectId);
        ConfigGame.Save();
        for (int i = 0; i < iconHeroShops.GetLength(0); i++) {
            if (i == selectId - 1)
                iconHeroShops[i].updateIcon(true);
            else
                iconHeroShops[i].updateIcon(false);
        }
        buyBtn.gameObject.SetActive(false);
        activeBtn.gameObject.SetActive(true);
        unactiveBtn.gameObject.SetActive(false);
    }

    /*video*/
    public void clickViewVideo() {
        if (AdsCtr.Instance.checkVideoReadyBuyHero()) {
            // Video records use zero-based hero ids, hence selectId - 1.
            ControlInventory.instance.viewVideoBuyHero(selectId - 1);
        }
        else {
            MessagePopupManager.Instance.showMessageVideo("Video not ready");
        }
    }

    public void viewSussecfull(InfoBuyHeroVideo infoBuyHeroVideo) {
        // Grants the hero once the watched count reaches the required count; idHero + 1 converts
        // back to the shop's 1-based id.
        if (infoBuyHeroVideo.videoXemDuoc >= infoBuyHeroVideo.SlViewBuy) {
            finishViewHero(infoBuyHeroVideo.idHero + 1);
        }
        checkViewTxtVideo();
    }

    private void checkViewTxtVideo() {
        // Bought heroes hide the video button. Otherwise the matching record is found by
        // converting its zero-based idHero, and the label shows watched over required, e.g. 2/5.
        if (SaveLoadStateGame.Instance().dataStateGame.isHeroIsBought(selectId)) {
            btnViewVideo.SetActive(false);
        }
        else {
            btnViewVideo.SetActive(true);
            bool check = false;
            foreach (InfoBuyHeroVideo infoBuyHeroVideo1 in ControlInventory.instance.allInfoBuyHeroVideo.BuyHeroVideo) {
                if (infoBuyHeroVideo1.idHero + 1 == selectId) {
                    infoBuyHeroVideo = infoBuyHeroVideo1;
                    check = true;
                    break;
                }
            }
            if (!check) {
                infoBuyHeroVideo = null;
                txtCountVideo.text = "Error";
            }
            else {
                txtCountVideo.text = infoBuyHeroVideo.videoXemDuoc + "/" + infoBuyHeroVideo.SlViewBuy;
            }
        }
    }

    public void finishViewHero(int idHero) {
        // Only unbought heroes are granted, so a repeated completion does not rerun the purchase
        // steps.
        if (!SaveLoadStateGame.Instance().dataStateGame.isHeroIsBought(idHero)) {
            SaveLoadStateGame.Instance().dataStateGame.buyHero(idHero);
            activeHero();
            ConfigGame.Save();
            changeView();
        }
    }
}
