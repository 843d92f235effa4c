/*
 * One hero icon in the hero shop bar: it forwards clicks to ControlHeroShopScript and shows the
 * tint, current-hero marker and lock state.
 */
using UnityEngine;

public class IconHeroShop : MonoBehaviour {
    
    public int id;
    public ControlHeroShopScript controlHeroShopScript;
    public tk2dSprite icon;
    public tk2dSprite lockIcon;
    public Vector3 firstPositionOfIconHero;
    public GameObject selectIcon;

    // Use this for initialization
    void Start() {
        // The world position saved in Start is the target that moveContentHero scrolls toward.
        firstPositionOfIconHero = this.transform.position;
    }

    public void Click() {
        SoundManager.Instance.soundBtnClick();
        controlHeroShopScript.changeDataView(id);
    }
    /// <summary>
    /// Stores the id and tints the icon white when selected or gray otherwise. It then marks the
    /// current hero and hides the lock once the hero is bought.
    /// </summary>
    public void updateIcon(int id, bool select) {
        this.id = id;
        if (select) {
            icon.color = Color.white;
        }
        else {
            icon.color = Color.gray;
        }
        if (id == ConfigGame.getCurrentHeroId()) {
            selectIcon.SetActive(true);
        }
        else {
            selectIcon.SetActive(false);
        }
        if (SaveLoadStateGame.Instance().dataStateGame.isHeroIsBought(id)) {
            lockIcon.gameObject.SetActive(false);
        }
        else {
            lockIcon.gameObject.SetActive(true);
        }
    }

    public void updateIcon(bool select) {
        updateIcon(id,select);
    }
}
