/*
 * Pops a help bubble out to one side and then destroys it. setMove starts it at half scale and
 * grows it to full size, tilts it 30 degrees and slides it 30 units up and sideways, all over 0.5
 * seconds. The move tween's completion calls finishMove.
 */
using UnityEngine;

public class CtrTalkHelp : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setMove(bool isRight)
    {
        this.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "islocal", true, "oncompletetarget", this.gameObject, "easeType", iTween.EaseType.easeOutQuad));
        // Right means a tilt of -30 degrees about z and a move of +30 in x; left mirrors both
        // signs.
        if (isRight)
        {
            this.transform.Rotate(new Vector3(0, 0, -30));
            iTween.MoveTo(this.gameObject, iTween.Hash("x", this.transform.localPosition.x + 30f, "y", this.transform.localPosition.y + 30f, "time", 0.5f, "islocal", true, "oncompletetarget", this.gameObject, "onComplete", "finishMove", "easeType", iTween.EaseType.easeOutQuad));
        }
        else
        {
            this.transform.Rotate(new Vector3(0, 0, 30));
            iTween.MoveTo(this.gameObject, iTween.Hash("x", this.transform.localPosition.x + -30f, "y", this.transform.localPosition.y + 30f, "time", 0.5f, "islocal", true, "oncompletetarget", this.gameObject, "onComplete", "finishMove", "easeType", iTween.EaseType.easeOutQuad));
        }
    }

    public void finishMove()
    {
        Destroy(this.gameObject);
    }
}
