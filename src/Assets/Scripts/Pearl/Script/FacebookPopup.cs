/*
 * Runs the Facebook popup. checkBtn enables the share button only while the saved shareFacebook
 * value is true. The share and invite actions both hand this popup to pShareFacebook.Instance.
 */
using UnityEngine;

public class FacebookPopup : MonoBehaviour {

    public tk2dSprite shareFacebookBtn;

    /// <summary>
    /// The flag is static, so it outlives any one popup. It is set before inviteFriend is called
    /// and is never cleared here.
    /// </summary>
    public static bool isClickInviteFriend = false;
    

	// Use this for initialization
	void Start () {
	   checkBtn(); 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void checkBtn()
    {
        if (SaveLoadStateGame.Instance().dataStateGame.shareFacebook == true)
        {
			shareFacebookBtn.color = Color.white;
            shareFacebookBtn.GetComponent<Collider>().enabled = true;
        } else
        {
			shareFacebookBtn.color = Color.gray;
            shareFacebookBtn.GetComponent<Collider>().enabled = false;
        }
    }

    public void shareImage()
    {
        pShareFacebook.Instance.shareFacebook(this);
    }

    public void inviteFriend()
    {
        isClickInviteFriend = true;
        pShareFacebook.Instance.inviteFriend(this);
    }
}
