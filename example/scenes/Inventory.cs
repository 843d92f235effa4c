// The Inventory scene: ControlInventory with its hero and gun tabs, the hero shop (ControlHeroShopScript),
// the gun shop (ControlGunShop with its upgrade and unlock-early popups) and the not-enough-money popup.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the screen on the object ShopScreen returns and attaches ControlInventory to it. The
    /// hero and gun shops are children of that root and receive the same not-enough-money popup as
    /// the inventory.
    /// </summary>
    static void Inventory()
    {
        GameObject root = ShopScreen("Inventory");
        Transform t = root.transform;
        ControlInventory inventory = root.AddComponent<ControlInventory>();
        inventory.newtut_step_2 = Obj("newtut_step_2", t);
        // The tutorial step object exists from the start but is switched off here, so it shows
        // only if other code activates it.
        inventory.newtut_step_2.SetActive(false);
        inventory.changeToCashShopPopup = NotEnoughMoney(t);
        inventory.arrTabBtn = Tabs(t, "tabHero", "tabGun");
        // Each tab gets a back-reference to the inventory. This must run after arrTabBtn is
        // filled, since it walks that array.
        foreach (ItemTabNew tab in inventory.arrTabBtn) tab.controlInventory = inventory;
        inventory.heroPopup = HeroShop(t, inventory.changeToCashShopPopup);
        inventory.gunPopup = GunShop(t, inventory.changeToCashShopPopup);
    }

    /// <summary>
    /// Makes one body per hero, sized by ControlConfigHeroes.numbHeroes and named from
    /// ConfigGame.arrNameHero at the same index. arrNameHero needs at least numbHeroes entries or
    /// the lookup throws.
    /// </summary>
    static GameObject[] HeroBodies()
    {
        GameObject[] bodies = new GameObject[ControlConfigHeroes.numbHeroes];
        for (int i = 0; i < bodies.Length; i++)
        {
            // name is a new local on each pass, so each lambda captures its own hero name.
            // Capturing i instead would give every lambda the one shared for-loop variable, which
            // would hold its final value if a lambda ran after the loop.
            string name = ConfigGame.arrNameHero[i];
            bodies[i] = PlayerLoop.AsAsset(() => HeroBody(name));
        }
        return bodies;
    }
    static GameObject HeroBody(string name)
    {
        GameObject go = Obj("heroBody" + name, null);
        // The body object has no parent, and HelpSpine is handed the SkeletonAnimation added to
        // the same object.
        go.AddComponent<HelpSpine>().skeletonAnimation = go.AddComponent<Spine.Unity.SkeletonAnimation>();
        return go;
    }

    static tk2dClippedSprite Bar(string name, Transform parent)
    {
        // Stat bars are clipped sprites showing the "bar" image; the name argument only labels the
        // object.
        tk2dClippedSprite bar = Obj(name, parent).AddComponent<tk2dClippedSprite>();
        bar.spriteName = "bar";
        return bar;
    }

    static GameObject HeroShop(Transform parent, NotEnoughMoneyPopup notEnoughMoney)
    {
        GameObject go = Obj("heroPopup", parent);
        Transform t = go.transform;
        // The shop controller sits on heroPopup, and its action buttons target heroPopup. The hero
        // icons instead carry their own IconHeroShop, which links back to this shop.
        ControlHeroShopScript shop = go.AddComponent<ControlHeroShopScript>();
        shop.changeToCashShopPopup = notEnoughMoney;
        shop.name = Text("name", t);
        shop.description = Text("description", t);
        shop.ability = Text("ability", t);
        shop.melee = Bar("melee", t);
        shop.health = Bar("health", t);
        shop.speed = Bar("speed", t);
        shop.txtCSMelle = Text("txtMelee", t);
        shop.txtCSHealth = Text("txtHealth", t);
        shop.txtCSSpeed = Text("txtSpeed", t);
        // HeroBodies is called again for the gun shop, so the two shops hold separate sets of body
        // objects.
        shop.heroSpineList = HeroBodies();
        shop.heroAndStanding = Obj("heroAndStanding", t);
        shop.destOfHeroAndStanding = Obj("destOfHeroAndStanding", t).transform;
        // heroBodyPos is a child of heroAndStanding, so moving heroAndStanding moves the body
        // position with it. destOfHeroAndStanding is a separate sibling under the popup.
        shop.heroBodyPos = Obj("heroBodyPos", shop.heroAndStanding.transform).transform;
        shop.fullBuyBtn = Obj("buy", t);
        shop.buyBtn = Button("btnBuy", shop.fullBuyBtn.transform, go, "buyHeroes").gameObject;
        shop.iconMoney = Sprite("iconMoney", shop.buyBtn.transform, "coin");
        shop.valueMoney = Text("valueMoney", shop.buyBtn.transform);
        // The equipped label and the equip button share the buy group with the buy button.
        shop.activeBtn = Text("equipped", shop.fullBuyBtn.transform).gameObject;
        shop.activeBtn.GetComponent<tk2dTextMesh>().text = "EQUIPPED";
        shop.unactiveBtn = Button("btnEquip", shop.fullBuyBtn.transform, go, "activeHero").gameObject;
        shop.unlockAfter = Text("unlockAfter", t);
        shop.btnViewVideo = Button("btnViewVideo", t, go, "clickViewVideo").gameObject;
        shop.txtCountVideo = Text("txtCountVideo", shop.btnViewVideo.transform);
        shop.contentIconBarPos = Obj("icons", t).transform;
        shop.iconHeroShops = new IconHeroShop[ControlConfigHeroes.numbHeroes];
        for (int i = 0; i < shop.iconHeroShops.Length; i++)
        {
            GameObject b = Button("hero" + (i + 1), shop.contentIconBarPos, null, "Click").gameObject;
            // Icons are laid out 150 units apart along x from the icons origin: hero1 at 0, hero2
            // at 150 and hero3 at 300.
            b.transform.localPosition = new Vector3(150 * i, 0, 0);
            IconHeroShop icon = b.AddComponent<IconHeroShop>();
            // id is 1-based while the sprite reads arrNameHero[i] at a 0-based index, so the icon
            // with id 1 shows arrNameHero[0].
            icon.id = i + 1;
            icon.controlHeroShopScript = shop;
            icon.icon = Sprite("icon", b.transform, ConfigGame.arrNameHero[i]);
            icon.lockIcon = Sprite("lock", b.transform, "lock");
            icon.selectIcon = Sprite("selected", b.transform, "select").gameObject;
            shop.iconHeroShops[i] = icon;
        }
        return go;
    }

    static GameObject GunShop(Transform parent, NotEnoughMoneyPopup notEnoughMoney)
    {
        GameObject go = Obj("gunPopup", parent);
        Transform t = go.transform;
        ControlGunShop shop = go.AddComponent<ControlGunShop>();
        shop.changeToCashShopPopup = notEnoughMoney;
        shop.nameGun = Text("nameGun", t);
        shop.damageS = Bar("damage", t);
        shop.fRateS = Bar("fireRate", t);
        shop.weightS = Bar("weight", t);
        shop.heroBodyList = HeroBodies();
        shop.heroBodyPos = Obj("heroBodyPos", t).transform;
        // Each box is a button carrying a background sprite, with a child "gun" sprite under it.
        // gunBox1 and gunBox2 hold the child sprites, not the buttons.
        shop.gunBox1 = Sprite("gun", Button("box1", t, go, "changeBoxActiveToFristBox").gameObject.AddComponent<tk2dSprite>().transform, "");
        shop.gunBox2 = Sprite("gun", Button("box2", t, go, "changeBoxActiveToSecondBox").gameObject.AddComponent<tk2dSprite>().transform, "");
        shop.fullBuyBtn = Obj("buttons", t);
        Transform buttons = shop.fullBuyBtn.transform;
        // The buy button sits one level deeper than the other buttons, under a "buy" object inside
        // the buttons group.
        shop.buybtn = Button("btnBuy", Obj("buy", buttons).transform, go, "buyGun").gameObject;
        shop.txtGoldBuy = Text("txtGoldBuy", shop.buybtn.transform);
        shop.iconBuy = Sprite("iconBuy", shop.buybtn.transform, "coin");
        shop.updateBtn = Button("btnUpgrade", buttons, go, "Upgrade").gameObject;
        shop.fullBtn = Text("full", buttons).gameObject;
        shop.fullBtn.GetComponent<tk2dTextMesh>().text = "MAX LEVEL";
        shop.fullBulletObject = Button("btnBuyBullet", buttons, go, "buyBullet").gameObject;
        shop.currentBulletNo = Text("currentBulletNo", shop.fullBulletObject.transform);
        shop.costBulletPackNo = Text("costBulletPackNo", shop.fullBulletObject.transform);
        shop.numberBulletInPackNo = Text("numberBulletInPackNo", shop.fullBulletObject.transform);
        shop.typeIconBuyGun = Sprite("icon", shop.fullBulletObject.transform, "coin");
        shop.unlimitBulletBtn = Text("unlimitBullet", buttons).gameObject;
        shop.unlimitBulletBtn.GetComponent<tk2dTextMesh>().text = "UNLIMITED";
        shop.unlockEarlyBtn = Button("btnUnlockEarly", t, go, "unlockEarly").gameObject;
        shop.dayUnlockNormal = Text("dayUnlockNormal", t);
        shop.btnViewVideo = Button("btnViewVideo", t, go, "clickViewVideo").gameObject;
        shop.txtCountVideo = Text("txtCountVideo", shop.btnViewVideo.transform);

        // The upgrade popup is a child of the gun shop with a link back to ControlGunShop. Its old
        // and new bars pair up per stat: damage, fire rate and weight.
        GameObject upgradeGo = Obj("upgradePopup", t);
        UpgradePopup upgrade = upgradeGo.AddComponent<UpgradePopup>();
        upgrade.controlGunShop = shop;
        upgrade.imageSung = Sprite("imageSung", upgradeGo.transform, "");
        upgrade.nameSung = Text("nameSung", upgradeGo.transform);
        upgrade.cost = Text("cost", upgradeGo.transform);
        upgrade.iconCost = Sprite("iconCost", upgradeGo.transform, "coin");
        upgrade.damageOld = Bar("damageOld", upgradeGo.transform);
        upgrade.damageNew = Bar("damageNew", upgradeGo.transform);
        upgrade.fRateOld = Bar("fireRateOld", upgradeGo.transform);
        upgrade.fRateNew = Bar("fireRateNew", upgradeGo.transform);
        upgrade.weightOld = Bar("weightOld", upgradeGo.transform);
        upgrade.weightNew = Bar("weightNew", upgradeGo.transform);
        upgrade.upgradeBtn = Button("btnUpgrade", upgradeGo.transform, upgradeGo, "upgrade").transform;
        Button("btnClose", upgradeGo.transform, upgradeGo, "close");
        shop.upgradePopup = upgrade;

        // The unlock-early popup follows the upgrade popup's layout but has only current-stat bars
        // and a diamond cost icon. Its unlock button names the same "upgrade" method on its own
        // object.
        GameObject earlyGo = Obj("unlockEarlyPopup", t);
        UnlockEarlyPopup early = earlyGo.AddComponent<UnlockEarlyPopup>();
        early.controlGunShop = shop;
        early.imageSung = Sprite("imageSung", earlyGo.transform, "");
        early.nameSung = Text("nameSung", earlyGo.transform);
        early.cost = Text("cost", earlyGo.transform);
        early.iconCost = Sprite("iconCost", earlyGo.transform, "diamond");
        early.damageOld = Bar("damage", earlyGo.transform);
        early.fRateOld = Bar("fireRate", earlyGo.transform);
        early.weightOld = Bar("weight", earlyGo.transform);
        Button("btnUnlock", earlyGo.transform, earlyGo, "upgrade");
        Button("btnClose", earlyGo.transform, earlyGo, "close");
        shop.unlockEarlyPopup = early;

        // Makes one entry per gun, counted by ControlConfigGun.numbGun. Each is a button directly
        // under the shop with id i + 1 and its image read from ConfigGame.arrNameGun[i], so gun id
        // 1 shows arrNameGun[0].
        shop.listItem = new ItemGun[ControlConfigGun.numbGun];
        for (int i = 0; i < shop.listItem.Length; i++)
        {
            GameObject b = Button("gun" + (i + 1), t, null, "click").gameObject;
            ItemGun item = b.AddComponent<ItemGun>();
            item.id = i + 1;
            item.controlGunShop = shop;
            item.bgItemGun = b.AddComponent<tk2dSprite>();
            item.bgItemGun.spriteName = "bg_gun";
            item.imageGun = Sprite("imageGun", b.transform, ConfigGame.arrNameGun[i]);
            item.upgradeGunLevelDisplay = Bar("level", b.transform);
            item.priceBuy = Text("price", b.transform);
            item.iconBuy = Sprite("iconBuy", b.transform, "coin");
            item.gunLock = Sprite("lock", b.transform, "lock");
            item.chamthan = Sprite("equipped", b.transform, "chamthan").gameObject;
            shop.listItem[i] = item;
        }
        return go;
    }
}
