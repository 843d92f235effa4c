/*
 * Shows a rising, fading "+N" coin label, then hides it and adds its object to
 * MainGamePlay.Instance.listCoinT for reuse. setIndexCoin sets the text and schedules DestroyCoin
 * one second later. Meanwhile Update moves the label up 70 units per second and lowers alpha by
 * 1/3 per second, so it has lost about a third of its opacity when the timer fires.
 */
using UnityEngine;

public class CongCoinEnemy : MonoBehaviour
{
    public tk2dTextMesh txtCoin;
    public tk2dSprite spriteCoin;

    float timeHive = 3;
    float heightLen = 70;
    // Use this for initialization
    void Start()
    {

    }
    public void setIndexCoin(int indexCoin)
    {
        txtCoin.text = "+" + indexCoin;

        // Cancelling first means a reused label restarts its one-second timer instead of keeping
        // an earlier one.
        CancelInvoke("DestroyCoin");
        Invoke("DestroyCoin", 1f);
    }
    void Update()
    {

        Color tempColor = spriteCoin.color;
        tempColor.a -= Time.deltaTime / timeHive;
        if (tempColor.a <= 0)
        {
            DestroyCoin();
        }
        else
        {
            txtCoin.color = tempColor;
            spriteCoin.color = tempColor;
        }
        this.transform.Translate(0, Time.deltaTime * heightLen, 0);
    }
    void resetColorCoin()
    {
        Color tempColor = spriteCoin.color;
        tempColor.a = 1;
        txtCoin.color = tempColor;
        spriteCoin.color = tempColor;
    }
    /// <summary>
    /// Alpha is set back to 1 after deactivating, so the next reuse starts fully visible.
    /// </summary>
    void DestroyCoin()
    {
        this.gameObject.SetActive(false);
        MainGamePlay.Instance.listCoinT.Add(this.gameObject);
        Color tempColor = spriteCoin.color;
        tempColor.a = 1;
        txtCoin.color = tempColor;
        spriteCoin.color = tempColor;
    }
}
