/*
 * Scrolls the daily reward strip sideways on start so the reached day is in view. The content's
 * local x becomes -370 from day 6 onward, -170 on day 5, and -37 for any earlier day. Only x is
 * changed.
 */
using UnityEngine;

public class DailyRewardControlManager : MonoBehaviour {
    
    public Transform content;

    // Use this for initialization
    void Start()
    {
        if (SaveLoadStateGame.Instance().dataStateGame.dayDailyReward >= 6)
        {
            Vector3 tmpV = content.localPosition;
            tmpV.x = - 370;
            content.localPosition = tmpV;
        }
        else
        {
            if (SaveLoadStateGame.Instance().dataStateGame.dayDailyReward >= 5)
            {
                Vector3 tmpV = content.localPosition;
                tmpV.x = -170;
                content.localPosition = tmpV;
            }
            else
            {
                Vector3 tmpV = content.localPosition;
                tmpV.x = -37;
                content.localPosition = tmpV;
            }
        }
    }
   
}
