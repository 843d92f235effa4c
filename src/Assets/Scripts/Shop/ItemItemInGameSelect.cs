/*
 * One equip slot in the item shop: setup turns a saved int id into a type and sprite, and clicking
 * opens that item in ControlItemShop.
 */
using UnityEngine;

public class ItemItemInGameSelect : MonoBehaviour {
    //0: hp,1: defend,2: power,3: Speed,4 : Melee Mech,5: Range Mech
    public int id;
    public tk2dSprite imageItem;
    public tk2dSprite imageBg;
    public ControlItemShop control;
    public int pos;
    public DataCurrentItemInGame.DATAITEMINGAME type;
    /// <summary>
    /// -1 empties the slot and disables its collider so it takes no clicks; 0-5 map to HP, DEF,
    /// POWER, SPEED, MELEEMECH and RANGEDMECH. Any other id shows the image and enables the
    /// collider but keeps the previous type and sprite.
    /// </summary>
    public void setup(int id) {
        this.id = id;
        if (id == -1) {
            imageItem.gameObject.SetActive(false);
            gameObject.GetComponent<Collider>().enabled = false;
            type = DataCurrentItemInGame.DATAITEMINGAME.NONE;
        }
        else {
            imageItem.gameObject.SetActive(true);
            gameObject.GetComponent<Collider>().enabled = true;
            if (id == 0) {
                type = DataCurrentItemInGame.DATAITEMINGAME.HP;
                imageItem.SetSprite("hp_potion");
            }
            else if (id == 1) {
                type = DataCurrentItemInGame.DATAITEMINGAME.DEF;
                imageItem.SetSprite("cloth");
            }
            else if (id == 2) {
                type = DataCurrentItemInGame.DATAITEMINGAME.POWER;
                imageItem.SetSprite("hand_box");
            }
            else if (id == 3) {
                type = DataCurrentItemInGame.DATAITEMINGAME.SPEED;
                imageItem.SetSprite("shoes");
            }
            else if (id == 4) {
                type = DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH;
                imageItem.SetSprite("mecha1");
            }
            else if (id == 5) {
                type = DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH;
                imageItem.SetSprite("mecha2");
            }
        }

    }
    public void setActive(int id) {
        imageBg.color = Color.white;
    }

    public void setDeActive(int id) {
        imageBg.color = Color.gray;
    }

    public void click() {
        SoundManager.Instance.soundBtnClick();
        // Opens the slot's item; changeView ignores NONE.
        control.changeView(type);
    }
}
