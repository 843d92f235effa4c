/*
 * A shop entry whose id picks the store product. Tapping it starts an in-app purchase through
 * AdMobControllers and registers this entry as the buyer, so the purchase result comes back
 * through OnSuccess or OnFail. Id 7 is a one-time special pack. Once Prefs records it as bought,
 * the entry is grayed and its collider turned off, both at start and after a successful purchase.
 */
using UnityEngine;

public class ItemCashShop : MonoBehaviour, InAppPInterface
{
    public int id;
    public string name;
    // Use this for initialization
    void Start()
    {
        // change pack1 special to gray to
        if (id == 7 &&
            Prefs.Instance().isHadBuyFirstSpecialPack1())
        {
            // The special pack is already owned, so it is grayed out and its collider is turned
            // off, and taps no longer reach OnBuy.
            GetComponent<tk2dSprite>().color = Color.gray;
            GetComponent<Collider>().enabled = false;
            return;
        }


    }

    public void OnBuy()
    {
        SoundManager.Instance.soundBtnClick();

        if (AdMobControllers.Instance != null)
        {
            // The flag is reset before every new purchase, and the buyer reference is replaced, so
            // only the most recently tapped entry receives the result.
            AdMobControllers.isBuying = false;
            // Registering this entry as the buyer lets the purchase controller call back OnSuccess
            // or OnFail on it through InAppPInterface.
            AdMobControllers.Instance.buyer = this;

            // show messag please
            MessagePopupManager.Instance.showMessage("Please wait!", true, false);

            // The "Please wait!" popup is already showing at this point, but ids outside 1 to 7
            // match no branch and start no purchase.
            string mess = string.Empty;

            if (id == 1)
            {
                AdMobControllers.Instance.BuyItemInApp("coin1");
                mess = "coin1";
            }
            else if (id == 2)
            {
                AdMobControllers.Instance.BuyItemInApp("coin2");
                mess = "coin2";
				mess = "coin2";
			}
            else if (id == 3)
            {
                AdMobControllers.Instance.BuyItemInApp("coin3");
                mess = "coin3";
				mess = "coin3";
            }
            else if (id == 4)
            {
                AdMobControllers.Instance.BuyItemInApp("gem1");
                mess = "gem1";
				mess = "gem1";
            }
            else if (id == 5)
            {
                AdMobControllers.Instance.BuyItemInApp("gem2");
                mess = "gem2";
				mess = "gem2";
            }
            else if (id == 6)
            {
                AdMobControllers.Instance.BuyItemInApp("gem3");
                mess = "gem3";
				mess = "gem3";
            }
            else if (id == 7)
            {
                AdMobControllers.Instance.BuyItemInApp("pack1");
                mess = "pack1";
				mess = "pack1";
            }
        }
        else
        {
            // With no purchase controller in the scene, no purchase can start, so the user gets an
            // error popup instead.
            MessagePopupManager.Instance.showMessage("Sorry, We have some error!", false);
        }
    }

    public void OnSuccess()
    {
        MessagePopupManager.Instance.showMessage("Success", false);

        // This tests the persisted flag rather than id, so any entry whose purchase succeeds grays
        // itself out once the special pack is recorded as bought.
        if (Prefs.Instance().isHadBuyFirstSpecialPack1())
        {
            GetComponent<tk2dSprite>().color = Color.gray;
            GetComponent<Collider>().enabled = false;
        }
    }

    public void OnFail()
    {
        MessagePopupManager.Instance.showMessage("Fail", false);
    }

    /// <summary>
    /// The string overloads ignore their message and show the same popups as the parameterless
    /// ones.
    /// </summary>
    public void OnSuccess(string mess)
    {
        MessagePopupManager.Instance.showMessage("Success", false);
    }

    public void OnFail(string mess)
    {
        MessagePopupManager.Instance.showMessage("Fail", false);
    }
}
