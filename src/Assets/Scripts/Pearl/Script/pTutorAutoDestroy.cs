using UnityEngine;

/// <summary>
/// pTutorAutoDestroy.cs
/// The hand of the first campaign popup's tutorial: a click on it (or the time running out) brings the
/// play button forward and removes the hand.
/// </summary>
public class pTutorAutoDestroy : MonoBehaviour
{
    public float timeDestroy = 3f;
    CampaignPopupManager campaignPopupManager;

    public void regisTutor2(CampaignPopupManager campaignPopupManager)
    {
        this.campaignPopupManager = campaignPopupManager;
        Invoke("click", timeDestroy);
    }

    public void click()
    {
        CancelInvoke("click");
        if (campaignPopupManager != null)
        {
            campaignPopupManager.clickTutor2();
        }
        Destroy(gameObject);
    }
}
