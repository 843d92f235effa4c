/*
 * Runs the intro screen. On start it hides the persistent loading cover, if there is one, and
 * starts the menu music. Escape opens the quit popup, Play loads MapScreen through LockScene, and
 * Settings opens its popup.
 */
using UnityEngine;

public class IntroScreenControlScript : MonoBehaviour
{
    public GameObject popupSetting;
    public GameObject quitPopup;

    void Start()
    {
        if (LockScene.Instance != null)
        {
            LockScene.Instance.gameObject.SetActive(false);
        }
        SoundManager.Instance.musicMenuMapShop();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitPopup.SetActive(true);
        }
    }
    public void clickPlay()
    {
        SoundManager.Instance.soundBtnClick();
        LockScene.Instance.LoadLevel("MapScreen");
    }
    public void clickSetting()
    {
        popupSetting.SetActive(true);
    }
}
