using UnityEngine;

/// <summary>
/// AdsCtr.cs
/// Shows ads and hands each finished rewarded video to what it pays for:
/// 1 the x2 reward of a won day, 2 a video towards a gun, 3 a video towards a hero.
/// </summary>
public class AdsCtr : MonoBehaviour
{
    public static AdsCtr Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowRewardedVideoAd(int typeReward)
    {
        AdService.ShowRewardedVideo(finished =>
        {
            if (!finished) return;
            if (typeReward == 1) MainGamePlay.Instance.rewardX2Succ();
            else if (typeReward == 2) ControlInventory.instance.sussecfullViewBuyGun();
            else if (typeReward == 3) ControlInventory.instance.sussecfullViewBuyHero();
            ConfigGame.Save();
        });
    }

    public void ShowInterstitialAd()
    {
        AdService.ShowInterstitial();
    }

    public bool checkVideoReadyBuyGun()
    {
        return AdService.IsRewardedVideoReady();
    }

    public bool checkVideoReadyBuyHero()
    {
        return AdService.IsRewardedVideoReady();
    }
}
