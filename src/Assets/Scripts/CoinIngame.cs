/*
 * Flips the object horizontally back and forth without end, because two 0.5-second linear iTween
 * scale tweens each name the other as their completion callback.
 */
using UnityEngine;

public class CoinIngame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        setupQuay();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void setupQuay()
    {
        // Scale x goes to -1 here and back to 1 in quayLaiNao, so one full flip cycle takes 1
        // second.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(-1,1,0), "time", 0.5, "islocal", false, "oncompletetarget", this.gameObject, "onComplete", "quayLaiNao", "easeType", iTween.EaseType.linear));
    }
    void quayLaiNao()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1, 1, 0), "time", 0.5, "islocal", false, "oncompletetarget", this.gameObject, "onComplete", "setupQuay", "easeType", iTween.EaseType.linear));
    }
}
