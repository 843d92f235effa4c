/*
 * On start, fills its ItemPack with one special pack chosen at random from Config.listSpecialPack.
 * An empty list leaves the pack unchanged.
 */
using UnityEngine;

public class SpecialPackShop : MonoBehaviour {

    public ItemPack itemPack;
	// Use this for initialization
	void Start () {
        InitPackShop();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void InitPackShop()
    {
        if (Config.listSpecialPack.Count > 0)
        {
            // Random.Range with int bounds excludes the maximum, so rd is always a valid index
            // from 0 to Count-1.
            int rd = UnityEngine.Random.Range(0, Config.listSpecialPack.Count);

            this.InitInfo(Config.listSpecialPack[rd]);
        }
    }

    public void InitInfo(InfoItemPack infoPack)
    {
        this.itemPack.setInfoItem(infoPack);
    }
}
