using UnityEngine;

/// <summary>
/// NotEnoughMoneyPopup.cs
/// Tells the player that coins or gems are short, and offers the cash shop (tab 2 of ShopNewScreen).
/// </summary>
public class NotEnoughMoneyPopup : MonoBehaviour {
    public tk2dTextMesh message;
    public bool isGem;

    public void show(bool isGem) {
        this.isGem = isGem;
        message.text = isGem ? "NOT ENOUGH GEMS" : "NOT ENOUGH COINS";
        gameObject.SetActive(true);
    }

    public void goToCashShop() {
        SoundManager.Instance.soundBtnClick();
        gameObject.SetActive(false);
        ConfigGame.index_vao_shop = 2;
        if (ControlShop.instance != null) {
            ControlShop.instance.changePopup(2);
        }
        else {
            LockScene.Instance.LoadLevel("ShopNewScreen");
        }
    }

    public void close() {
        SoundManager.Instance.soundBtnClick();
        gameObject.SetActive(false);
    }
}
