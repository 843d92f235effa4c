using UnityEngine;

public class NotAvailable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowNotAvailable()
    {
        // Shows the localized "NotAvailable" text in ThongBao's info popup.
        ThongBao.Instance.ShowInfo(LanguageManager.GetText("NotAvailable"));
    }
}
