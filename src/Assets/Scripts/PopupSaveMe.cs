/*
 * Shows the revive popup with either the video button or the use-item button, as chosen by
 * activePopup; going back closes it and lets the player die.
 */
using UnityEngine;

public class PopupSaveMe : MonoBehaviour {
  public GameObject btnSaveMe;
  public GameObject btnUseItem;
  public tk2dTextMesh txtNote;

  // Use this for initialization
  void Start() {
    
  }

  public void activePopup(bool isVideo) {
    txtNote.gameObject.SetActive(false);
    gameObject.SetActive(true);
    if (isVideo) {
      btnSaveMe.SetActive(true);
      btnUseItem.SetActive(false);
    } else {
      btnSaveMe.SetActive(false);
      btnUseItem.SetActive(true);
    }
  }
	
  // Update is called once per frame
  void Update() {
  	
  }

  void clickBack() {
    gameObject.SetActive(false);
    MainGamePlay.Instance.controlPlayer.actionDieLuon();
  }

  void clickSave() {
    btnSaveMe.SetActive(false);
  }

  void clickUseItem() {
    // Only with a revive item in stock: the revive call runs, one item is used and the button
    // hides; otherwise the note is shown.
    if (ConfigGame.getItemHoiSinh() > 0) {
      MainGamePlay.Instance.getAdsRewardVideo_SaveMe();
      ConfigGame.addItemHoiSinh(-1);
      btnSaveMe.SetActive(false);
    } else {
      txtNote.gameObject.SetActive(true);
    }
  }
}
