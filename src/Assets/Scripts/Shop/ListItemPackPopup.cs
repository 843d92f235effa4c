using UnityEngine;

/// <summary>
/// ListItemPackPopup.cs
/// The body of the shop screen under its tabs: the pack list (tab 0) fills its cards from the packs (the
/// 120-hours pack while it is not bought); each other tab shows its own popup (item shop, cash shop). The special
/// packs not yet bought are collected whatever the tab.
/// </summary>
public class ListItemPackPopup : MonoBehaviour {
    public GameObject[] popups;
    public ItemPack[] itemPacks;

    public void setupItemShop(int indexPopup) {
        for (int i = 0; i < popups.Length; i++) {
            popups[i].SetActive(i == indexPopup);
        }
        ControlShop.instance.listItemPackDacBiet.Clear();
        int n = 0;
        foreach (InfoItemPack info in ControlShop.instance.allInfoPack.AllInfoItemPack) {
            bool daMua = ControlShop.instance.listIdDaMua.Contains(info.id);
            if (info.type == 0 && !daMua) {
                ControlShop.instance.listItemPackDacBiet.Add(info);
            }
            else if (indexPopup == 0 && (info.type == 1 || info.type == 3 && !daMua) && n < itemPacks.Length) {
                itemPacks[n].gameObject.SetActive(true);
                itemPacks[n].setInfoItem(info);
                n++;
            }
        }
        for (; n < itemPacks.Length; n++) {
            itemPacks[n].gameObject.SetActive(false);
        }
    }
}
