using UnityEngine;

/// <summary>
/// ListItemPackPopup.cs
/// The body of the shop screen under its tabs: the pack list (tab 0) fills its cards from the packs not yet
/// bought; each other tab shows its own popup (item shop, cash shop).
/// </summary>
public class ListItemPackPopup : MonoBehaviour
{
    public GameObject[] popups;
    public ItemPack[] itemPacks;

    public void setupItemShop(int indexPopup)
    {
        for (int i = 0; i < popups.Length; i++)
        {
            popups[i].SetActive(i == indexPopup);
        }
        if (indexPopup != 0)
        {
            return;
        }
        int n = 0;
        foreach (InfoItemPack info in ControlShop.instance.allInfoPack.AllInfoItemPack)
        {
            if (info.type == 0 && !ControlShop.instance.listIdDaMua.Contains(info.id))
            {
                ControlShop.instance.listItemPackDacBiet.Add(info);
            }
            else if (info.type == 1 && n < itemPacks.Length)
            {
                itemPacks[n].gameObject.SetActive(true);
                itemPacks[n].setInfoItem(info);
                n++;
            }
        }
        for (; n < itemPacks.Length; n++)
        {
            itemPacks[n].gameObject.SetActive(false);
        }
    }
}
