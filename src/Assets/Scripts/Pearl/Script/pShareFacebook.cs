/*
 * Both actions first sign in to Facebook through FacebookSignIn and show a "login failed" message
 * when sign-in does not succeed. After a successful sign-in, sharing clears the saved
 * shareFacebook flag, calls ConfigGame.Save and has the popup recheck its buttons. Inviting does
 * nothing more.
 */
using UnityEngine;

/// <summary>
/// pShareFacebook.cs
/// Shares the game or invites friends on Facebook once the player is signed in.
/// </summary>
public class pShareFacebook : MonoBehaviour
{
    public static pShareFacebook Instance;

    void Awake()
    {
        Instance = this;
    }

    public void shareFacebook(FacebookPopup popup)
    {
        FacebookSignIn.LogIn(signedIn =>
        {
            if (!signedIn)
            {
                MessagePopupManager.Instance.showMessage("Facebook login failed", false);
                return;
            }
            SaveLoadStateGame.Instance().dataStateGame.shareFacebook = false;
            ConfigGame.Save();
            popup.checkBtn();
        });
    }

    public void inviteFriend(FacebookPopup popup)
    {
        FacebookSignIn.LogIn(signedIn =>
        {
            if (!signedIn)
            {
                MessagePopupManager.Instance.showMessage("Facebook login failed", false);
            }
        });
    }
}
