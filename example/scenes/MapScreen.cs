// The MapScreen scene: MapSceenControlScript with its campaign signs, badges, buttons, settings and the
// PopupManager with the popups it opens.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the map screen on one root carrying MapSceenControlScript. Most buttons target root
    /// by method name, while the campaign signs, the settings popup and the popups carry their own
    /// components.
    /// </summary>
    static void MapScreen()
    {
        Services();
        GameObject root = Obj("MapScreen", null);
        MapSceenControlScript map = root.AddComponent<MapSceenControlScript>();
        map.dayT = Text("dayT", root.transform);
        map.dailyRewardAlert = Sprite("dailyRewardAlert", root.transform, "alert");
        map.dailyMissionReward = Sprite("dailyMissionReward", root.transform, "alert");
        map.endlessModeIcon = Button("endlessModeIcon", root.transform, root, "loadEndlessMode").gameObject;
        // The active marker is a child of the endless-mode button, so it follows that button's
        // position and active state.
        map.endlessModeActiveIcon = Sprite("endlessModeActiveIcon", map.endlessModeIcon.transform, "alert").gameObject;
        // the first visit's cover: its message, the hand on the first sign and the one on the shop
        map.firstEnterMapOpacity = Button("firstEnterMapOpacity", root.transform, root, "clickMessTuTor").gameObject;
        // tutor1 and tutor3 are children of the cover, so disabling firstEnterMapOpacity also
        // disables both hands. Only tutor1 is stored on the script.
        map.tutor1 = Button("tutor1", map.firstEnterMapOpacity.transform, root, "clickTutor1").gameObject;
        Sprite("hand", map.tutor1.transform, "hand");
        Sprite("hand", Button("tutor3", map.firstEnterMapOpacity.transform, root, "clickTutor3").transform, "hand");
        map.achivementActiveIcon = Sprite("achivementActiveIcon", root.transform, "alert").gameObject;
        map.quaysoActiveIcon = Sprite("quaysoActiveIcon", root.transform, "alert").gameObject;
        map.shopBtn = Button("btnShop", root.transform, root, "loadShop").gameObject;
        Button("btnShopItem", root.transform, root, "loadShopItem");
        Button("btnHero", root.transform, root, "clickBtnHero");
        Button("btnWeapon", root.transform, root, "clickBtnWeapon");
        Button("btnBack", root.transform, root, "backToIntro");
        Button("btnSetting", root.transform, root, "clickSetting");
        Button("btnStart", root.transform, root, "clickStart");
        // The offer comes from the same FirstBuyAd factory that the cash shop passes to
        // PlayerLoop.AsAsset.
        map.FirstBuyAdModel = PlayerLoop.AsAsset(FirstBuyAd);
        map.btnHomPack = Button("btnHomPack", root.transform, root, "loadPack").gameObject;
        map.txtCountHom = Text("txtCountHom", map.btnHomPack.transform);
        map.gameHand = Sprite("gameHand", root.transform, "hand").transform;
        map.iconRank = Sprite("iconRank", root.transform, "quanham_1");
        Button("btnRank", root.transform, root, "openRank");
        Button("btnAchivement", root.transform, root, "loadAchivement");
        Button("btnDailyMission", root.transform, root, "openDailyMission");
        Button("btnDailyReward", root.transform, root, "openDailyReward");
        Button("btnQuaySo", root.transform, root, "openQuaySo");
        Button("btnFacebook", root.transform, root, "openFacebookPopup");
        // The leaderboard button has a null target and its NotAvailable component on the same
        // object, unlike the other buttons aimed at root.
        GameObject leaderboard = Button("btnLeaderboard", root.transform, null, "ShowNotAvailable").gameObject;
        leaderboard.AddComponent<NotAvailable>();
        map.newtut_step_1 = Obj("newtut_step_1", root.transform);
        // Like newtut_step_2 in Inventory, this tutorial object starts switched off.
        map.newtut_step_1.SetActive(false);

        // The sign array and the transform array are filled in step, so index i refers to the same
        // sign in both.
        map.listItemCampaignMapScreen = new ItemCampaignMapScreen[4];
        map.arrTransform = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject sign = Obj("campaign" + (i + 1), root.transform);
            // Signs run left to right at x = 200 + 250 * i: campaign1 at 200, campaign2 at 450,
            // campaign3 at 700 and campaign4 at 950, all at y 300 and z -10.
            sign.transform.localPosition = new Vector3(200 + 250 * i, 300, -10);
            ItemCampaignMapScreen item = sign.AddComponent<ItemCampaignMapScreen>();
            // levelMap is 1-based, so campaign1 at index 0 has levelMap 1.
            item.levelMap = i + 1;
            item.mapScreenControlScript = map;
            // The clickable sign is a child button that targets the sign object, where
            // ItemCampaignMapScreen lives. The button's added sprite is kept as the campaign
            // image.
            item.imageSignCampaignType = Button("sign", sign.transform, sign, "click").gameObject.AddComponent<tk2dSprite>();
            item.imageSignCampainIsNotFinish = Sprite("notFinish", sign.transform, "not_finish");
            map.listItemCampaignMapScreen[i] = item;
            map.arrTransform[i] = sign.transform;
        }

        // The settings popup is a child of root with its own SettingSelectMap, and its buttons
        // target the popup object rather than root.
        map.popupSetting = Obj("popupSetting", root.transform);
        SettingSelectMap setting = map.popupSetting.AddComponent<SettingSelectMap>();
        setting.objSoundOff = Sprite("soundOff", map.popupSetting.transform, "sound_off").gameObject;
        setting.objMusicOff = Sprite("musicOff", map.popupSetting.transform, "music_off").gameObject;
        Button("btnSound", map.popupSetting.transform, map.popupSetting, "tickBtnSound");
        Button("btnMusic", map.popupSetting.transform, map.popupSetting, "tickBtnMusic");
        Button("btnClose", map.popupSetting.transform, map.popupSetting, "clickResume");

        GameObject popups = Obj("PopupManager", root.transform);
        PopupManager popupManager = popups.AddComponent<PopupManager>();
        // PopupManager gets the dark overlay, a core transform and a link back to the map script.
        // The popups themselves come from PlayerLoop.AsAsset, not from children made here.
        popupManager.opacity = Sprite("opacity", popups.transform, "black");
        popupManager.coreTransform = Obj("core", popups.transform).transform;
        popupManager.mapScreenControlSript = map;
        // The array length must equal names.Length; adding a twelfth name without growing the
        // array would make the loop throw. A popup's index is its position in names, so Campaign
        // is 2 and SpecialPackShop is 10.
        popupManager.popupList = new GameObject[11];
        string[] names = { "Achivement", "DailyMission", "Campaign", "DailyReward", "QuaySo", "EndlessMode", "Facebook", "Rank", "UpgradeRank", "RateApp", "SpecialPackShop" };
        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i];
            // Copying names[i] into the per-pass local name gives each lambda its own popup name.
            popupManager.popupList[i] = PlayerLoop.AsAsset(() => Popup(name, map));
        }
        map.popupManager = popupManager;
    }

    static GameObject Popup(string name, MapSceenControlScript map)
    {
        // Every popup gets CloseBtnMapScreen and a close button on its own object, and the switch
        // then adds the parts for that name. A name with no case would end up with only those two.
        GameObject popup = Obj(name + "Popup", null);
        Transform t = popup.transform;
        popup.AddComponent<CloseBtnMapScreen>();
        Button("btnClose", t, popup, "close");
        switch (name)
        {
            case "Campaign":
                CampaignPopupManager campaign = popup.AddComponent<CampaignPopupManager>();
                campaign.nameCampaign = Text("nameCampaign", t);
                campaign.contentCampaign = Text("contentCampaign", t);
                campaign.coinReward = Text("coinReward", t);
                campaign.gemReward = Text("gemReward", t);
                campaign.imageIconMap = Sprite("imageIconMap", t, "");
                campaign.openGameBtn = Button("btnPlay", t, popup, "Click").gameObject;
                campaign.tutor2 = Obj("tutor2", t);
                campaign.parentTutor = Obj("parentTutor", t);
                break;
            case "Achivement":
                AchivementPopupManager achivements = popup.AddComponent<AchivementPopupManager>();
                achivements.content = Obj("content", t).transform;
                achivements.beginPoint = Obj("beginPoint", achivements.content).transform;
                // The achievement list builds its items from the ItemAchivement model and spaces
                // them 100 units apart, starting from beginPoint inside content.
                achivements.distanceBetweenTwoItemAchivement = 100;
                achivements.muiten = Sprite("muiten", t, "arrow");
                achivements.modelItemAchivement = PlayerLoop.AsAsset(ItemAchivement);
                break;
            case "DailyMission":
                DailyMissionControlManager missions = popup.AddComponent<DailyMissionControlManager>();
                missions.content = Obj("content", t).transform;
                missions.firstPoint = Obj("firstPoint", missions.content).transform;
                missions.distanseBetweenTwoItem = 100;
                // The mission model is stored as its DailyMissionItem component rather than as the
                // GameObject.
                missions.model = PlayerLoop.AsAsset(ItemDailyMission).GetComponent<DailyMissionItem>();
                break;
            case "DailyReward":
                DailyRewardControlManager rewards = popup.AddComponent<DailyRewardControlManager>();
                rewards.content = Obj("content", t).transform;
                int[] coins = { 1000, 2000, 3000, 4000, 5000, 7000, 10000 };
                // Day i takes coins[i - 1]: day 1 gets 1000, day 6 gets 7000 and day 7 gets 10000.
                // The array therefore needs seven entries for the seven days.
                for (int i = 1; i <= 7; i++)
                {
                    tk2dUIItem cup = Button("day" + i, rewards.content, null, "getReward");
                    DailyReward reward = cup.gameObject.AddComponent<DailyReward>();
                    reward.id = i;
                    reward.reward = coins[i - 1];
                    reward.cupImage = Sprite("cup", cup.transform, "cup");
                }
                break;
            case "QuaySo":
                QuaySoPopupManager wheels = popup.AddComponent<QuaySoPopupManager>();
                // The three wheels sit at x -300, 0 and 300 with cot 1, 2 and 3, and each wheel's
                // spin button names its own method on the popup.
                wheels.controlQuayCoin = Wheel("wheelCoin", 1, -300, wheels, "quayCoin");
                wheels.controlQuayGem = Wheel("wheelGem", 2, 0, wheels, "quayGem");
                wheels.controlQuayItem = Wheel("wheelItem", 3, 300, wheels, "quayItem");
                break;
            case "EndlessMode":
                popup.AddComponent<EndLessMode>().imageIconMap = Sprite("imageIconMap", t, "");
                Button("btnPlay", t, popup, "Click");
                break;
            case "Facebook":
                // FacebookPopup keeps the share button's sprite, while the invite button is only
                // wired by method name.
                popup.AddComponent<FacebookPopup>().shareFacebookBtn = Button("btnShare", t, popup, "shareImage").gameObject.AddComponent<tk2dSprite>();
                Button("btnInvite", t, popup, "inviteFriend");
                break;
            case "Rank":
                RankPopupManager rank = popup.AddComponent<RankPopupManager>();
                rank.txtCur_Title = Text("txtCur_Title", t);
                rank.txtCur_Coin1 = Text("txtCur_Coin1", t);
                rank.txtCur_Coin2 = Text("txtCur_Coin2", t);
                rank.iconCur = Sprite("iconCur", t, "");
                rank.txtNext_Title = Text("txtNext_Title", t);
                rank.txtNext_Coin1 = Text("txtNext_Coin1", t);
                rank.txtNext_Coin2 = Text("txtNext_Coin2", t);
                rank.iconNext = Sprite("iconNext", t, "");
                rank.txtMission = Text("txtMission", t);
                break;
            case "UpgradeRank":
                UpgradeRank upgrade = popup.AddComponent<UpgradeRank>();
                upgrade.icon1 = Sprite("icon1", t, "");
                upgrade.icon2 = Sprite("icon2", t, "");
                upgrade.iconNext = Sprite("iconNext", t, "");
                upgrade.txtCoin1 = Text("txtCoin1", t);
                upgrade.txtCoin2 = Text("txtCoin2", t);
                upgrade.txtNextTitle = Text("txtNextTitle", t);
                Button("btnReceive", t, popup, "FinishedUpgradeRank");
                break;
            case "RateApp":
                popup.AddComponent<RateApp>();
                Button("btnRate", t, popup, "TouchRateApp");
                break;
            case "SpecialPackShop":
                // The special pack popup reuses PackCard, the same card builder the shop screen
                // uses.
                popup.AddComponent<SpecialPackShop>().itemPack = PackCard("itemPack", t);
                break;
        }
        return popup;
    }

    static GameObject ItemAchivement()
    {
        GameObject go = Obj("ItemAchivement", null);
        ItemAchivementPopup item = go.AddComponent<ItemAchivementPopup>();
        item.name = Text("name", go.transform);
        item.decsText = Text("decs", go.transform);
        item.rewardValueT = Text("rewardValue", go.transform);
        item.typeCost = Sprite("typeCost", go.transform, "");
        item.rewardBtn = Button("btnReward", go.transform, go, "getReward").gameObject.AddComponent<tk2dSprite>();
        item.rewardText = Text("text", item.rewardBtn.transform);
        return go;
    }

    static GameObject ItemDailyMission()
    {
        GameObject go = Obj("ItemDailyMission", null);
        DailyMissionItem item = go.AddComponent<DailyMissionItem>();
        item.decsT = Text("decs", go.transform);
        item.rewardValueT = Text("rewardValue", go.transform);
        item.iconTypeReward = Sprite("iconTypeReward", go.transform, "");
        item.rewardBtn = Button("btnReward", go.transform, go, "getReward").gameObject.AddComponent<tk2dSprite>();
        item.rewardBtnText = Text("text", item.rewardBtn.transform);
        return go;
    }

    // A slot wheel: two sections of twelve prizes that scroll up past the window at y 440.
    static ControlQuaySo Wheel(string name, int cot, float x, QuaySoPopupManager wheels, string method)
    {
        GameObject go = Obj(name, wheels.transform);
        go.transform.localPosition = new Vector3(x, 0, 0);
        ControlQuaySo wheel = go.AddComponent<ControlQuaySo>();
        wheel.quaysoPopupManager = wheels;
        // content is the parent of both sections, so moving content moves them together.
        wheel.content = Obj("content", go.transform).transform;
        wheel.sectionA = Section("sectionA", cot, wheel.content, 440);
        // sectionB starts at 440 - 1200 = -760, exactly one section length below sectionA, because
        // a section's twelve items span 12 × 100 = 1200 units.
        wheel.sectionB = Section("sectionB", cot, wheel.content, 440 - 1200);
        wheel.posChangePositionSection = Obj("posChangePositionSection", go.transform).transform;
        // The position-change marker sits at y 500, above sectionA's start at 440.
        wheel.posChangePositionSection.localPosition = new Vector3(0, 500, 0);
        wheel.speedMoveQuick = new Vector3(0, 20, 0);
        wheel.xoayBtn = Button("btnXoay", go.transform, wheels.gameObject, method).gameObject.AddComponent<tk2dSprite>();
        wheel.freexoay = Text("free", wheel.xoayBtn.transform).gameObject;
        wheel.freexoay.GetComponent<tk2dTextMesh>().text = "FREE";
        wheel.notFreeXoay = Text("price", wheel.xoayBtn.transform).gameObject;
        // Only cot 1 is priced in coins; cot 2 and cot 3 both show "5 GEMS".
        wheel.notFreeXoay.GetComponent<tk2dTextMesh>().text = cot == 1 ? "10000 COINS" : "5 GEMS";
        return wheel;
    }

    static QuaySoSection Section(string name, int cot, Transform parent, float y)
    {
        GameObject go = Obj(name, parent);
        go.transform.localPosition = new Vector3(0, y, 0);
        QuaySoSection section = go.AddComponent<QuaySoSection>();
        section.beginPoint = Obj("beginPoint", go.transform).transform;
        // beginPoint at y 50 lies half an item above item1 at 0, and endPoint at -1150 lies half
        // an item below item12 at -1100, so the two points frame the twelve items.
        section.beginPoint.localPosition = new Vector3(0, 50, 0);
        section.endPoint = Obj("endPoint", go.transform).transform;
        section.endPoint.localPosition = new Vector3(0, -1150, 0);
        section.items = new Transform[12];
        for (int i = 0; i < 12; i++)
        {
            // The prize sprite name is the name of enum value i in the table chosen by cot:
            // TYPECOT1 for 1, TYPECOT2 for 2 and TYPECOT3 otherwise. If that enum has no member
            // with value i, ToString yields the digits instead.
            string prize = cot == 1 ? ((QuaySoItem.TYPECOT1)i).ToString() : cot == 2 ? ((QuaySoItem.TYPECOT2)i).ToString() : ((QuaySoItem.TYPECOT3)i).ToString();
            QuaySoItem item = Sprite("item" + (i + 1), go.transform, prize).gameObject.AddComponent<QuaySoItem>();
            item.cot = cot;
            item.id = i + 1;
            // Items step down 100 units each: item1 at 0, item2 at -100 and item12 at -1100.
            item.transform.localPosition = new Vector3(0, -100 * i, 0);
            section.items[i] = item.transform;
        }
        return section;
    }

    public static ItemPack PackCard(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        ItemPack pack = go.AddComponent<ItemPack>();
        pack.title = Text("title", go.transform);
        pack.contents = Text("contents", go.transform);
        pack.price = Text("price", go.transform);
        // The buy button targets the card object itself, where ItemPack lives.
        Button("btnBuy", go.transform, go, "OnBuy");
        return pack;
    }

    static GameObject PTut()
    {
        // The tutorial hand is a button with no parent and no target, with a hand sprite as its
        // child and pTutorAutoDestroy on the same object.
        GameObject hand = Button("pTut", null, null, "click").gameObject;
        Sprite("hand", hand.transform, "hand");
        hand.AddComponent<pTutorAutoDestroy>();
        return hand;
    }
}
