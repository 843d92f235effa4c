/*
 * Fills a pack card's texts from an InfoItemPack and starts that pack's purchase. OnBuy shows a
 * wait message, registers this card as the store's buyer, then buys info.inappID. AdMobControllers
 * credits the contents, and the card only answers with a "Success" or "Fail" message. The
 * no-argument callbacks forward to the string ones with the pack's inappID.
 */
using UnityEngine;

/// <summary>
/// ItemPack.cs
/// A pack card: its title, contents and price; buying it goes through the store, which credits the contents.
/// </summary>
public class ItemPack : MonoBehaviour, InAppPInterface {
    public tk2dTextMesh title;
    public tk2dTextMesh contents;
    public tk2dTextMesh price;
    public InfoItemPack info;

    public void setInfoItem(InfoItemPack info) {
        this.info = info;
        title.text = info.title;
        // For example, goldThem 5000 and cashThem 50 read "5000 COINS + 50 GEMS".
        contents.text = info.goldThem + " COINS + " + info.cashThem + " GEMS";
        price.text = "$" + info.giaMua;
    }

    public void OnBuy() {
        SoundManager.Instance.soundBtnClick();
        MessagePopupManager.Instance.showMessage("Please wait!", true, false);
        // The store's callback reports to whatever buyer is registered when it answers, so this
        // card must be set before buying.
        AdMobControllers.Instance.buyer = this;
        AdMobControllers.Instance.BuyItemInApp(info.inappID);
    }

    public void OnSuccess() {
        OnSuccess(info.inappID);
    }

    public void OnSuccess(string mess) {
        MessagePopupManager.Instance.showMessage("Success", false);
    }

    public void OnFail() {
        OnFail(info.inappID);
    }

    public void OnFail(string mess) {
        MessagePopupManager.Instance.showMessage("Fail", false);
    }
}
