// The ShopNewScreen scene: ControlShop with its three tabs (packs, item shop, cash shop), the special pack
// card, the not-enough-money popup, and the first-buy offer the cash shop shows once.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Puts ControlShop on the ShopScreen root. Its pack, item and cash popups are created under a
    /// ListItemPackPopup child of that root.
    /// </summary>
    static void ShopNewScreen()
    {
        GameObject root = ShopScreen("ShopNewScreen");
        Transform t = root.transform;
        ControlShop shop = root.AddComponent<ControlShop>();
        shop.changeToCashShopPopup = NotEnoughMoney(t);
        shop.arrTabBtn = Tabs(t, "tabPack", "tabItem", "tabCash");
        // Tabs get their back-reference through controlShopNew here, not through controlInventory
        // as in Inventory.
        foreach (ItemTabNew tab in shop.arrTabBtn) tab.controlShopNew = shop;
        shop.packDacbiet = PackCard("packDacbiet", t);
        // The background sprite is a child of the special pack card, so it moves with the card.
        Sprite("bg", shop.packDacbiet.transform, "bg_pack");

        ListItemPackPopup list = Obj("list", t).AddComponent<ListItemPackPopup>();
        shop.listItemPackPopup = list;
        GameObject packs = Obj("packPopup", list.transform);
        list.itemPacks = new ItemPack[3];
        // Makes three pack cards, pack1 to pack3, under packPopup, stored at indexes 0 to 2.
        for (int i = 0; i < 3; i++) list.itemPacks[i] = PackCard("pack" + (i + 1), packs.transform);
        // The popups are listed in the same order as the tabs made above: packs, items, cash.
        list.popups = new GameObject[] { packs, ItemShop(list.transform, shop), CashShop(list.transform, shop) };
    }

    static GameObject ItemShop(Transform parent, ControlShop shop)
    {
        GameObject go = Obj("itemPopup", parent);
        Transform t = go.transform;
        go.AddComponent<RegisControlShopScriptComponent>().shopControl = shop;
        ControlItemShop items = go.AddComponent<ControlItemShop>();
        items.name = Text("name", t);
        items.ability = Text("ability", t);
        items.exiten = Text("having", t);
        Button("btnBuy", t, go, "buy");
        items.equipBtn = Button("btnEquip", t, go, "equip").gameObject;
        items.unEquipBtn = Button("btnUnEquip", t, go, "unEquip").gameObject;
        items.itemList = new ItemItemGame[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject b = Button("item" + (i + 1), t, null, "click").gameObject;
            ItemItemGame item = b.AddComponent<ItemItemGame>();
            // id is i cast to DATAITEMINGAME, and the box sprite name is "box_" followed by that
            // enum value's name. So item1 uses the member with value 0.
            item.id = (DataCurrentItemInGame.DATAITEMINGAME)i;
            item.control = items;
            item.price = Text("price", b.transform);
            item.bgBox = b.AddComponent<tk2dSprite>();
            item.bgBox.spriteName = "box_" + item.id;
            item.iconSelect = Sprite("selected", b.transform, "select").gameObject;
            items.itemList[i] = item;
        }
        items.itemSelectList = new ItemItemInGameSelect[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject b = Button("slot" + (i + 1), t, null, "click").gameObject;
            ItemItemInGameSelect slot = b.AddComponent<ItemItemInGameSelect>();
            slot.control = items;
            // Slot pos is 0-based, so slot1 has pos 0.
            slot.pos = i;
            slot.imageBg = b.AddComponent<tk2dSprite>();
            slot.imageBg.spriteName = "slot";
            slot.imageItem = Sprite("image", b.transform, "");
            items.itemSelectList[i] = slot;
        }
        return go;
    }

    static GameObject CashShop(Transform parent, ControlShop shop)
    {
        GameObject go = Obj("cashPopup", parent);
        go.AddComponent<RegisControlShopScriptComponent>().shopControl = shop;
        go.AddComponent<ControlCashShop>().FirstBuyAdModel = PlayerLoop.AsAsset(FirstBuyAd);
        string[] skus = { "coin1", "coin2", "coin3", "gem1", "gem2", "gem3" };
        // Cash items take ids 1 to 6 in sku order, from coin1 = 1 through gem3 = 6. Each button's
        // sprite name equals its sku.
        for (int i = 0; i < 6; i++) CashItem(skus[i], i + 1, go.transform);
        return go;
    }

    static ItemCashShop CashItem(string name, int id, Transform parent)
    {
        GameObject b = Button(name, parent, null, "OnBuy").gameObject;
        b.AddComponent<tk2dSprite>().spriteName = name;
        ItemCashShop item = b.AddComponent<ItemCashShop>();
        item.id = id;
        return item;
    }

    // The first-buy offer: the starter pack (store item pack1).
    static GameObject FirstBuyAd()
    {
        // Built as a cash item with id 7, which follows the six skus. It has no parent and uses
        // the sprite "FirstBuyAd".
        return CashItem("FirstBuyAd", 7, null).gameObject;
    }
}
