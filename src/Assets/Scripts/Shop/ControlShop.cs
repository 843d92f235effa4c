/*
 * Controls the shop scene: it keeps a static instance, loads pack data and switches between tabs
 * whose buttons call openSelectionShop. changePopup turns the tab buttons on or off and asks
 * listItemPackPopup to show the chosen tab's items. Start opens the tab stored in
 * ConfigGame.index_vao_shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlShop : MonoBehaviour {
    public static ControlShop instance;

    public AllInfoPack allInfoPack;

    public ItemTabNew[] arrTabBtn;

    private const string strDataPlayer = "JSON/Shop/InfoItemPackShop";
    public int indexPopup = -1;

    public NotEnoughMoneyPopup changeToCashShopPopup;

    public ListItemPackPopup listItemPackPopup;

    public List<int> listIdDaMua;

    public List<InfoItemPack> listItemPackDacBiet = new List<InfoItemPack>();

    public ItemPack packDacbiet;

    private void Awake() {
        // A newer shop replaces the old static reference; Destroy here removes the older
        // ControlShop component.
        if (ControlShop.instance != null) {
            Destroy(ControlShop.instance);
        }
        ControlShop.instance = this;
    }
    void Start() {

        LockScene.Instance.gameObject.SetActive(false);

        // Pack data may come from a downloaded string instead of the bundled resource; see
        // AllInfoPack.CreateFromJSON.
        allInfoPack = AllInfoPack.CreateFromJSON(strDataPlayer);

        listIdDaMua = ConfigGame.getListIdUnlockPack();

        changePopup(ConfigGame.index_vao_shop);
        // With no special pack, every descendant except objects named bg is hidden.
        // GetComponentsInChildren also returns the root itself, hence the root check.
        if (listItemPackDacBiet.Count > 0) {
            packDacbiet.setInfoItem(listItemPackDacBiet[0]);
        }
        else {
            Transform[] childs = packDacbiet.transform.GetComponentsInChildren<Transform>();
            foreach (Transform i in childs) {
                if (i.name != "bg" && i != packDacbiet.transform) {
                    i.gameObject.SetActive(false);
                }
            }
        }
    }

    void Update() {
    }

    public void changePopup(int indexPopup) {
        // indexPopup starts at -1, so the first call always builds a tab.
        if (this.indexPopup == indexPopup) {
            // nếu là mt cũ thì ko update
            return;
        }

        this.indexPopup = indexPopup;
        // Update nó thành nhìn khác, nhìn cũ.
        for (int i = 0; i < arrTabBtn.Length; i++) {
            if (i == indexPopup) {
                arrTabBtn[i].setOn();
            }
            else {
                arrTabBtn[i].setOff();
            }
        }
        listItemPackPopup.setupItemShop(indexPopup);
    }

    public void openSelectionShop(int indexPopup) {
        changePopup(indexPopup);
    }

    public void backToMapScreen() {
        SoundManager.Instance.soundBtnClick();
        //Load Map sceen
        LockScene.Instance.LoadLevel("MapScreen");
    }

    public void testCoin() {
        // With a shop open, switches to tab 2; otherwise loads the shop scene.
        if (instance != null) {
            instance.changePopup(2);//coin
        }
        else {
            LockScene.Instance.LoadLevel("ShopNewScreen");
        }
    }
    public void testGem() {
        if (instance != null) {
            instance.changePopup(2);//gem
        }
        else {
            LockScene.Instance.LoadLevel("ShopNewScreen");
        }
    }

    public void refestPopup() {
        changePopup(indexPopup);
    }
}
