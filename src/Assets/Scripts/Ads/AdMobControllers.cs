using UnityEngine;

/// <summary>
/// AdMobControllers.cs
/// Buys in-app items through the store and credits what each one gives; the buyer is told how it went (a pack's
/// buyer with OnSuccess()).
/// </summary>
public class AdMobControllers : MonoBehaviour
{
    public static AdMobControllers Instance;
    public static bool isBuying;
    public InAppPInterface buyer;

    public string[] skuCoin = { "coin1", "coin2", "coin3" };
    public int[] coinOfSku = { 100000, 500000, 1200000 };
    public string[] skuGem = { "gem1", "gem2", "gem3" };
    public int[] gemOfSku = { 100, 500, 1200 };

    void Awake()
    {
        Instance = this;
    }

    public void BuyItemInApp(string sku)
    {
        isBuying = true;
        InAppBilling.Purchase(sku, paid =>
        {
            isBuying = false;
            if (paid)
            {
                bool pack = credit(sku);
                if (buyer != null && pack) buyer.OnSuccess();
                else if (buyer != null) buyer.OnSuccess(sku);
            }
            else if (buyer != null)
            {
                buyer.OnFail(sku);
            }
        });
    }

    // coins and gems by sku; a pack gives what the pack list holds for its inappID
    bool credit(string sku)
    {
        for (int i = 0; i < skuCoin.Length; i++)
        {
            if (skuCoin[i] == sku) ConfigGame.tangCoin(coinOfSku[i]);
            if (skuGem[i] == sku) ConfigGame.tangGem(gemOfSku[i]);
        }
        bool pack = false;
        foreach (InfoItemPack info in AllInfoPack.CreateFromJSON("JSON/Shop/InfoItemPackShop").AllInfoItemPack)
        {
            if (info.inappID != sku) continue;
            ConfigGame.tangCoin(info.goldThem);
            ConfigGame.tangGem(info.cashThem);
            ConfigGame.setUnlockPack(info.id);
            pack = true;
        }
        if (sku == "pack1")
        {
            Prefs.Instance().setHadBuyFirstPack();
            Prefs.Instance().setHadBuyFirstSpecialPack1();
        }
        ConfigGame.Save();
        return pack;
    }
}
