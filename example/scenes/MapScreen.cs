// The MapScreen scene: MapSceenControlScript with its campaign signs, badges, buttons, settings and the
// PopupManager with the popups it opens (the campaign popup in full; issue 5 fills the others).
using UnityEngine;

public static partial class Scenes
{
    static void MapScreen()
    {
        Services();
        GameObject root = Obj("MapScreen", null);
        MapSceenControlScript map = root.AddComponent<MapSceenControlScript>();
        map.dayT = Text("dayT", root.transform);
        map.dailyRewardAlert = Sprite("dailyRewardAlert", root.transform, "alert");
        map.dailyMissionReward = Sprite("dailyMissionReward", root.transform, "alert");
        map.tutor1 = Obj("tutor1", root.transform);
        map.tutor1.SetActive(false);
        map.endlessModeIcon = Button("endlessModeIcon", root.transform, root, "openEndlessMode").gameObject;
        map.endlessModeActiveIcon = Sprite("endlessModeActiveIcon", map.endlessModeIcon.transform, "alert").gameObject;
        map.firstEnterMapOpacity = Obj("firstEnterMapOpacity", root.transform);
        map.achivementActiveIcon = Sprite("achivementActiveIcon", root.transform, "alert").gameObject;
        map.quaysoActiveIcon = Sprite("quaysoActiveIcon", root.transform, "alert").gameObject;
        map.shopBtn = Button("btnShop", root.transform, root, "loadShop").gameObject;
        Button("btnShopItem", root.transform, root, "loadShopItem");
        Button("btnHero", root.transform, root, "clickBtnHero");
        Button("btnWeapon", root.transform, root, "clickBtnWeapon");
        Button("btnBack", root.transform, root, "backToIntro");
        Button("btnSetting", root.transform, root, "clickSetting");
        Button("btnStart", root.transform, root, "clickStart");
        map.parentTutor = Obj("parentTutor", root.transform).transform;
        map.FirstBuyAdModel = PlayerLoop.AsAsset(() => Obj("FirstBuyAd", null));
        map.btnHomPack = Button("btnHomPack", root.transform, root, "loadPack").gameObject;
        map.txtCountHom = Text("txtCountHom", map.btnHomPack.transform);
        map.gameHand = Sprite("gameHand", root.transform, "hand").transform;
        map.iconRank = Sprite("iconRank", root.transform, "quanham_1");
        Button("btnRank", root.transform, root, "openRank");
        map.newtut_step_1 = Obj("newtut_step_1", root.transform);
        map.newtut_step_1.SetActive(false);

        map.listItemCampaignMapScreen = new ItemCampaignMapScreen[4];
        map.arrTransform = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject sign = Obj("campaign" + (i + 1), root.transform);
            sign.transform.localPosition = new Vector3(200 + 250 * i, 300, -10);
            sign.AddComponent<BoxCollider>();
            tk2dUIItem click = sign.AddComponent<tk2dUIItem>();
            click.sendMessageTarget = sign;
            click.SendMessageOnClickMethodName = "click";
            ItemCampaignMapScreen item = sign.AddComponent<ItemCampaignMapScreen>();
            item.levelMap = i + 1;
            item.mapScreenControlScript = map;
            item.imageSignCampaignType = Sprite("sign", sign.transform, "");
            item.imageSignCampainIsNotFinish = Sprite("notFinish", sign.transform, "not_finish");
            map.listItemCampaignMapScreen[i] = item;
            map.arrTransform[i] = sign.transform;
        }

        map.popupSetting = Obj("popupSetting", root.transform);
        SettingSelectMap setting = map.popupSetting.AddComponent<SettingSelectMap>();
        setting.objSoundOff = Sprite("soundOff", map.popupSetting.transform, "sound_off").gameObject;
        setting.objMusicOff = Sprite("musicOff", map.popupSetting.transform, "music_off").gameObject;
        Button("btnSound", map.popupSetting.transform, map.popupSetting, "tickBtnSound");
        Button("btnMusic", map.popupSetting.transform, map.popupSetting, "tickBtnMusic");
        Button("btnClose", map.popupSetting.transform, map.popupSetting, "Close");

        GameObject popups = Obj("PopupManager", root.transform);
        PopupManager popupManager = popups.AddComponent<PopupManager>();
        popupManager.opacity = Sprite("opacity", popups.transform, "black");
        popupManager.coreTransform = Obj("core", popups.transform).transform;
        popupManager.mapScreenControlSript = map;
        popupManager.popupList = new GameObject[11];
        string[] names = { "Achivement", "DailyMission", "Campaign", "DailyReward", "QuaySo", "EndlessMode", "Facebook", "Rank", "UpgradeRank", "RateApp", "SpecialPackShop" };
        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i];
            popupManager.popupList[i] = PlayerLoop.AsAsset(() => Popup(name, map));
        }
        map.popupManager = popupManager;
    }

    static GameObject Popup(string name, MapSceenControlScript map)
    {
        GameObject popup = Obj(name + "Popup", null);
        popup.AddComponent<CloseBtnMapScreen>();
        Button("btnClose", popup.transform, popup, "close");
        if (name == "Campaign")
        {
            CampaignPopupManager campaign = popup.AddComponent<CampaignPopupManager>();
            campaign.nameCampaign = Text("nameCampaign", popup.transform);
            campaign.contentCampaign = Text("contentCampaign", popup.transform);
            campaign.coinReward = Text("coinReward", popup.transform);
            campaign.gemReward = Text("gemReward", popup.transform);
            campaign.imageIconMap = Sprite("imageIconMap", popup.transform, "");
            campaign.openGameBtn = Button("btnPlay", popup.transform, popup, "Click").gameObject;
            campaign.tutor2 = Obj("tutor2", popup.transform);
            campaign.parentTutor = Obj("parentTutor", popup.transform);
        }
        return popup;
    }

    static GameObject PTut()
    {
        GameObject hand = Obj("pTut", null);
        Sprite("hand", hand.transform, "hand");
        hand.AddComponent<BoxCollider>();
        tk2dUIItem click = hand.AddComponent<tk2dUIItem>();
        click.sendMessageTarget = hand;
        click.SendMessageOnClickMethodName = "click";
        hand.AddComponent<pTutorAutoDestroy>();
        return hand;
    }
}
