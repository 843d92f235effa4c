using UnityEngine;

/// <summary>
/// MessagePopupManager.cs
/// A short message over the screen; it closes on a click or, when asked, by itself after a while.
/// </summary>
public class MessagePopupManager : MonoBehaviour
{
    public static MessagePopupManager Instance;
    public tk2dTextMesh messageText;
    public GameObject popup;
    public float timeAutoClose = 2f;

    void Awake()
    {
        Instance = this;
        popup.SetActive(false);
    }

    public void showMessage(string text, bool isWaiting)
    {
        showMessage(text, isWaiting, true);
    }

    public void showMessage(string text, bool isWaiting, bool isAutoClose)
    {
        messageText.text = text;
        popup.SetActive(true);
        // Drops a pending auto-close from an earlier message, so that timer cannot hide this newer
        // one early.
        CancelInvoke("close");
        // A waiting message stays open until close is called, even when auto-close is requested.
        if (isAutoClose && !isWaiting)
        {
            Invoke("close", timeAutoClose);
        }
    }

    public void showMessageVideo(string text)
    {
        showMessage(text, false, true);
    }

    public void close()
    {
        popup.SetActive(false);
    }
}
