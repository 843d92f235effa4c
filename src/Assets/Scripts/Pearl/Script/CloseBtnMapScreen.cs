/*
 * Passes a close request on to a PopupManager that is set in the inspector or through
 * regisPopupManager. When none is set, close does nothing.
 */
using UnityEngine;

public class CloseBtnMapScreen : MonoBehaviour {

    public PopupManager popupManager;
   
	public void close () {
        if (popupManager != null)
        {
            popupManager.close();
        }
	}

    public void regisPopupManager(PopupManager popupManager)
    {
        this.popupManager = popupManager;
        
    }
}
