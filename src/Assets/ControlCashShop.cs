/*
 * Runs once on start: takes the shop controller from a sibling RegisControlShopScriptComponent
 * when one exists, then shows the first-buy ad prefab only if Prefs has no record of it having
 * appeared yet.
 */
using UnityEngine;

public class ControlCashShop : MonoBehaviour {

    public ControlShop controlScript;

    public GameObject FirstBuyAdModel;

    // Use this for initialization
    void Start () {
        RegisControlShopScriptComponent shopScript = GetComponent<RegisControlShopScriptComponent>();
        if (shopScript != null)
        {
            this.controlScript = shopScript.shopControl;
        }

        if(!Prefs.Instance().isHadAppearBuyFirstPack())
        {
            Debug.Log("Cash shop: appert buy first back ");

            GameObject obj = Instantiate(FirstBuyAdModel, new Vector3(640, 360, -31), Quaternion.identity);
            // Parenting the ad to this shop makes it a child of the shop's hierarchy; it is placed
            // at a fixed world position with z -31.
            obj.transform.parent = transform;

            // Recorded right after spawning, so each later start takes the else branch and the ad
            // never shows again.
            Prefs.Instance().setHadAppearBuyFirstPack();
        }
        else
        {
            Debug.Log("no : Cash shop: appert buy first back ");
        }
	}
}
