/*
 * Controls the map screen. Start counts the visit, reports the screen hit to analytics, lays out
 * the campaign items with a hand over the first unfinished one, and refreshes the markers for
 * daily missions, daily rewards, achievements and quayso. It then picks what opens on its own, in
 * priority order: the rank-upgrade popup, then the first-pack offer or the daily reward, and
 * otherwise a special pack or an interstitial ad. Popups go through popupManager, which is
 * activated before each open, and scene changes go through LockScene. A countdown runs for the
 * first type-3 pack while the screen is open.
 */
using System.Collections.Generic;
using UnityEngine;
using SA.Analytics.Google;

public class MapSceenControlScript : MonoBehaviour
{
    public PopupManager popupManager;
    public ItemCampaignMapScreen[] listItemCampaignMapScreen;

    public tk2dTextMesh dayT;

    public tk2dSprite dailyRewardAlert;
    public tk2dSprite dailyMissionReward;
    public GameObject tutor1;

    /// <summary>
    /// Set by checkDailyReward and read later in Start, so checkDailyReward has to run before the
    /// popup choice there.
    /// </summary>
    bool showDailyReward;

    public GameObject endlessModeIcon;

    public GameObject firstEnterMapOpacity;

    public GameObject achivementActiveIcon;
    public GameObject quaysoActiveIcon;
    public GameObject endlessModeActiveIcon;
    public GameObject shopBtn;

    /// <summary>
    /// Newest instance. Awake destroys the GameObject of any earlier one, so only the latest
    /// controller can be reached through Instance.
    /// </summary>
    static MapSceenControlScript _instance;
    public static MapSceenControlScript Instance { get { return _instance; } }
    public Transform parentTutor;
    public GameObject FirstBuyAdModel;
    /// <summary>
    /// Cleared when the type-3 pack is already unlocked or its time runs out; the pack button is
    /// hidden in both cases.
    /// </summary>
    bool isCanBuy = true;
    /// <summary>
    /// Index of the campaign the hand points at; -1 means none was found, and clickStart then does
    /// nothing.
    /// </summary>
    int indexCampSelect = -1;
    public GameObject popupSetting;

    public GameObject btnHomPack;
    public tk2dTextMesh txtCountHom;
    InfoItemPack itemPackShow;
    public AllInfoPack allInfoPack;
    /// <summary>
    /// Resource path of the pack list, read by both getPackDacbiet and checkIsSpecialPack.
    /// </summary>
    const string strDataPlayer = "JSON/Shop/InfoItemPackShop";
    /// <summary>
    /// Seconds left on the type-3 pack offer; countSecondTimeLeft lowers it by one each second.
    /// </summary>
    long timeCountLeft;

    /// <summary>
    /// Becomes true once setupItemCampaign finds an unfinished campaign, which also stops the
    /// search at the first one.
    /// </summary>
    bool isHandActive = false;
    public Transform gameHand;
    /// <summary>
    /// Hand anchor for each campaign, indexed the same way as listItemCampaignMapScreen.
    /// </summary>
    public Transform[] arrTransform;
    public tk2dSprite iconRank;
    public GameObject newtut_step_1;

    private void Awake()
    {
        if (_instance != null)
        {
            // Destroys the older instance's whole GameObject, not just this component.
            Destroy(_instance.gameObject);
        }
        _instance = this;
    }
    void Start()
    {
        // Visit counter; whether it is odd later decides if the special pack may open on this
        // visit.
        Config.countMapScreen++;

        Manager.Client.SendScreenHit("SelectMapScreen");

        if (LockScene.Instance != null)
        {
            LockScene.Instance.gameObject.SetActive(false);
        }

        // Popups start hidden; each open method reactivates popupManager before asking it to open.
        popupManager.gameObject.SetActive(false);
        if (Prefs.Instance().isHadFirstEnterMapScreen())
        {
            Destroy(firstEnterMapOpacity);
        }
        setupItemCampaign();
        dayT.text = "DAY " + ConfigGame.getDay();

        bool checkIn = SaveLoadStateGame.Instance().dataStateGame.checkIn();
        UpdateStartIconRank();
        bool upgradeRankPopup = checkUpgradeRank();
        bool no_extend_show = true;
        
        // Mission
        checkDailyMission();

        // Daily Reward
        checkDailyReward();

        // The rank-upgrade popup comes first. Clearing checkIn here means the first-pack check
        // below depends only on the Prefs conditions.
        if (upgradeRankPopup)
        {
            checkIn = false;
            openUpgradeRank();
        }
     
        // The first step of the new tutorial opens now only when no rank upgrade is pending;
        // otherwise FinishedUpgradeRank starts it once the upgrade is done.
        if (!upgradeRankPopup && !Config.getNewTutFinished() && Config.isNewTut)
        {
           Config.setNewTutFinished();
           Config.indexNewTut = 1;
           newtut_step_1.SetActive(true);           
        }
        
        // First-pack offer. It needs a visit without a check-in, the first and second map entries
        // already seen, the offer already shown once, and no purchase yet. It is spawned as a
        // child of this object instead of through popupManager, and it also keeps the daily reward
        // popup from opening.
        if (!checkIn 
            && Prefs.Instance().isHadFirstEnterMapScreen()
            && Prefs.Instance().isHadSecondEnterMapScreen() 
            && Prefs.Instance().isHadAppearBuyFirstPack()
            && !Prefs.Instance().isHadBuyFirstPack())
        {
            no_extend_show = false;
            showDailyReward = false;

            GameObject go = Instantiate(FirstBuyAdModel, new Vector3(640f, 360f, -31f), Quaternion.identity);
            go.transform.parent = this.transform;
        }
        else if(showDailyReward && Prefs.Instance().isHadFirstEnterMapScreen() && Prefs.Instance().isHadSecondEnterMapScreen())
        {
            // The daily reward popup opens on its own only after the player's first and second map
            // entries.
            no_extend_show = false;
            openDailyReward();
        }

        // Runs only when neither the first-pack offer nor the daily reward opened. From day 2, a
        // special pack opens on odd visits (countMapScreen 1, 3, 5 and so on) if
        // checkIsSpecialPack finds one; otherwise, from day 3, an interstitial ad is shown.
        // checkIsSpecialPack is called only after the day test passes, and calling it refills
        // Config.listSpecialPack.
        if(no_extend_show)
        {
            if(ConfigGame.getDay() >= 2 && checkIsSpecialPack() && Config.countMapScreen%2 == 1)
            {
                openSpecialPackShop();
            }
            else if(ConfigGame.getDay() >= 3)
            {
                 AdsCtr.Instance.ShowInterstitialAd();
            }
        }

        // Endless mode becomes visible from day 5; its active marker is hidden once Prefs says to
        // hide it.
        if(ConfigGame.getDay() >= 5)
        {
            endlessModeIcon.gameObject.SetActive(true);
            if(Prefs.Instance().isHideEndlessmodeActiveIcon())
            {
                endlessModeActiveIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            endlessModeIcon.gameObject.SetActive(false);
        }

        // Active Icon
        checkAchivementActive();
        checkQuaysoActive();
        popupSetting.SetActive(false);
        getPackDacbiet();
    }
  
    /// <summary>
    /// Loads the pack list and starts the countdown for the first pack whose type is 3. Any later
    /// type-3 packs are ignored, and if there is none the countdown never starts.
    /// </summary>
    public void getPackDacbiet()
    {
        allInfoPack = AllInfoPack.CreateFromJSON(strDataPlayer);
        for (int i = 0; i < allInfoPack.AllInfoItemPack.Length; i++)
        {
            InfoItemPack infoItemPack = allInfoPack.AllInfoItemPack[i];
            if (infoItemPack.type == 3)
            {
                this.itemPackShow = infoItemPack;
                this.timeCountLeft = infoItemPack.timeLeft;
                this.countTimeLeft();
                break;
            }
        }
    }

    /// <summary>
    /// Hides the pack button if the pack id is already unlocked, or if the elapsed time from
    /// ConfigGame.getActiveTimeCountPack120 has used up timeLeft. Otherwise it subtracts that
    /// elapsed time, shows the label and starts a one-second repeating tick. Example: timeLeft 7200
    /// with 3000 elapsed leaves 4200 seconds on the label.
    /// </summary>
    public void countTimeLeft()
    {
        if (ConfigGame.getListIdUnlockPack().Contains(this.itemPackShow.id))
        {
            this.isCanBuy = false;
            this.btnHomPack.SetActive(this.isCanBuy);
            return;
        }
        long activeTimeCountPack = ConfigGame.getActiveTimeCountPack120();
        if (activeTimeCountPack >= this.timeCountLeft)
        {
            this.isCanBuy = false;
            this.btnHomPack.SetActive(this.isCanBuy);
        }
        else
        {
            this.timeCountLeft -= activeTimeCountPack;
            string time = ConfigGame.getTime(this.timeCountLeft, true);
            this.txtCountHom.text = string.Format("Time Left:{0}", time);
            // The tick is started only here, and countSecondTimeLeft cancels it when the time
            // reaches zero.
            InvokeRepeating("countSecondTimeLeft", 1f, 1f);
        }
    }

    private void countSecondTimeLeft()
    {
        this.timeCountLeft -= 1L;
        // At zero or below, the button is hidden and the tick stops; otherwise the label is
        // redrawn with the new time.
        if (this.timeCountLeft <= 0L)
        {
            this.isCanBuy = false;
            this.btnHomPack.SetActive(this.isCanBuy);
            CancelInvoke("countSecondTimeLeft");
        }
        else
        {
            string time = ConfigGame.getTime(this.timeCountLeft, true);
            this.txtCountHom.text = string.Format("Time Left:{0}", time);
        }
    }

    /// <summary>
    /// Shows the quayso marker while any of the three daily free-spin flags is still set.
    /// </summary>
    public void checkQuaysoActive()
    {
        if (SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday
            || SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday 
            || SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday)
        {
            quaysoActiveIcon.gameObject.SetActive(true);
        }
        else
        {
            quaysoActiveIcon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the achievement marker if any achievement id from 1 to 30 is finished but its reward
    /// hasn't been received; the scan stops at the first such id.
    /// </summary>
    public void checkAchivementActive()
    {
        bool check = false;

        for (int i = 1; i <= 30; i++)
        {
            if(SaveLoadStateGame.Instance().dataStateGame.isAchivementFinish(i))
            {
                if(!SaveLoadStateGame.Instance().dataStateGame.isAchivementHadBeenReceive(i))
                {
                    check = true;
                    break;
                }
            }
        }

        if (check)
        {
            achivementActiveIcon.SetActive(true);
        }
        else
        {
            achivementActiveIcon.SetActive(false);
        }
    }
    /// <summary>
    /// Sets up each campaign item by its index and moves the hand to the first campaign not yet
    /// finished. It uses the matching arrTransform entry and keeps the hand's own z. The hand is
    /// hidden during the new tutorial. If every campaign is finished, isHandActive stays false and
    /// indexCampSelect stays -1.
    /// </summary>
    void setupItemCampaign()
    {
        if (!Config.getNewTutFinished() && Config.isNewTut)
        {
            gameHand.gameObject.SetActive(false);
        }
        else
        {
            gameHand.gameObject.SetActive(true);
        }

        List<int> indexList = new List<int>(SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex);

        for (int i = 0; i < listItemCampaignMapScreen.GetLength(0); i++)
        {
            listItemCampaignMapScreen[i].setup(i);
            if (!isHandActive && !SaveLoadStateGame.Instance().dataStateGame.isCampaignFinish(i))
            {
                isHandActive = true;
                indexCampSelect = i;
                gameHand.position = new Vector3(arrTransform[i].position.x, arrTransform[i].position.y, gameHand.position.z);
            }
        }
    }
    /// <summary>
    /// Start button: passes a click on to the campaign the hand points at.
    /// </summary>
    public void clickStart()
    {
        if (isHandActive && indexCampSelect >= 0)
        {
            listItemCampaignMapScreen[indexCampSelect].click();
        }
    }
    void Update()
    {
        // Escape, which is also the device back key, returns to IntroScreen, removing the
        // first-entry overlay first if it still exists.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SoundManager.Instance.soundBtnClick();
            if (firstEnterMapOpacity != null)
            {
                Destroy(firstEnterMapOpacity);
            }
            LockScene.Instance.LoadLevel("IntroScreen");
        }
    }
    public void clickSetting()
    {
        popupSetting.SetActive(true);
    }
    public void backToIntro()
    {
        SoundManager.Instance.soundBtnClick();
        LockScene.Instance.LoadLevel("IntroScreen");
    }
    public void loadGame()
    {
        SoundManager.Instance.soundBtnClick();
        LockScene.Instance.LoadLevel("GamePlay");
    }
    /// <summary>
    /// ConfigGame.index_vao_shop picks the tab ShopNewScreen opens on: loadShop and loadPack both
    /// pass 0, and loadShopItem passes 1.
    /// </summary>
    public void loadShop()
    {
        SoundManager.Instance.soundBtnClick();
        ConfigGame.index_vao_shop = 0;
        LockScene.Instance.LoadLevel("ShopNewScreen");
    }
    public void loadPack()
    {
        SoundManager.Instance.soundBtnClick();
        ConfigGame.index_vao_shop = 0;
        LockScene.Instance.LoadLevel("ShopNewScreen");
    }
    public void loadShopItem()
    {
        SoundManager.Instance.soundBtnClick();
        ConfigGame.index_vao_shop = 1;
        LockScene.Instance.LoadLevel("ShopNewScreen");
    }
    /// <summary>
    /// index_vao_invent picks the Inventory tab: 0 here and 1 in clickBtnWeapon.
    /// </summary>
    void clickBtnHero()
    {
        SoundManager.Instance.soundBtnClick();
        ConfigGame.index_vao_invent = 0;
        LockScene.Instance.LoadLevel("Inventory");
    }
    void clickBtnWeapon()
    {
        SoundManager.Instance.soundBtnClick();
        ConfigGame.index_vao_invent = 1;
        LockScene.Instance.LoadLevel("Inventory");
    }
    void clickLeaderboard()
    {
    }
    void clickBtnFacebook()
    {
        Application.OpenURL("https://www.facebook.com/example-game-page");
    }
    /// <summary>
    /// Each popup opener below activates popupManager before opening, because popupManager slides
    /// popups in with a coroutine; all of them except openCampaignPopup also play the click sound.
    /// </summary>
    public void loadAchivement()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openAchivementPopup();
    }
    public void openCampaignPopup()
    {
        popupManager.gameObject.SetActive(true);
        popupManager.openCampaignPopup();
    }
    public void openDailyMission()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openDailyMissionPopup();
    }
    public void openDailyReward()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openDailyRewardPopup();
    }
    public void openQuaySo()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openQuaySo();
    }
    /// <summary>
    /// Shows the mission marker if any mission from 1 to 7 is unrewarded and its goal is met.
    /// Missions 1 to 3 need 100, 300 and 500 zombie kills today; missions 4 and 5 need 3 and 7
    /// missions done today; missions 6 and 7 need endless-mode survival values of 1 and 3. Example:
    /// 350 kills, with mission 1 already rewarded and mission 2 not, lights the marker through
    /// mission 2. PopupManager.close calls this again after the mission popup.
    /// </summary>
    public void checkDailyMission()
    {
        bool checkRewardDailyMission = false;
        for (int i = 1; i < 8; i++)
        {
            if (!SaveLoadStateGame.Instance().dataStateGame.checkDailyMissionHadBeenReward(i))
            {
                if (i == 1)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay >= 100)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
                else if (i == 2)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay >= 300)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
                else if (i == 3)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay >= 500)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
                else if (i == 4)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.missionDoneInday >= 3)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
                else if (i == 5)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.missionDoneInday >= 7)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
                else if (i == 6)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode >= 1)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
                else if (i == 7)
                {
                    if (SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode >= 3)
                    {
                        checkRewardDailyMission = true;
                    }
                    else
                    {
                    }
                }
            }
        }

        if (checkRewardDailyMission)
        {
            dailyMissionReward.gameObject.SetActive(true);
        }
        else
        {
            dailyMissionReward.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Sets showDailyReward when any day from 1 to dayDailyReward hasn't been received.
    /// dailyRewardHadReceived is zero-based, so day i reads entry i - 1, and the array needs at
    /// least dayDailyReward entries. With dayDailyReward at 0, nothing is pending.
    /// PopupManager.close calls this again after the reward popup.
    /// </summary>
    public void checkDailyReward()
    {

        showDailyReward = false;
        for (int i = 1; i <= SaveLoadStateGame.Instance().dataStateGame.dayDailyReward; i++)
        {
            if (!SaveLoadStateGame.Instance().dataStateGame.dailyRewardHadReceived[i - 1])
            {
                showDailyReward = true;
            }
        }

        if (showDailyReward)
        {
            dailyRewardAlert.gameObject.SetActive(true);
        }
        else
        {
            dailyRewardAlert.gameObject.SetActive(false);
        }
    }

    public void loadEndlessMode()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openEndlessMode();
    }
    public void openFacebookPopup()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openFacebook();
    }
    /// <summary>
    /// Moves the first campaign item to z -31, the depth the first-pack object is spawned at, and
    /// leaves x and y unchanged.
    /// </summary>
    public void clickTutor1()
    {
        Vector3 pos = listItemCampaignMapScreen[0].transform.position;
        pos.z = -31f;
        listItemCampaignMapScreen[0].transform.position = pos;
    }
    /// <summary>
    /// Gives the shop button the same z of -31.
    /// </summary>
    public void clickTutor3()
    {
        Vector3 pos = shopBtn.transform.position;
        pos.z = -31f;
        shopBtn.transform.position = pos;
    }
    public void clickMessTuTor()
    {
        // The null check lets this run more than once after the overlay is gone.
        if (firstEnterMapOpacity != null)
        {
            Destroy(firstEnterMapOpacity.gameObject);
        }
    }
    
    public void openRank(){
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openRank();
    }

    public void openUpgradeRank()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openUpgradeRank();
    }

    public void openRateApp()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openRateApp();
    }

    public void UpdateIconRank(int indexRank){
        // Sprite names count from 1, so rank index 0 shows quanham_1.
        iconRank.SetSprite("quanham_" + (indexRank + 1));
    }

    /// <summary>
    /// Shows the rank for Config.currCountKillZombie. It scans the thresholds from the highest
    /// down, and the first one met gives the index. Example: thresholds 0, 100 and 500 with 250
    /// kills give index 1 and the sprite quanham_2. If no threshold is met, index 0 is used.
    /// </summary>
    public void UpdateStartIconRank()
    {
        int indexRank = 0;

        for (int i = Config.listRank_Mission.Count - 1; i >= 0; i--)
        {
            if(Config.currCountKillZombie >= Config.listRank_Mission[i])
            {
                indexRank = i;
                break;
            }
        }
        iconRank.SetSprite("quanham_" + (indexRank + 1));
    }    

    /// <summary>
    /// Completes a rank upgrade: updates the icon, closes the popup, adds the coin and gem rewards
    /// for the new rank and saves. Copying the saved kill count into Config.currCountKillZombie
    /// makes checkUpgradeRank return false until more kills reach the next threshold.
    /// </summary>
    public void FinishedUpgradeRank(int indexRank)
    {
        UpdateIconRank(indexRank);

        popupManager.close();

        // get coin, gem
        ConfigGame.setCoin(ConfigGame.getCoin() + Config.listRank_RewardsCoin_1[indexRank]);
        ConfigGame.setGem(ConfigGame.getGem() + Config.listRank_RewardsCoin_2[indexRank]);

        ConfigGame.Save();

        Config.currCountKillZombie = SaveLoadStateGame.Instance().dataStateGame.soZombieDaGiet;

        // Starts the new-tutorial step that Start skipped while the upgrade was pending. Only when
        // that doesn't happen can the rate popup open, one second later, from rank index 2 up, if
        // the app hasn't been rated.
        if (!Config.getNewTutFinished() && Config.isNewTut)
        {
            Config.setNewTutFinished();
            newtut_step_1.SetActive(true);
            Config.indexNewTut = 1;
        }
        else 
        { 
            if (indexRank >= 2 && !Config.getRateApp())
            {
                Invoke("openRateApp", 1f);
            }
        }
    }

    /// <summary>
    /// Compares the rank from Config.currCountKillZombie, the count already acknowledged, with the
    /// rank from the saved kill count, using the same top-down scan as UpdateStartIconRank. True
    /// means the saved count has reached a higher rank. Example: thresholds 0, 100 and 500, with 80
    /// acknowledged and 120 saved, give 0 against 1, so the result is true.
    /// </summary>
    public bool checkUpgradeRank()
    {
        int indexCurrRank = 0;
        
        for (int i = Config.listRank_Mission.Count - 1; i >= 0; i--)
        {
            if(Config.currCountKillZombie >= Config.listRank_Mission[i])
            {
                indexCurrRank = i;
                break;
            }
        }

        int i_curr_rank = 0;
        for(int i = Config.listRank_Mission.Count -1; i >= 0 ; i--)
        {
            if(SaveLoadStateGame.Instance().dataStateGame.soZombieDaGiet >= Config.listRank_Mission[i])
            {
                i_curr_rank = i;
                break;
            }
        }

        if (i_curr_rank > indexCurrRank)
        {
            return true;
        }
        return false;
    }

    public void openSpecialPackShop()
    {
        SoundManager.Instance.soundBtnClick();
        popupManager.gameObject.SetActive(true);
        popupManager.openSpecialPackShop();
    } 
   
    /// <summary>
    /// Reloads the pack list and fills Config.listSpecialPack with type-0 packs that checkIDDaMua
    /// doesn't report as bought. The loop stops at index Length - 2, so the last entry isn't
    /// examined. Returns whether any pack was collected.
    /// </summary>
    public bool checkIsSpecialPack()
    {
        string stringJson = strDataPlayer;
        AllInfoPack allInfo = AllInfoPack.CreateFromJSON(stringJson);

        Debug.Log(allInfo.AllInfoItemPack.Length);
        List<int> listDaMua = ConfigGame.getListIdUnlockPack();

        Config.listSpecialPack.Clear();

        for (int i = 0; i < allInfo.AllInfoItemPack.Length - 1; i++)
        {
            InfoItemPack infoItemPack = allInfo.AllInfoItemPack[i];
            if(infoItemPack.type == 0)
            {
                Debug.Log(infoItemPack);
                if (!checkIDDaMua(listDaMua, infoItemPack.id))
                {
                    Config.listSpecialPack.Add(infoItemPack);
                }
            }
        }
        Debug.Log(Config.listSpecialPack.Count);
        if (Config.listSpecialPack.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when idPack is less than or equal to any entry at indexes 0 to Count - 2.
    /// Example: with the list 5, 9 and idPack 3, the first entry gives true; with idPack 7, the
    /// comparison with 5 fails, 9 is never compared, and the result is false. An empty or
    /// one-element list always gives false.
    /// </summary>
    public bool checkIDDaMua(List<int> listIdDaMua, int idPack)
    {
        for (int i = 0; i < listIdDaMua.Count-1; i++)
		{
            if(idPack <= listIdDaMua[i])
            {
                return true;
            }
		}
        return false;
    }
    
}
