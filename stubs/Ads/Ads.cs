// Stand-in for the ad network (rewarded videos, interstitials) and the app store's in-app billing.
// Videos are always ready and play to their end. A purchase answers unpaid; only a test's own call to
// InAppBilling.PayNextPurchaseForTest makes the next one paid.
using System;
using System.Collections.Generic;

public static class AdService
{
    public static bool IsRewardedVideoReady() { return true; }
    public static void ShowRewardedVideo(Action<bool> finished) { finished(true); }
    public static void ShowInterstitial() { }
}

public static class InAppBilling
{
    static bool paidForTest;
    public static List<string> requested = new List<string>();
    public static void PayNextPurchaseForTest() { paidForTest = true; }
    public static void Purchase(string sku, Action<bool> answer)
    {
        requested.Add(sku);
        bool paid = paidForTest;
        paidForTest = false;
        answer(paid);
    }
}

public static class FacebookSignIn
{
    public static void LogIn(Action<bool> answer) { answer(false); }
}
