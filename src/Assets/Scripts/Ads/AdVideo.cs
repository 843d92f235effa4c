using UnityEngine;

/// <summary>
/// AdVideo.cs
/// Whether a rewarded video can be shown now.
/// </summary>
public class AdVideo : MonoBehaviour
{
    public static AdVideo Instance;

    public bool IsVideoAdReady
    {
        get { return AdService.IsRewardedVideoReady(); }
    }

    void Awake()
    {
        Instance = this;
    }
}
