using UnityEngine;
using Xunit;

public class ShopTests
{
    static ItemCashShop cashShop(string sku, int id, out MessagePopupManager messages)
    {
        GameObject sound = new GameObject("SoundManager");
        SoundManager sm = sound.AddComponent<SoundManager>();
        sm.audioMusic = sound.AddComponent<AudioSource>();
        sm.audioSound = sound.AddComponent<AudioSource>();
        new GameObject("AdMob").AddComponent<AdMobControllers>();
        GameObject box = new GameObject("Message");
        GameObject popup = new GameObject("popup");
        popup.transform.SetParent(box.transform);
        box.SetActive(false);
        messages = box.AddComponent<MessagePopupManager>();
        messages.popup = popup;
        messages.messageText = popup.AddComponent<tk2dTextMesh>();
        box.SetActive(true);
        GameObject item = new GameObject(sku);
        item.AddComponent<tk2dSprite>();
        item.AddComponent<BoxCollider>();
        ItemCashShop shop = item.AddComponent<ItemCashShop>();
        shop.id = id;
        Host.Frames(1);
        return shop;
    }

    [Fact]
    public void anUnpaidPurchaseReachesTheFailPathAndCreditsNothing()
    {
        Fresh.Start();
        MessagePopupManager messages;
        ItemCashShop shop = cashShop("coin1", 1, out messages);
        shop.OnBuy();
        Assert.Equal("coin1", InAppBilling.requested[InAppBilling.requested.Count - 1]);
        Assert.Equal("Fail", messages.messageText.text);
        Assert.Equal(0, ConfigGame.getCoin());
        Assert.False(AdMobControllers.isBuying);
    }

    [Fact]
    public void aPaidPurchaseCreditsItsCoins()
    {
        Fresh.Start();
        MessagePopupManager messages;
        ItemCashShop shop = cashShop("gem2", 5, out messages);
        InAppBilling.PayNextPurchaseForTest();
        shop.OnBuy();
        Assert.Equal("Success", messages.messageText.text);
        Assert.Equal(500, ConfigGame.getGem());
    }
}
