// The scenes and prefabs that the game loads by name, built with only the objects, components and
// references that its scripts use; sprites are bare names (placeholder art).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Maps each scene name to the method that builds it; Build reads it and Register fills it.
    /// </summary>
    static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

    public static void Register()
    {
        // Indexer assignment replaces entries, so calling Register again does not throw on
        // duplicate keys.
        scenes["IntroScreen"] = IntroScreen;
        scenes["MapScreen"] = MapScreen;
        scenes["Inventory"] = Inventory;
        scenes["ShopNewScreen"] = ShopNewScreen;
        scenes["GamePlay"] = GamePlay;
        Resources.prefabs["Pearl/pTut"] = PTut;
        RegisterGamePlayPrefabs();
        // the project's gravity, in the game's units (screen pixels)
        Physics.gravity = new Vector3(0, -2000, 0);
    }

    public static void Build(string name)
    {
        Action build;
        // An unknown name logs an error and builds nothing.
        if (scenes.TryGetValue(name, out build)) build();
        else Debug.LogError("no scene " + name);
    }

    // What the Unity game makes once and keeps across scenes: the loading cover, sound, ads, billing,
    // the message box, the main-thread queue and Facebook sharing.
    public static void Services()
    {
        // Returns early once LockScene.Instance is set, so every scene builder can call this, and
        // the services are built once.
        if (LockScene.Instance != null) return;
        GameObject lockScene = Obj("LockScene", null);
        lockScene.AddComponent<LockScene>();
        GameObject sound = Obj("SoundManager", null);
        SoundManager sm = sound.AddComponent<SoundManager>();
        sm.audioMusic = sound.AddComponent<AudioSource>();
        sm.audioSound = sound.AddComponent<AudioSource>();
        GameObject services = Obj("Services", null);
        // Only the Services object is marked to survive scene loads here.
        UnityEngine.Object.DontDestroyOnLoad(services);
        services.AddComponent<AdsCtr>();
        services.AddComponent<AdVideo>();
        services.AddComponent<AdMobControllers>();
        services.AddComponent<pShareFacebook>();
        services.AddComponent<GetDataFromDropbox>();
        services.AddComponent<ThreadControl>();
        MessagePopupManager messages = services.AddComponent<MessagePopupManager>();
        messages.popup = Obj("message", services.transform);
        messages.messageText = Text("text", messages.popup.transform);

        GameObject info = Obj("ThongBao", null);
        ThongBao thongBao = info.AddComponent<ThongBao>();
        thongBao.label = Text("label", info.transform);
        // Both buttons send "Ok" and btnClose sends "Close", all to the ThongBao object.
        thongBao.button1 = Button("button1", info.transform, info, "Ok");
        thongBao.labelButton1 = Text("label", thongBao.button1.transform);
        thongBao.button2 = Button("button2", info.transform, info, "Ok");
        thongBao.labelButton2 = Text("label", thongBao.button2.transform);
        thongBao.close = Button("btnClose", info.transform, info, "Close");
    }

    // IntroScreen: the game's first scene: Play, the settings popup, and the quit confirmation that the back
    // key opens.
    static void IntroScreen()
    {
        Services();
        GameObject root = Obj("IntroScreen", null);
        IntroScreenControlScript intro = root.AddComponent<IntroScreenControlScript>();
        Button("btnPlay", root.transform, root, "clickPlay");
        Button("btnSetting", root.transform, root, "clickSetting");
        // The settings and quit popups are made at the root, not under IntroScreen, and start
        // inactive.
        GameObject settings = intro.popupSetting = Obj("settings", null);
        SettingManager setting = settings.AddComponent<SettingManager>();
        setting.soundBtn = Button("btnSound", settings.transform, settings, "toggleSound").gameObject.AddComponent<tk2dSprite>();
        setting.musicBtn = Button("btnMusic", settings.transform, settings, "toggleMusic").gameObject.AddComponent<tk2dSprite>();
        Button("btnClose", settings.transform, settings, "Close");
        settings.SetActive(false);
        GameObject quit = intro.quitPopup = Obj("quitPopup", null);
        quit.AddComponent<Quit>();
        // The confirmation text comes from LanguageManager under the key textComfirmExit.
        Text("text", quit.transform).text = LanguageManager.GetText("textComfirmExit");
        Button("btnQuit", quit.transform, quit, "QuitNow");
        Button("btnCancel", quit.transform, quit, "Cancel");
        quit.SetActive(false);
    }

    // helpers for the builders
    // the root of a shop screen (Inventory, ShopNewScreen) with its back, add-coin and add-gem buttons
    static GameObject ShopScreen(string name)
    {
        Services();
        GameObject root = Obj(name, null);
        // The three buttons send their methods to the screen's root object.
        Button("btnBack", root.transform, root, "backToMapScreen");
        Button("btnAddCoin", root.transform, root, "testCoin");
        Button("btnAddGem", root.transform, root, "testGem");
        return root;
    }

    static NotEnoughMoneyPopup NotEnoughMoney(Transform parent)
    {
        GameObject go = Obj("notEnoughMoney", parent);
        NotEnoughMoneyPopup popup = go.AddComponent<NotEnoughMoneyPopup>();
        popup.message = Text("message", go.transform);
        Button("btnCashShop", go.transform, go, "goToCashShop");
        Button("btnClose", go.transform, go, "close");
        // The popup starts hidden.
        go.SetActive(false);
        return popup;
    }

    public static GameObject Obj(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays false keeps the child's local position, rotation and scale as
        // created.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }
    public static ItemTabNew[] Tabs(Transform parent, params string[] names)
    {
        ItemTabNew[] tabs = new ItemTabNew[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // A null target makes each tab send "click" to itself, and id is the tab's index in
            // names.
            tabs[i] = Button(names[i], parent, null, "click").gameObject.AddComponent<ItemTabNew>();
            tabs[i].id = i;
            tabs[i].on = Sprite("on", tabs[i].transform, "tab_on");
            tabs[i].off = Sprite("off", tabs[i].transform, "tab_off");
        }
        return tabs;
    }
    public static tk2dTextMesh Text(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<tk2dTextMesh>();
    }
    public static tk2dSprite Sprite(string name, Transform parent, string sprite)
    {
        tk2dSprite s = Obj(name, parent).AddComponent<tk2dSprite>();
        s.spriteName = sprite;
        return s;
    }
    // a button that sends method to target (to itself when target is null)
    public static tk2dUIItem Button(string name, Transform parent, GameObject target, string method)
    {
        GameObject go = Obj(name, parent);
        // The BoxCollider starts enabled, so Host.Clickable treats the button as on while its
        // tk2dUIItem is enabled.
        go.AddComponent<BoxCollider>();
        tk2dUIItem b = go.AddComponent<tk2dUIItem>();
        // With a null target, the button sends the message to its own object.
        b.sendMessageTarget = target != null ? target : go;
        b.SendMessageOnClickMethodName = method;
        return b;
    }
}
