/*
 * Runs the item shop tab: six item buttons, a detail panel, and four equip slots, where slots 0-2
 * take items below MELEEMECH and slot 3 takes a mech. changeView is the hub: it fills the panel
 * for the chosen item, picks whether to show equip, unequip or neither from the owned count and
 * slot contents, and reloads the slots from the saved list. buy, equip and unEquip change counts
 * or slots, write all four slot ids into the saved game state, save, and call changeView again.
 */
using UnityEngine;

public class ControlItemShop : MonoBehaviour {
    public tk2dTextMesh name;
    public tk2dTextMesh ability;
    public tk2dTextMesh exiten;
    DataCurrentItemInGame dataItemInGame;
    public ItemItemGame[] itemList;
    public int idSelect;
    public GameObject equipBtn;
    public ItemItemInGameSelect[] itemSelectList;
    public ControlShop controlScript;
    public GameObject unEquipBtn;
    // Use this for initialization
    void Start() {
        // When the same object has a RegisControlShopScriptComponent, it supplies the ControlShop
        // used for the not-enough-money popup.
        RegisControlShopScriptComponent register = GetComponent<RegisControlShopScriptComponent>();
        if (register != null) {
            controlScript = register.shopControl;
        }
        dataItemInGame = ConfigGame.getSoLuongItemInGame();
        changeView(itemList[0]);
        updateItemSelectList();
    }

    void updateItemSelectList() {
    }

    public void changeView(DataCurrentItemInGame.DATAITEMINGAME type) {
        // NONE comes from empty slots and is ignored; other types index itemList by their enum
        // value.
        if (type != DataCurrentItemInGame.DATAITEMINGAME.NONE) {
            changeView(itemList[(int)type]);
        }
    }

    public void changeView(ItemItemGame item) {
        for (int i = 0; i < itemList.GetLength(0); i++) {
            if ((int)(item.id) == i) {
                idSelect = (int)item.id;
                name.text = item.getModel().name;
                ability.text = "" + item.getModel().decsEn;
                exiten.text = "HAVING: " + dataItemInGame.getItemNo(item.id);
                item.setActive();
                // An owned count of 0 hides both buttons; otherwise the slot group decides.
                if (dataItemInGame.getItemNo(item.id) > 0) {
                    if (item.id < DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH) {
                        // isAllSlotUsed stays true only if none of slots 0-2 is NONE; e.g. slots
                        // HP, DEF, NONE give false, so an unequipped item of that group gets the
                        // equip button.
                        bool isAllSlotUsed = true;
                        bool isCheckEquipOfItem = false;
                        for (int j = 0; j < 3; j++) {
                            if (itemSelectList[j].type == DataCurrentItemInGame.DATAITEMINGAME.NONE)
                                isAllSlotUsed = false;
                            if (itemSelectList[j].type == item.id) {
                                isCheckEquipOfItem = true;
                            }
                        }

                        if (isAllSlotUsed) {
                            if (isCheckEquipOfItem) {
                                displayUnEquipBtn();
                            }
                            else {
                                disableEquipBtn();
                            }

                        }
                        else {
                            if (isCheckEquipOfItem) {
                                displayUnEquipBtn();
                            }
                            else {
                                displayEquipBtn();
                            }
                        }
                    }
                    else {
                        // Mechs share slot 3: an empty slot shows equip, this mech shows unequip,
                        // and a different mech shows neither.
                        if (itemSelectList[3].type == DataCurrentItemInGame.DATAITEMINGAME.NONE) {
                            displayEquipBtn();
                        }
                        else if (itemSelectList[3].type == item.id) {
                            displayUnEquipBtn();
                        }
                        else {
                            disableEquipBtn();
                        }
                    }
                }
                else {
                    disableEquipBtn();
                }
            }
            else {
                itemList[i].setDeActive();
            }

        }
        // Slots are rebuilt from the saved list after the buttons are chosen, so the button choice
        // uses the slot types as they stood before this call.
        for (int i = 0; i < itemSelectList.GetLength(0); i++) {
            itemSelectList[i].setup(SaveLoadStateGame.Instance().dataStateGame.listItemSelectInGame[i]);
        }
        for (int i = 0; i < 6; i++) {
            itemList[i].setSelect();
        }
    }

    void disableEquipBtn() {
        equipBtn.gameObject.SetActive(false);
        unEquipBtn.gameObject.SetActive(false);
    }

    void displayEquipBtn() {
        equipBtn.gameObject.SetActive(true);
        unEquipBtn.gameObject.SetActive(false);
    }

    void displayUnEquipBtn() {
        equipBtn.gameObject.SetActive(false);
        unEquipBtn.gameObject.SetActive(true);
    }

    public void unEquip() {
        SoundManager.Instance.soundBtnClick();
        for (int i = 0; i < 4; i++) {
            // Clears the first slot holding the selected item's id, then copies all four slot ids,
            // with -1 for empty, into the saved list.
            if (itemSelectList[i].id == (int)(itemList[idSelect].id)) {
                itemSelectList[i].id = -1;
                itemSelectList[i].setup(-1);
                break;
            }
        }
        for (int i = 0; i < 4; i++) {
            SaveLoadStateGame.Instance().dataStateGame.listItemSelectInGame[i] = itemSelectList[i].id;
        }
        ConfigGame.Save();
        changeView(itemList[idSelect]);
    }

    public void buy() {
        // Items cost coins only. On success the new count is saved, the item is equipped at once
        // and an analytics event is sent.
        if (ConfigGame.getCoin() >= (itemList[idSelect].model.price)) {
            ConfigGame.subCoin(itemList[idSelect].model.price);
            dataItemInGame.addItemNo(itemList[idSelect].id);
            dataItemInGame.Save();
            changeView(itemList[idSelect]);
            equip();
            SA.Analytics.Google.Manager.Client.SendEventHit("Item", "Buy", itemList[idSelect].model.name, 1, false);
        }
        else {
            SoundManager.Instance.soundBtnClick();
            controlScript.changeToCashShopPopup.show(false);
        }
    }

    public void equip() {
        SoundManager.Instance.soundBtnClick();
        // A non-mech item goes to the first empty slot of 0-2 unless it is already equipped; with
        // no empty slot nothing changes. Mechs overwrite slot 3.
        if (itemList[idSelect].id < DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH) {
            int slot = 0;
            bool isFullSlot = false;
            for (int i = 0; i < 3; i++) {
                if (itemList[idSelect].id == itemSelectList[i].type) {
                    isFullSlot = true;
                }
            }
            if (!isFullSlot)
                for (int i = 0; i < 3; i++) {
                    if (itemSelectList[i].type == DataCurrentItemInGame.DATAITEMINGAME.NONE) {
                        slot = i;

                        itemSelectList[i].setup((int)itemList[idSelect].id);
                        break;
                    }
                }
        }
        else {
            itemSelectList[3].setup((int)itemList[idSelect].id);
        }

        for (int i = 0; i < 4; i++) {
            SaveLoadStateGame.Instance().dataStateGame.listItemSelectInGame[i] = itemSelectList[i].id;
        }

        ConfigGame.Save();
        changeView(itemList[idSelect]);
    }
}
