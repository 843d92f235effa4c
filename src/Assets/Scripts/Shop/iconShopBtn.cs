/*
 * A shop tab button: setOn and setOff swap its two sprites, and click opens tab id in ControlShop.
 */
using UnityEngine;

public class iconShopBtn : MonoBehaviour {
    public tk2dSprite on;
    public tk2dSprite off;
    public int id;
    public ControlShop control;
    public void setOn()
    {
        on.gameObject.SetActive(true);
        off.gameObject.SetActive(false);
    }

    public void setOff()
    {
        on.gameObject.SetActive(false);
        off.gameObject.SetActive(true);
    }
    public void click()
    {
        SoundManager.Instance.soundBtnClick();
        control.openSelectionShop(id);
    }
}
