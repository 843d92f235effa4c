/*
 * Slides groups of objects into place when this object is enabled and back out when DestroyScreen
 * is called, using iTween tweens staggered by list index. OnEnable places the special objects,
 * then setFirstPosition records each object's local position into the matching private list and
 * parks the object off-screen along one axis. move then tweens each object back to its recorded
 * position, and a large collider child holds input until destroyLockScreen removes it. For the
 * exit, moveback uses findMaxTimePlay to pick the group whose first element finishes last, and
 * only that element's tween (or a fallback coroutine) calls setFinish, which restores
 * Time.timeScale and raises onFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveScreenEffect : MonoBehaviour
{
    /// <summary>
    /// Stagger step in seconds: element i of a delayed group starts after (i + 1) * delay, so with
    /// 0.1 the element at index 2 starts at 0.3 s.
    /// </summary>
    public float delay = 0.1f;
    /// <summary>
    /// Tween duration in seconds for every group except the entry tweens of
    /// ListObjectMoveLeftBottom, which use a fixed 1.5 s.
    /// </summary>
    public float timeRun = .5f;

    /// <summary>
    /// Parked at local y = rangeMoveY by setFirstPosition, then tweened back to its recorded local
    /// position on enable.
    /// </summary>
    public List<GameObject> ListObjectMoveDown = new List<GameObject>();
    [HideInInspector]
    public iTween.EaseType moveDownType = iTween.EaseType.easeOutCubic;

    /// <summary>
    /// Parked at local y = -rangeMoveY, then tweened back to its recorded position.
    /// </summary>
    public List<GameObject> ListObjectMoveUp = new List<GameObject>();
    [HideInInspector]
    public iTween.EaseType moveUpType = iTween.EaseType.easeOutCubic;

    /// <summary>
    /// Parked at local x = +rangeMoveX with y and z kept, then tweened back in x.
    /// </summary>
    public List<GameObject> ListObjectMoveLeftTop = new List<GameObject>();
    [HideInInspector]
    public iTween.EaseType moveLeftTopType = iTween.EaseType.easeOutCubic;

    /// <summary>
    /// Parked at the same x as ListObjectMoveLeftTop, but its entry tween lasts 1.5 s and has no
    /// stagger delay.
    /// </summary>
    public List<GameObject> ListObjectMoveLeftBottom = new List<GameObject>();
    [HideInInspector]
    public iTween.EaseType moveLeftBottomType = iTween.EaseType.easeOutCubic;

    /// <summary>
    /// Parked at local x = -rangeMoveX with y and z kept.
    /// </summary>
    public List<GameObject> ListObjectMoveRightTop = new List<GameObject>();
    [HideInInspector]
    public iTween.EaseType moveRightTopType = iTween.EaseType.easeOutCubic;

    /// <summary>
    /// Parked at local x = -rangeMoveX; its entry and exit tweens have no stagger delay.
    /// </summary>
    public List<GameObject> ListObjectMoveRightBottom = new List<GameObject>();
    [HideInInspector]
    public iTween.EaseType moveRightBottomType = iTween.EaseType.easeOutCubic;

    /// <summary>
    /// Matched by reference against the six move lists; entry i takes its world position from
    /// listPositionSpecial[i], so that list needs an entry for every matched index.
    /// </summary>
    public List<GameObject> ListObjectSpecial = new List<GameObject>();
    /// <summary>
    /// World positions paired by index with ListObjectSpecial and applied before the entry
    /// positions are recorded.
    /// </summary>
    [HideInInspector]
    public List<Vector3> listPositionSpecial = new List<Vector3>();
    [HideInInspector]
    public iTween.EaseType moveSpecialType = iTween.EaseType.easeOutCubic;
    [HideInInspector]
    public bool onFinish;
    /// <summary>
    /// Recorded local positions, index-aligned with the object list of the same direction;
    /// setFirstPosition fills them and move uses them as tween targets.
    /// </summary>
    private List<Vector3> listPositionDown = new List<Vector3>();
    private List<Vector3> listPositionUp = new List<Vector3>();
    private List<Vector3> listPositionLeftTop = new List<Vector3>();
    private List<Vector3> listPositionLeftBottom = new List<Vector3>();
    private List<Vector3> listPositionRightTop = new List<Vector3>();
    private List<Vector3> listPositionRightBottom = new List<Vector3>();

    /// <summary>
    /// Off-screen offsets in local units: objects are parked at ±1280 on x or ±1440 on y.
    /// </summary>
    private float rangeMoveX = 1280f;
    private float rangeMoveY = 1440f;
    /// <summary>
    /// Input-blocking collider object created on each enable and removed by destroyLockScreen.
    /// </summary>
    private GameObject lockScreen;

    void Awake()
    {
        
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Largest count among the six move lists; in move only the element at index max - 1 carries
    /// the completion callback, so only lists of exactly that length release the lock.
    /// </summary>
    int max = 0;
    /// <summary>
    /// Set true by destroyLockScreen once the entry animation has released the lock.
    /// </summary>
    public bool EndMove = false;
    void OnEnable()
    {
		// Runs before setFirstPosition so that the special positions are the ones recorded as
		// tween targets.
		setSpecialPossition();
        setFirstPosition();

        // Example: with counts Down 3 and Up 5 and the rest empty, max is 5, so only
        // ListObjectMoveUp[4] triggers destroyLockScreen.
        max = ListObjectMoveDown.Count;
        if (max < ListObjectMoveUp.Count)
            max = ListObjectMoveUp.Count;

        if (max < ListObjectMoveLeftTop.Count)
            max = ListObjectMoveLeftTop.Count;

        if (max < ListObjectMoveRightTop.Count)
            max = ListObjectMoveRightTop.Count;

        if (max < ListObjectMoveRightBottom.Count)
            max = ListObjectMoveRightBottom.Count;

        if (max < ListObjectMoveLeftBottom.Count)
            max = ListObjectMoveLeftBottom.Count;
        // Removes a collider left from an earlier enable whose entry animation never released it.
        if (lockScreen != null)
            Destroy(lockScreen);

        // A 2000 by 2000 collider parented to this object at world z = 5 catches clicks so nothing
        // behind it can be clicked until destroyLockScreen runs.
        lockScreen = new GameObject();
        BoxCollider box = lockScreen.AddComponent<BoxCollider>();
        box.size = new Vector3(2000, 2000, 1);
        lockScreen.transform.parent = gameObject.transform;
        lockScreen.transform.position = new Vector3(0, 0, 5);

        // Resets the finish flag before starting the entry tweens.
        onFinish = false;
        move();
    }

	/// <summary>
	/// Exit length found by findMaxTimePlay; as a field it keeps its value between calls, and it is
	/// only replaced by a larger value.
	/// </summary>
	float timePlay;

	/// <summary>
	/// Starts the exit animation; completion is reported through onFinish rather than by destroying
	/// anything here.
	/// </summary>
	public void DestroyScreen()
	{        
		moveback();
	}

    /*
     * chạy coroutine check destroy khóa màn hình 
     */
    IEnumerator waittocall(float time)
    {
        // WaitForSeconds uses scaled time. This is the fallback when the element meant to carry
        // the oncomplete callback is inactive: with timeRun 0.5, delay 0.1 and i = 4 it waits 1.0
        // s, when that tween would have ended.
        yield return new WaitForSeconds(time);
        destroyLockScreen();
    }

    /// <summary>
    /// For each special object, scans all six lists by reference and sets its world position in
    /// every list that contains it.
    /// </summary>
    public void setSpecialPossition()
    {
        for (int i = 0; i < ListObjectSpecial.Count; i++)
        {
            for (int j = 0; j < ListObjectMoveDown.Count; j++)
            {
                if (ListObjectSpecial[i] == ListObjectMoveDown[j])
                {
                    ListObjectMoveDown[j].transform.position = listPositionSpecial[i];
                }
            }
            for (int j = 0; j < ListObjectMoveUp.Count; j++)
            {
                if (ListObjectSpecial[i] == ListObjectMoveUp[j])
                {
                    ListObjectMoveUp[j].transform.position = listPositionSpecial[i];
                }
            }
            for (int j = 0; j < ListObjectMoveLeftTop.Count; j++)
            {
                if (ListObjectSpecial[i] == ListObjectMoveLeftTop[j])
                {
                    ListObjectMoveLeftTop[j].transform.position = listPositionSpecial[i];
                }
            }
            for (int j = 0; j < ListObjectMoveLeftBottom.Count; j++)
            {
                if (ListObjectSpecial[i] == ListObjectMoveLeftBottom[j])
                {
                    ListObjectMoveLeftBottom[j].transform.position = listPositionSpecial[i];
                }
            }
            for (int j = 0; j < ListObjectMoveRightTop.Count; j++)
            {
                if (ListObjectSpecial[i] == ListObjectMoveRightTop[j])
                {
                    ListObjectMoveRightTop[j].transform.position = listPositionSpecial[i];
                }
            }
            for (int j = 0; j < ListObjectMoveRightBottom.Count; j++)
            {
                if (ListObjectSpecial[i] == ListObjectMoveRightBottom[j])
                {
                    ListObjectMoveRightBottom[j].transform.position = listPositionSpecial[i];
                }
            }
        }
    }

	/// <summary>
	/// Clears the recorded lists first so that repeated enables do not append to old data, then
	/// records and parks each group; null lists are skipped, but a null element inside a list is
	/// not checked.
	/// </summary>
	public void setFirstPosition()
    {
        onFinish = false;
        listPositionDown.Clear();
        listPositionUp.Clear();
        listPositionLeftTop.Clear();
        listPositionLeftBottom.Clear();
        listPositionRightTop.Clear();
        listPositionRightBottom.Clear();
        if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveDown.Count; i++)
            {
                // Example: a Down object at local (100, 200, 0) is recorded as (100, 200, 0) and
                // moved to (100, 1440, 0).
                Vector3 v = ListObjectMoveDown[i].transform.localPosition;
                listPositionDown.Add(v);
                ListObjectMoveDown[i].transform.localPosition = new Vector3(v.x, rangeMoveY, v.z);
            }
        }
        if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveUp.Count; i++)
            {
                Vector3 v = ListObjectMoveUp[i].transform.localPosition;
                listPositionUp.Add(v);
                ListObjectMoveUp[i].transform.localPosition = new Vector3(v.x, -rangeMoveY, v.z);
            }
        }
        if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveLeftTop.Count; i++)
            {
                Vector3 v = ListObjectMoveLeftTop[i].transform.localPosition;
                listPositionLeftTop.Add(v);
                // Only x is replaced, with +1280; y and z keep their recorded values.
                ListObjectMoveLeftTop[i].transform.localPosition = new Vector3(rangeMoveX, v.y, v.z);
            }
        }
        if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveLeftBottom.Count; i++)
            {
                Vector3 v = ListObjectMoveLeftBottom[i].transform.localPosition;
                listPositionLeftBottom.Add(v);
                ListObjectMoveLeftBottom[i].transform.localPosition = new Vector3(rangeMoveX, v.y, v.z);
            }
        }
        if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveRightTop.Count; i++)
            {
                Vector3 v = ListObjectMoveRightTop[i].transform.localPosition;
                listPositionRightTop.Add(v);
                // Right groups are parked at negative x, on the opposite side from the left
                // groups.
                ListObjectMoveRightTop[i].transform.localPosition = new Vector3(-rangeMoveX, v.y, v.z);
            }
        }
        if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveRightBottom.Count; i++)
            {
                Vector3 v = ListObjectMoveRightBottom[i].transform.localPosition;
                listPositionRightBottom.Add(v);
                ListObjectMoveRightBottom[i].transform.localPosition = new Vector3(-rangeMoveX, v.y, v.z);
            }
        }

    }
    /*
     * move next 
     * 
     */
    void move()
    {

		// Active objects tween from the parked position to the recorded local position, starting
		// (i + 1) * delay seconds later; inactive objects get no tween.
		if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveDown.Count; i++)
            {
                // Only index max - 1 gets the callback, so a list shorter than max never releases
                // the lock by itself.
                if (i == max-1)
                {
                    if (ListObjectMoveDown[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveDown[i], iTween.Hash("position", listPositionDown[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveDownType));
					else
					{
						// With no tween to call back, a timer of the same length (timeRun plus
						// this element's delay) calls destroyLockScreen.
						StartCoroutine(waittocall(timeRun+(i+1)*delay));
					}
                }
                else {                 
					if (ListObjectMoveDown[i].activeSelf)
						iTween.MoveTo(ListObjectMoveDown[i], iTween.Hash("position", listPositionDown[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "easeType", moveDownType));
                }
            }
        }
        if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveUp.Count; i++)
            {
                if (i == max-1 )
                {
					if (ListObjectMoveUp[i].activeSelf)
						iTween.MoveTo(ListObjectMoveUp[i], iTween.Hash("position", listPositionUp[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveUpType));
					else
					{
						StartCoroutine(waittocall(timeRun+(i+1)*delay));
					}
                }
                else {
					if (ListObjectMoveUp[i].activeSelf)
						iTween.MoveTo(ListObjectMoveUp[i], iTween.Hash("position", listPositionUp[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "easeType", moveUpType));
                }
            }
        }
        if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveLeftTop.Count; i++)
            {
                if (i == max-1)
                {
					if (ListObjectMoveLeftTop[i].activeSelf)
						iTween.MoveTo(ListObjectMoveLeftTop[i], iTween.Hash("position", listPositionLeftTop[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveLeftTopType));
					else
					{
						StartCoroutine(waittocall(timeRun+(i+1)*delay));
					}
                }
                else {
					if (ListObjectMoveLeftTop[i].activeSelf)
						iTween.MoveTo(ListObjectMoveLeftTop[i], iTween.Hash("position", listPositionLeftTop[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "easeType", moveLeftTopType));
                }
            }
        }
        if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveLeftBottom.Count; i++)
            {
                
                if (i == max-1)
                {
					// This group's entry tweens use a fixed 1.5 s and no delay, so all its
					// elements move at once.
					if (ListObjectMoveLeftBottom[i].activeSelf)
						iTween.MoveTo(ListObjectMoveLeftBottom[i], iTween.Hash("position", listPositionLeftBottom[i], "time", 1.5f, "islocal", true, "oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveLeftBottomType));
					else
					{
						StartCoroutine(waittocall(timeRun+(i+1)*delay));
					}
                }
                else {
					if (ListObjectMoveLeftBottom[i].activeSelf)
						iTween.MoveTo(ListObjectMoveLeftBottom[i], iTween.Hash("position", listPositionLeftBottom[i], "time", 1.5f, "islocal", true, "easeType", moveLeftBottomType));
                }
            }
        }
        if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveRightTop.Count; i++)
            {
                if (i == max-1)
                {
					if (ListObjectMoveRightTop[i].activeSelf)
						iTween.MoveTo(ListObjectMoveRightTop[i], iTween.Hash("position", listPositionRightTop[i], "time", timeRun, "delay", (i + 1) * delay, "islocal", true, "oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveRightTopType));
					else
					{
						StartCoroutine(waittocall(timeRun + (i + 1) * delay));
					}
                
                }
                else {
					if (ListObjectMoveRightTop[i].activeSelf)
						iTween.MoveTo(ListObjectMoveRightTop[i], iTween.Hash("position", listPositionRightTop[i], "time",timeRun, "delay", (i + 1) * delay, "islocal", true, "easeType", moveRightTopType));
                }
            }
        }
        if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
        {
            for (int i = 0; i < ListObjectMoveRightBottom.Count; i++)
            {
                if (i == max-1)
                {
					// This group has no delay, so every element starts at once and finishes after
					// timeRun.
					if (ListObjectMoveRightBottom[i].activeSelf)
						iTween.MoveTo(ListObjectMoveRightBottom[i], iTween.Hash("position", listPositionRightBottom[i], "time", timeRun, "islocal", true, "oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveRightBottomType));
					else
					{
						StartCoroutine(waittocall(timeRun + (i + 1) * delay));
					}
                }
                else {
					if (ListObjectMoveRightBottom[i].activeSelf)
						iTween.MoveTo(ListObjectMoveRightBottom[i], iTween.Hash("position", listPositionRightBottom[i], "time",timeRun, "islocal", true, "easeType", moveRightBottomType));
                }
            }
        }
    }

    /*
     * coroutine destroy khóa màn hình
     *  tạo ra để khi ko animation đủ, ko chạy được , ko set onFinish=true thì phải destroy khóa màn hình , 
     *  ko cho người chơi click vào bất cứ thứ j
     *  
     * */
    void destroyLockScreen()
    {        
        // Reached through iTween's oncomplete message or through waittocall; it can run more than
        // once when several lists have length max, and the null check lets later calls skip the
        // Destroy.
        if (lockScreen != null)
            Destroy(lockScreen);
        EndMove = true;
    }

    void moveback()
    {
        // Group id 1 to 6 whose element 0 leaves last; when every list is empty it is 0, no branch
        // below matches, and setFinish is never scheduled.
        int lastTime=findMaxTimePlay();
        if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
        {
            // This local shadows the field max and holds only this list's count.
            int max = ListObjectMoveDown.Count;
            // Walks backwards so that later indices leave first: with 3 objects and delay 0.1,
            // index 2 waits 0.2 s, index 1 waits 0.3 s and index 0 waits 0.4 s.
            for (int i = ListObjectMoveDown.Count - 1; i >= 0; i--)
            {
                if (i == 0&& lastTime==1)
                {
                    // Doubles game speed for the exit until setFinish sets it back to 1; the
                    // WaitForSeconds in callSetfinish also runs on this scaled time.
                    Time.timeScale = 2;
                    // In this group the tween below is issued whether or not element 0 is active,
                    // and the coroutine is added when it is inactive.
                    if (!ListObjectMoveDown[i].activeSelf)
                    {
                        StartCoroutine(callSetfinish(timeRun + (max - i + 1) * delay));
                    }
                    // Tweens only y back to rangeMoveY, leaving x and z as they are.
                    iTween.MoveTo(ListObjectMoveDown[i], iTween.Hash("y", rangeMoveY, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));                    
                }
                else {
                    iTween.MoveTo(ListObjectMoveDown[i], iTween.Hash("y", rangeMoveY, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "easeType", iTween.EaseType.easeOutCubic));
                }
            }
        }
        if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
        {
            int max = ListObjectMoveUp.Count;
            for (int i = ListObjectMoveUp.Count - 1; i >= 0; i--)
            {
                if (i == 0 && lastTime == 2)
                {
                    Time.timeScale = 2;
                    if (ListObjectMoveUp[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveUp[i], iTween.Hash("y", -rangeMoveY, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
                    else
                    {
                        StartCoroutine(callSetfinish(timeRun + (max - i + 1) * delay));
                    }

                }
                else {
                    if (ListObjectMoveUp[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveUp[i], iTween.Hash("y", -rangeMoveY, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "easeType", iTween.EaseType.easeOutCubic));
                }
            }
        }
       
        if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
        {
            int max = ListObjectMoveLeftTop.Count;
            for (int i = ListObjectMoveLeftTop.Count - 1; i >= 0; i--)
            {
                if (i == 0 && lastTime == 3)
                {
                    Time.timeScale = 2;
                    if (!ListObjectMoveLeftTop[i].activeSelf)
                    {
                        StartCoroutine(callSetfinish(timeRun + (max - i + 1) * delay));
                    }
                    // Tweens only x back to +rangeMoveX, the same offset used for parking this
                    // group.
                    iTween.MoveTo(ListObjectMoveLeftTop[i], iTween.Hash("x", rangeMoveX, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
                   
                }
                else {
                    if (ListObjectMoveLeftTop[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveLeftTop[i], iTween.Hash("x", rangeMoveX, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "easeType", iTween.EaseType.easeOutCubic));
                }
            }
        }
        if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
        {
            int max = ListObjectMoveLeftBottom.Count;
            for (int i = ListObjectMoveLeftBottom.Count - 1; i >= 0; i--)
            {
                if (i == 0 && lastTime == 4)
                {
                    Time.timeScale = 2;
                    // This group's exit tweens have no delay; the callback carrier finishes after
                    // timeRun.
                    if (ListObjectMoveLeftBottom[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveLeftBottom[i], iTween.Hash("x", rangeMoveX, "time",timeRun, "islocal", true, "oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
                    else
                    {
                        StartCoroutine(callSetfinish(timeRun + (max - i + 1) * delay));
                    }

                }
                else {
                    if (ListObjectMoveLeftBottom[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveLeftBottom[i], iTween.Hash("x", rangeMoveX, "time",timeRun, "islocal", true, "easeType", iTween.EaseType.easeOutCubic));
                }
            }
        }
        if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
        {
            int max = ListObjectMoveRightTop.Count;
            for (int i = ListObjectMoveRightTop.Count - 1; i >= 0; i--)
            {
                if (i == 0 && lastTime == 5)
                {
                    Time.timeScale = 2;
                    if (ListObjectMoveRightTop[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveRightTop[i], iTween.Hash("x", -rangeMoveX, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
                    else
                    {
                        StartCoroutine(callSetfinish(timeRun + (max - i + 1) * delay));
                    }

                }
                else {
                    if (ListObjectMoveRightTop[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveRightTop[i], iTween.Hash("x", -rangeMoveX, "time",timeRun, "delay", (max-i + 1) * delay, "islocal", true, "easeType", iTween.EaseType.easeOutCubic));
                }
            }
        }
        if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
        {
            int max = ListObjectMoveRightBottom.Count;
            for (int i = ListObjectMoveRightBottom.Count - 1; i >= 0; i--)
            {
                if (i == 0 && lastTime == 6)
                {
                    Time.timeScale = 2;
                    if (ListObjectMoveRightBottom[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveRightBottom[i], iTween.Hash("x", -rangeMoveX, "time",timeRun, "islocal", true, "oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
                    else
                    {
                        StartCoroutine(callSetfinish(timeRun + (max - i + 1) * delay));
                    }

                }
                else {
                    if (ListObjectMoveRightBottom[i].activeSelf)
                        iTween.MoveTo(ListObjectMoveRightBottom[i], iTween.Hash("x", -rangeMoveX, "time",timeRun, "islocal", true, "easeType", iTween.EaseType.easeOutCubic));
                }
            }
        }
    }
    /// <summary>
    /// Backup path to setFinish for when the callback carrier is inactive and no tween will report
    /// completion.
    /// </summary>
    IEnumerator callSetfinish(float time)
    {
        yield return new WaitForSeconds(time);
        // Goes through the same reset of time scale and flag as a tween completion.
        setFinish();
    }
    /// <summary>
    /// Restores normal game speed after the doubled exit and signals callers polling onFinish.
    /// </summary>
    void setFinish()
    {
        // Undoes the Time.timeScale = 2 set in moveback.
        Time.timeScale = 1;
        onFinish = true;
    }
    /// <summary>
    /// Each element's exit ends at timeRun + (count - i + 1) * delay, which is largest at i = 0, so
    /// each group's largest is timeRun + (count + 1) * delay. The strict comparison means that on a
    /// tie the earlier group keeps the id: with Down and Up both of length 3, timeRun 0.5 and delay
    /// 0.1, both reach 0.9 and the id stays 1.
    /// </summary>
    int findMaxTimePlay()
    {
        int findId = 0;
        if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
        {
            int max = ListObjectMoveDown.Count;
            for (int i = ListObjectMoveDown.Count - 1; i >= 0; i--)
            {
                if (timeRun + (max - i + 1)*delay> timePlay)
                {
                    timePlay = timeRun + (max - i + 1) * delay;                   
                    findId = 1;
                }
            }
        }
        if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
        {
            int max = ListObjectMoveUp.Count;
            for (int i = ListObjectMoveUp.Count - 1; i >= 0; i--)
            {
                if (timeRun + (max - i + 1) * delay > timePlay)
                {
                    timePlay = timeRun + (max - i + 1) * delay;
                    findId = 2;
                }
            }
        }

        if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
        {
            int max = ListObjectMoveLeftTop.Count;
            for (int i = ListObjectMoveLeftTop.Count - 1; i >= 0; i--)
            {
                if (timeRun + (max - i + 1) * delay > timePlay)
                {
                    timePlay = timeRun + (max - i + 1) * delay;
                    findId = 3;
                }
            }
        }
        if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
        {
            int max = ListObjectMoveLeftBottom.Count;
            for (int i = ListObjectMoveLeftBottom.Count - 1; i >= 0; i--)
            {
                // The undelayed groups compare only timeRun, so they can win only when no earlier
                // group has already set a larger timePlay.
                if (timeRun > timePlay)
                {
                    timePlay = timeRun;
                    findId = 4;
                }
            }
        }
        if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
        {
            int max = ListObjectMoveRightTop.Count;
            for (int i = ListObjectMoveRightTop.Count - 1; i >= 0; i--)
            {
                if (timeRun + (max - i + 1) * delay > timePlay)
                {
                    timePlay = timeRun + (max - i + 1) * delay;
                    findId = 5;
                }
            }
        }
        if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
        {
            int max = ListObjectMoveRightBottom.Count;
            for (int i = ListObjectMoveRightBottom.Count - 1; i >= 0; i--)
            {
                if (timeRun > timePlay)
                {
                    timePlay = timeRun;
                    findId = 6;
                }
            }
        }
        // Returns 0 when no group beat the stored timePlay.
        return findId;
    }
}
