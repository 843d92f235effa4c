/*
 * One buy button in the item shop: it loads its config, shows the price and forwards clicks to
 * ControlItemShop.changeView.
 */
using UnityEngine;

public class ItemItemGame : MonoBehaviour {
    public DataCurrentItemInGame.DATAITEMINGAME id;
    public ControlItemShop control;
    public ModelConfigItemGame model;
    public tk2dTextMesh price;
    public tk2dSprite bgBox;
    public GameObject iconSelect;
    // Use this for initialization
    void Start() {
        // Config ids are the enum value plus 1.
        model = ControlConfigItemGame.getData((int)id + 1);
        price.text = "" + model.price + "";
    }

    

    public void click() {
        SoundManager.Instance.soundBtnClick();
        control.changeView(this);
    }

    public void setActive() {
        bgBox.color = Color.white;
    }

    public void setDeActive() {
        bgBox.color = Color.gray;
    }

    public void setSelect() {
        // Shows the selected marker when this id appears among the active entries of the item
        // data.
        DataCurrentItemInGame dataItemInGame = ConfigGame.getSoLuongItemInGame();
        bool isSelect = false;
        for (int i = 0; i < dataItemInGame.arrayActive.GetLength(0); i++) {
            if (id == dataItemInGame.listActive[i]) {
                isSelect = true;
            }
        }
        if (isSelect) {
            iconSelect.gameObject.SetActive(true);
        }
        else {
            iconSelect.gameObject.SetActive(false);
        }
    }

    public ModelConfigItemGame getModel() {
        // Loads on demand, since ControlItemShop.Start can call changeView before this Start has
        // run.
        if (model == null) {
            model = ControlConfigItemGame.getData((int)id + 1);
        }
        return model;
    }
}
