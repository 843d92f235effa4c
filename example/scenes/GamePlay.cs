// The GamePlay scene: the camera (CameraShake), MainGamePlay with the map, the on-screen controls
// (TouchController), the counters and health bar, the item and gun buttons (ControlItemInGame), the
// enemy spawner (ControlModeGame), the gun data (InfoGunEquip) and the pause, save-me and result popups.
using UnityEngine;

public static partial class Scenes
{
    static void GamePlay()
    {
        Services();
        // The camera is created with no parent, so it stays a top-level object beside the GamePlay
        // root. tk2dCamera and CameraShake sit on that same object.
        GameObject cam = Obj("Camera", null);
        cam.AddComponent<tk2dCamera>();
        cam.AddComponent<CameraShake>();

        // The root carries MainGamePlay. The pause button and both continue buttons below pass
        // root as their target, together with a method name.
        GameObject root = Obj("GamePlay", null);
        Transform t = root.transform;
        MainGamePlay game = root.AddComponent<MainGamePlay>();
        // InfoGunEquip and ControlModeGame each get their own child of the root. Neither is stored
        // in a field of MainGamePlay here.
        Obj("InfoGunEquip", t).AddComponent<InfoGunEquip>();
        Obj("ControlModeGame", t).AddComponent<ControlModeGame>();
        // The map object is kept in parentGamePlay. duongCanhbao is created as its sibling under
        // the root, not under the map.
        game.parentGamePlay = Obj("map", t).transform;
        game.duongCanhbao = Sprite("duongCanhbao", t, "warning").transform;

        // Every HUD element below is parented under this ui transform, so moving or disabling ui
        // affects the whole HUD at once.
        game.uiInGame = Obj("ui", t).transform;
        Transform ui = game.uiInGame;
        game.spriteAvatarInfo = Sprite("avatar", ui, "");
        game.txtCountCoin = Text("txtCountCoin", ui);
        game.iconCountE = Sprite("iconCountE", ui, "icon_kill").gameObject;
        // Each count text is a child of its icon rather than of ui, so it follows the icon's
        // position and active state. txtCountCoin is the exception and hangs directly off ui.
        game.txtCountE = Text("txtCountE", game.iconCountE.transform);
        game.iconCountTime = Sprite("iconCountTime", ui, "icon_time").gameObject;
        game.txtCountTime = Text("txtCountTime", game.iconCountTime.transform);
        game.iconDuongDi = Sprite("iconDuongDi", ui, "icon_road").gameObject;
        game.txtQDChay = Text("txtQDChay", game.iconDuongDi.transform);
        game.iconWave = Sprite("iconWave", ui, "icon_wave").gameObject;
        // The health bar is three separate objects under ui: a start cap, a sliced middle and an
        // end cap.
        game.dauThanhMau = Sprite("hpStart", ui, "hp_start").transform;
        game.thanThanhMau = Obj("hpBar", ui).AddComponent<tk2dSlicedSprite>();
        game.thanThanhMau.spriteName = "hp_bar";
        // As a tk2dSlicedSprite, the middle stretches its centre to these 319 by 20 dimensions
        // instead of scaling the whole image.
        game.thanThanhMau.dimensions = new Vector2(319, 20);
        game.cuoiThanhMau = Sprite("hpEnd", ui, "hp_end").transform;
        Button("btnPause", ui, root, "pauseGamePlay");

        game.btnControlPlayer = Obj("controls", ui);
        // TouchController lives on a child of the controls object, so btnControlPlayer's active
        // state also governs the touch object.
        game.touchCtr = Obj("touch", game.btnControlPlayer.transform).AddComponent<TouchController>();

        ControlItemInGame items = Obj("items", ui).AddComponent<ControlItemInGame>();
        items.listInfoItem = new System.Collections.Generic.List<InfoItemInGame>();
        // ids 1-4, then the buttons of the items equipped in the item shop (id 0)
        string[] itemNames = { "itemBullet", "itemHp", "itemCall", "itemRevive", "itemSlot1", "itemSlot2", "itemSlot3", "itemSlot4" };
        // The loop index decides the id. For example, i = 1 ("itemHp") gives id 2, while every i
        // from 4 ("itemSlot1") gives 0, so the four slot buttons are told apart by name and by
        // their position in listInfoItem.
        for (int i = 0; i < itemNames.Length; i++)
        {
            // Item buttons get a null target, unlike the pause button, and their components sit on
            // the button object itself.
            GameObject b = Button(itemNames[i], items.transform, null, "btnClickItem").gameObject;
            InfoItemInGame item = b.AddComponent<InfoItemInGame>();
            item.id = i < 4 ? i + 1 : 0;
            item.iconBg = b.AddComponent<tk2dSprite>();
            item.iconItem = Sprite("icon", b.transform, "");
            item.txtSoLuong = Text("count", b.transform);
            items.listInfoItem.Add(item);
        }
        items.listInfoGun = new System.Collections.Generic.List<InfoItemGunInGame>();
        // i runs from 1 to 2, so the two gun buttons get idBtnItem 1 and 2 and the names gun1 and
        // gun2, in the same order as listInfoGun.
        for (int i = 1; i <= 2; i++)
        {
            GameObject b = Button("gun" + i, items.transform, null, "clickBtnGun").gameObject;
            InfoItemGunInGame gun = b.AddComponent<InfoItemGunInGame>();
            gun.idBtnItem = i;
            gun.bgIcon = b.AddComponent<tk2dSprite>();
            gun.iconGun = Sprite("icon", b.transform, "");
            gun.iconBullet = Sprite("bullet", b.transform, "bullet").gameObject;
            gun.txtSLDan = Text("count", b.transform);
            items.listInfoGun.Add(gun);
        }

        // Each popup is a child of ui with its controller on the popup object, and its own buttons
        // target that popup object rather than root.
        game.popupPause = Obj("popupPause", ui).AddComponent<ControlPopupPause>();
        Transform pause = game.popupPause.transform;
        game.popupPause.objSoundOff = Sprite("soundOff", pause, "sound_off").gameObject;
        game.popupPause.objMusicOff = Sprite("musicOff", pause, "music_off").gameObject;
        Button("btnSound", pause, pause.gameObject, "tickBtnSound");
        Button("btnMusic", pause, pause.gameObject, "tickBtnMusic");
        Button("btnResume", pause, pause.gameObject, "clickBtnResume");
        Button("btnRestart", pause, pause.gameObject, "clickBtnRestart");
        Button("btnMenu", pause, pause.gameObject, "clickMenu");

        game.popupSaveMe = Obj("popupSaveMe", ui).AddComponent<PopupSaveMe>();
        Transform save = game.popupSaveMe.transform;
        game.popupSaveMe.btnSaveMe = Button("btnSaveMe", save, save.gameObject, "clickSave").gameObject;
        game.popupSaveMe.btnUseItem = Button("btnUseItem", save, save.gameObject, "clickUseItem").gameObject;
        game.popupSaveMe.txtNote = Text("txtNote", save);
        game.popupSaveMe.txtNote.text = "NO REVIVE ITEM LEFT";
        Button("btnBack", save, save.gameObject, "clickBack");

        game.popupKetQua = Obj("popupKetQua", ui).AddComponent<PopupKetQua>();
        PopupKetQua result = game.popupKetQua;
        Transform r = result.transform;
        result.titleSprite = Sprite("title", r, "");
        result.sprieRank = Sprite("rank", r, "");
        result.txtHealth = Text("txtHealth", r);
        result.txtKills = Text("txtKills", r);
        result.txtBonus = Text("txtBonus", r);
        result.txtGold = Text("txtGold", r);
        result.txtGem = Text("txtGem", r);
        // The result popup holds two alternative button groups: btnsComp, which has the
        // double-reward button, and btnsFail, which does not. Their continue buttons both target
        // root but name different methods.
        result.btnsComp = Obj("btnsComp", r);
        result.btnX2Reward = Button("btnX2Reward", result.btnsComp.transform, r.gameObject, "clickX2Reward").gameObject;
        Button("btnContinue", result.btnsComp.transform, root, "clickTapToContinues");
        result.btnsFail = Obj("btnsFail", r);
        Button("btnContinue", result.btnsFail.transform, root, "clickTapToContinuesFail");
        // Adds a shop button and a weapons button to each group, so each group holds its own copy
        // of both, and both copies target the result popup.
        foreach (GameObject buttons in new[] { result.btnsComp, result.btnsFail })
        {
            Button("btnShop", buttons.transform, r.gameObject, "clickShop");
            Button("btnWeapons", buttons.transform, r.gameObject, "clickWeapons");
        }
    }
}
