/*
 * Builds the daily mission list from a template row and keeps the scrolling content within bounds.
 * Start clones the model seven times under firstPoint's parent, each copy one spacing lower than
 * the last, and gives them ids 1 to 7. LateUpdate clamps the content's local y to 0 to 573 after
 * the frame's scrolling has moved it. OnEnable puts it back at the top.
 */
using UnityEngine;

public class DailyMissionControlManager : MonoBehaviour
{

    public DailyMissionItem model;
    public Transform firstPoint;

    public float distanseBetweenTwoItem;

    public Transform content;

    void Start()
    {
       // add mission
        for (int i = 1; i <= 7; i++)
        {
          // Row i sits (i - 1) spacings below firstPoint, so i = 3 is placed two spacings down.
          GameObject go = Instantiate(model.gameObject, new Vector3(firstPoint.position.x, firstPoint.position.y - distanseBetweenTwoItem * (i - 1), firstPoint.position.z), Quaternion.identity);
            go.transform.parent = firstPoint.parent;
            DailyMissionItem dailyMissionItem = go.GetComponent<DailyMissionItem>();
            dailyMissionItem.setup(i);
        }
    }

    void Close()
    {
        SoundManager.Instance.soundBtnClick();
        gameObject.SetActive (false);
    }

    Vector3 tmp;

    void LateUpdate()
    {
        tmp = content.transform.localPosition;
        if (tmp.y < 0)
        {
            tmp.y = 0;

        }
        else if(tmp.y > 573)
        {
            tmp.y = 573;

        }
        content.transform.localPosition = tmp;
    }
 

    void OnEnable()
    {
        tmp = content.transform.localPosition;
        tmp.y = 0;
        content.transform.localPosition = tmp;
    }
}
