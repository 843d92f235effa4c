/*
 * Slides groups of popup items into place from off-screen each time the object is enabled, and
 * slides them back out when DestroyScreen is called or the object is disabled, all with iTween. On
 * the first enable, setFirstPosition records each item's local position as its target and parks
 * the item off-screen along its group's axis. move then tweens every active item back, staggered
 * by index. A collider object made in OnEnable stays until the last-index item of the longest
 * group arrives (or a matching timer runs out), and that also sets EndMove. The exit uses
 * findMaxTimePlay to pick the group that finishes last, doubles Time.timeScale, and setFinish
 * restores it and raises onFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveInOutPopupEffect : MonoBehaviour {
	/// <summary>
	/// Items that enter from above: setFirstPosition parks them at local y = rangeMoveY, and
	/// moveback sends them back there.
	/// </summary>
	public List<GameObject> ListObjectMoveDown  = new List<GameObject>();
	[HideInInspector] public iTween.EaseType moveDownType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Items that enter from below: parked at local y = -rangeMoveY and sent back there on exit.
	/// </summary>
	public List<GameObject> ListObjectMoveUp  = new List<GameObject>();
	[HideInInspector] public iTween.EaseType moveUpType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Items that enter moving left: parked at local x = rangeMoveX, with the same per-index
	/// stagger as the vertical groups.
	/// </summary>
	public List<GameObject> ListObjectMoveLeftTop  = new List<GameObject>();
	[HideInInspector] public iTween.EaseType moveLeftTopType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Parked at local x = rangeMoveX like LeftTop, but their entry tween ignores timeRun and
	/// delay, always lasting 1.5 seconds and starting at once; their exit also starts without
	/// delay.
	/// </summary>
	public List<GameObject> ListObjectMoveLeftBottom  = new List<GameObject>();
	[HideInInspector] public iTween.EaseType moveLeftBottomType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Items that enter moving right: parked at local x = -rangeMoveX, staggered like the other
	/// delayed groups.
	/// </summary>
	public List<GameObject> ListObjectMoveRightTop  = new List<GameObject>();
	[HideInInspector] public iTween.EaseType moveRightTopType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Parked at local x = -rangeMoveX; both their entry and exit tweens last timeRun and have no
	/// stagger delay.
	/// </summary>
	public List<GameObject> ListObjectMoveRightBottom  = new List<GameObject>();
	[HideInInspector] public iTween.EaseType moveRightBottomType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Items moved to a fixed world position on every enable, before the entry tween; an item here
	/// has an effect only if it also appears in one of the six direction lists.
	/// </summary>
	public List<GameObject> ListObjectSpecial = new List<GameObject>();
	/// <summary>
	/// World positions matched to ListObjectSpecial by index; it needs at least as many entries as
	/// ListObjectSpecial, or setSpecialPossition reads past its end.
	/// </summary>
	[HideInInspector] public List<Vector3> listPositionSpecial = new List<Vector3>();
	[HideInInspector] public iTween.EaseType moveSpecialType = iTween.EaseType.easeOutCubic;

	/// <summary>
	/// Rest positions recorded by setFirstPosition, one per item of the matching direction list and
	/// in the same order; move reads them by index, so a direction list must not grow after the
	/// first enable.
	/// </summary>
	private List<Vector3> listPositionDown = new List<Vector3>();
	private List<Vector3> listPositionUp = new List<Vector3>();
	private List<Vector3> listPositionLeftTop = new List<Vector3>();
	private List<Vector3> listPositionLeftBottom = new List<Vector3>();
	private List<Vector3> listPositionRightTop = new List<Vector3>();
	private List<Vector3> listPositionRightBottom = new List<Vector3>();

	/// <summary>
	/// Off-screen coordinates in local units; parking and exit set the x or y to these absolute
	/// values, not to an offset from the rest position.
	/// </summary>
	private float rangeMoveX = 1280f;
	private float rangeMoveY = 1440f;

	/// <summary>
	/// Stagger step in seconds: on entry, item i of a delayed group starts after (i + 1) * delay.
	/// </summary>
	public float delay = 0.1f;
	/// <summary>
	/// Tween duration in seconds for every tween except the left-bottom entry.
	/// </summary>
	public float timeRun = 0.5f;
	/// <summary>
	/// Raised by setFinish when the exit ends, cleared on every enable.
	/// </summary>
	[HideInInspector] public bool onFinish = false;

	/// <summary>
	/// Collider object rebuilt on every enable and removed by destroyLockScreen.
	/// </summary>
	private GameObject lockScreen;

	/// <summary>
	/// Length of the longest direction list, set in OnEnable; move attaches the end callback only
	/// to the item at index max - 1.
	/// </summary>
	private int max;
	/// <summary>
	/// False until the first OnEnable has recorded rest positions, so setFirstPosition runs once
	/// per component instance.
	/// </summary>
	private bool reActive;
	/// <summary>
	/// Set to true by destroyLockScreen when the entry finishes; nothing in this class sets it back
	/// to false.
	/// </summary>
	public bool EndMove;
	/// <summary>
	/// Longest exit time found by findMaxTimePlay; only that method reads it.
	/// </summary>
	private float timePlay;
//----------------------------------------------------------------------------------------
//BASE FUNTION
//----------------------------------------------------------------------------------------
	void Awake ()
	{
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// On later enables the items are not parked again, so they tween from wherever they are toward
	/// the rest positions recorded on the first enable.
	/// </summary>
	void OnEnable ()
	{
		// Runs before setFirstPosition, so on the first enable a special item's world position
		// becomes the rest position that gets recorded.
		setSpecialPossition ();

		if (reActive)
		{
			onFinish = false;
		}
		else
		{
			setFirstPosition ();
			reActive = true;
		}

		// Example: lists of 2, 5 and 3 items give max = 5, so only the fifth item of the five-item
		// list triggers destroyLockScreen. If every list is empty max stays 0, no callback or
		// timer is set up, and the collider is not removed by move.
		max = ListObjectMoveDown.Count;

		if (max < ListObjectMoveUp.Count)
		{
			max = ListObjectMoveUp.Count;
		}

		if (max < ListObjectMoveLeftTop.Count)
		{
			max = ListObjectMoveLeftTop.Count;
		}

		if (max < ListObjectMoveRightTop.Count)
		{
			max = ListObjectMoveRightTop.Count;
		}

		if (max < ListObjectMoveRightBottom.Count)
		{
			max = ListObjectMoveRightBottom.Count;
		}

		if (max < ListObjectMoveLeftBottom.Count)
		{
			max = ListObjectMoveLeftBottom.Count;
		}

		// Removing any leftover collider first keeps only one alive when the popup is enabled
		// again before the previous entry ended.
		if (lockScreen != null)
		{
			Destroy(lockScreen);
		}

		// A box collider 2000 by 2000 units, parented to this object but placed at world position
		// (0, 0, 5).
		lockScreen = new GameObject();
		BoxCollider boxCollider = lockScreen.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(2000f, 2000f, 1f);
		lockScreen.transform.parent = gameObject.transform;

		lockScreen.transform.position = new Vector3(0f, 0f, 5f);

		onFinish = false;

		// move relies on max and the recorded rest positions set up above.
		move ();
	}

	/// <summary>
	/// Public trigger for the exit; it destroys nothing itself, it only starts moveback, whose
	/// callback or timer later calls setFinish.
	/// </summary>
	public void DestroyScreen ()
	{
		moveback ();
	}

	IEnumerator waittocall (float time)
	{
		yield return new WaitForSeconds (time);
		destroyLockScreen ();
	}

	/// <summary>
	/// For each special item found in a direction list, sets its world position
	/// (transform.position, not localPosition) to the matching entry of listPositionSpecial; an
	/// object present in several direction lists is set once per list, to the same point.
	/// </summary>
	public void setSpecialPossition ()
	{
		for (int j = 0; j < ListObjectSpecial.Count; j++)
		{
			for (int i = 0; i < ListObjectMoveDown.Count; i++)
			{
				if (ListObjectSpecial [j] == ListObjectMoveDown [i])
				{
					ListObjectMoveDown [i].transform.position = listPositionSpecial [j];
				}
			}
			for (int i = 0; i < ListObjectMoveUp.Count; i++)
			{
				if (ListObjectSpecial [j] == ListObjectMoveUp [i])
				{
					ListObjectMoveUp [i].transform.position = listPositionSpecial [j];
				}
			}
			for (int i = 0; i < ListObjectMoveLeftTop.Count; i++)
			{
				if (ListObjectSpecial [j] == ListObjectMoveLeftTop [i])
				{
					ListObjectMoveLeftTop [i].transform.position = listPositionSpecial [j];
				}
			}
			for (int i = 0; i < ListObjectMoveLeftBottom.Count; i++)
			{
				if (ListObjectSpecial [j] == ListObjectMoveLeftBottom [i])
				{
					ListObjectMoveLeftBottom [i].transform.position = listPositionSpecial [j];
				}
			}
			for (int i = 0; i < ListObjectMoveRightTop.Count; i++)
			{
				if (ListObjectSpecial [j] == ListObjectMoveRightTop [i])
				{
					ListObjectMoveRightTop [i].transform.position = listPositionSpecial [j];
				}
			}
			for (int i = 0; i < ListObjectMoveRightBottom.Count; i++)
			{
				if (ListObjectSpecial [j] == ListObjectMoveRightBottom [i])
				{
					ListObjectMoveRightBottom [i].transform.position = listPositionSpecial [j];
				}
			}
		}
	}

	/// <summary>
	/// Must run while the items are at rest, because whatever local position each has is stored as
	/// its target. Example: a Down item at local (100, 50, 0) is stored as (100, 50, 0) and parked
	/// at (100, 1440, 0), keeping x and z.
	/// </summary>
	public void setFirstPosition ()
	{
		onFinish = false;
		listPositionDown.Clear ();
		listPositionUp.Clear ();
		listPositionLeftTop.Clear ();
		listPositionLeftBottom.Clear ();
		listPositionRightTop.Clear ();
		listPositionRightBottom.Clear ();

		if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveDown.Count; i++)
			{
				Vector3 position = ListObjectMoveDown [i].transform.localPosition;
				listPositionDown.Add (position);
				ListObjectMoveDown [i].transform.localPosition = new Vector3 (position.x, rangeMoveY, position.z);
			}
		}

		if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveUp.Count; i++)
			{
				Vector3 position = ListObjectMoveUp [i].transform.localPosition;
				listPositionUp.Add (position);
				ListObjectMoveUp [i].transform.localPosition = new Vector3 (position.x, -rangeMoveY, position.z);
			}
		}

		if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveLeftTop.Count; i++)
			{
				Vector3 position = ListObjectMoveLeftTop [i].transform.localPosition;
				listPositionLeftTop.Add (position);
				ListObjectMoveLeftTop [i].transform.localPosition = new Vector3 (rangeMoveX, position.y, position.z);
			}
		}

		if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveLeftBottom.Count; i++)
			{
				Vector3 position = ListObjectMoveLeftBottom [i].transform.localPosition;
				listPositionLeftBottom.Add (position);
				ListObjectMoveLeftBottom [i].transform.localPosition = new Vector3 (rangeMoveX, position.y, position.z);
			}
		}

		if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveRightTop.Count; i++)
			{
				Vector3 position = ListObjectMoveRightTop [i].transform.localPosition;
				listPositionRightTop.Add (position);
				ListObjectMoveRightTop [i].transform.localPosition = new Vector3 (-rangeMoveX, position.y, position.z);
			}
		}

		if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveRightBottom.Count; i++)
			{
				Vector3 position = ListObjectMoveRightBottom [i].transform.localPosition;
				listPositionRightBottom.Add (position);
				ListObjectMoveRightBottom [i].transform.localPosition = new Vector3 (-rangeMoveX, position.y, position.z);
			}
		}
	}

	/// <summary>
	/// Tweens every active item to its recorded local rest position; inactive items are skipped and
	/// keep their position. In the delayed groups item i waits (i + 1) * delay and then moves for
	/// timeRun, so with the defaults item 0 moves from 0.1 s to 0.6 s and item 3 from 0.4 s to 0.9
	/// s.
	/// </summary>
	private void move ()
	{
		//Move down list object
		if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveDown.Count; i++)
			{
				// Index max - 1 exists only in the longest list or lists; that item carries the
				// destroyLockScreen callback, and if several lists share that length each one
				// fires it.
				if (i == max - 1)
				{
					if (ListObjectMoveDown [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveDown [i], 
							iTween.Hash ("position", (listPositionDown [i]), "time", timeRun, 
								"delay", (i + 1) * delay, "islocal", true, 
								"oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveDownType));
					}
					else
					{
												// The timer waits as long as the tween would have:
												// with the defaults and max = 4 it fires after 0.5 +
												// 0.4 = 0.9 s.
												StartCoroutine(waittocall (timeRun + (i + 1) * delay));
					}

				}
				else
				{
					if (ListObjectMoveDown [i].activeSelf)
					{
						// Logs the target of every non-last Down item before its tween starts.
						Debug.Log(" listPositionDown[i] " + listPositionDown[i].ToString());
						iTween.MoveTo (ListObjectMoveDown [i], 
							iTween.Hash ("position", (listPositionDown [i]), "time", timeRun, 
								"delay", (i + 1) * delay, "islocal", true, 
								"easeType", moveDownType));
					}
				}
			}
		}

		//Move up list object
		if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveUp.Count; i++)
			{
				if (i == max - 1)
				{
					if (ListObjectMoveUp [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveUp [i], 
							iTween.Hash ("position", (listPositionUp [i]), "time", timeRun, 
								"delay", (i + 1) * delay, "islocal", true, 
								"oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveUpType));
					}
					else
					{
						StartCoroutine(waittocall (timeRun + (i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveUp [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveUp [i], 
						iTween.Hash ("position", (listPositionUp [i]), "time", timeRun, 
							"delay", (i + 1) * delay, "islocal", true, 
							"easeType", moveUpType));
					}
				}
			}
		}

		//Move left top list object
		if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveLeftTop.Count; i++)
			{
				if (i == max - 1)
				{
					if (ListObjectMoveLeftTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveLeftTop [i], 
							iTween.Hash ("position", (listPositionLeftTop [i]), "time", timeRun, 
								"delay", (i + 1) * delay, "islocal", true, 
								"oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveLeftTopType));
					}
					else
					{
						StartCoroutine(waittocall (timeRun + (i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveLeftTop [i].activeSelf)
					{iTween.MoveTo (ListObjectMoveLeftTop [i], 
						iTween.Hash ("position", (listPositionLeftTop [i]), "time", timeRun, 
							"delay", (i + 1) * delay, "islocal", true, 
							"easeType", moveLeftTopType));
					}
				}
			}
		}

		//Move left bottom list object
		if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveLeftBottom.Count; i++)
			{
				if (i == max - 1)
				{
					if (ListObjectMoveLeftBottom [i].activeSelf)
					{
						// Left-bottom items all move together for 1.5 s with no delay, while the
						// inactive-item timer below still waits timeRun + (i + 1) * delay.
						iTween.MoveTo (ListObjectMoveLeftBottom [i], 
							iTween.Hash ("position", (listPositionLeftBottom [i]), "time", 1.5f, 
								"islocal", true, 
								"oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveLeftBottomType));
					}
					else
					{
						StartCoroutine(waittocall (timeRun + (i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveLeftBottom [i].activeSelf)
					{iTween.MoveTo (ListObjectMoveLeftBottom [i], 
						iTween.Hash ("position", (listPositionLeftBottom [i]), "time", 1.5f, 
							"islocal", true, 
							"easeType", moveLeftBottomType));
					}
				}
			}
		}


		//Move right top list object
		if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveRightTop.Count; i++)
			{
				if (i == max - 1)
				{
					if (ListObjectMoveRightTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveRightTop [i], 
							iTween.Hash ("position", (listPositionRightTop [i]), "time", timeRun, 
								"delay", (i + 1) * delay, "islocal", true, 
								"oncomplete", "destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveRightTopType));
					}
					else
					{

						StartCoroutine(waittocall (timeRun + (i + 1) * delay));						
					}
				}
				else
				{
					if (ListObjectMoveRightTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveRightTop [i], 
							iTween.Hash ("position", (listPositionRightTop [i]), "time", timeRun, 
								"delay", (i + 1) * delay, "islocal", true, 
								"easeType", moveRightTopType));
					}
				}
			}
		}

		//Move right bottom list object
		if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
		{
			for (int i = 0; i < ListObjectMoveRightBottom.Count; i++)
			{
				if (i == max - 1)
				{
					if (ListObjectMoveRightBottom [i].activeSelf)
					{
						// Right-bottom items start at once and move for timeRun, with no per-index
						// stagger.
						iTween.MoveTo (ListObjectMoveRightBottom [i], 
							iTween.Hash ("position", (listPositionRightBottom [i]), "time", timeRun, "islocal", true, "oncomplete", 
								"destroyLockScreen", "oncompletetarget", gameObject, "easeType", moveRightBottomType));
					}
					else
					{
						StartCoroutine(waittocall (timeRun + (i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveRightBottom [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveRightBottom [i], 
							iTween.Hash ("position", (listPositionRightBottom [i]), "time", timeRun, "islocal", true, "easeType", moveRightBottomType));
					}
				}
			}
		}
	}

	/// <summary>
	/// End of the entry sequence, reached from a last-index tween callback or from waittocall:
	/// removes the collider if one exists and raises EndMove.
	/// </summary>
	private void destroyLockScreen ()
	{
		if (lockScreen != null)
		{
			Destroy (lockScreen);
		}

		EndMove = true;
	}

	/// <summary>
	/// Sends every item back to its parking coordinate, last index first: item i of a list with
	/// count items waits (count - i + 1) * delay. Example with count = 3 and delay 0.1: index 2
	/// leaves at 0.2 s, index 1 at 0.3 s, index 0 at 0.4 s. Only the axis changed on entry is
	/// tweened ("x" or "y"), so the other coordinates stay as they are.
	/// </summary>
	private void moveback ()
	{
		// 1 to 6 name the group whose first item finishes last, in the order Down, Up, LeftTop,
		// LeftBottom, RightTop, RightBottom; 0 means every list is empty, and then no item here
		// gets the setFinish callback or timer.
		int whereIsMax = findMaxTimePlay ();

		//Move down list object
		if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
		{
			int count = ListObjectMoveDown.Count;
			for (int i = ListObjectMoveDown.Count - 1; i >= 0; i--)
			{
				if (i == 0 && whereIsMax == 1)
				{
					// Time.timeScale is global: doubling it speeds up everything on scaled time,
					// including the callSetfinish wait, until setFinish sets it back to 1.
					Time.timeScale = 2f;

					if (ListObjectMoveDown [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveDown [i], 
							iTween.Hash ("y", (rangeMoveY), "time", timeRun, 
								"delay", (count - i + 1) * delay, "islocal", true, 
								"oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
					}
					else
					{
						StartCoroutine(callSetfinish (timeRun + (count - i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveDown [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveDown [i], 
							iTween.Hash ("y", (rangeMoveY), "time", timeRun, 
								"delay", (count - i + 1) * delay, "islocal", true, 
								"easeType", iTween.EaseType.easeOutCubic));
					}
				}
			}
		}

		//Move up list object
		if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
		{
			int count = ListObjectMoveUp.Count;
			for (int i = ListObjectMoveUp.Count - 1; i >= 0; i--)
			{
				if (i == 0 && whereIsMax == 2)
				{
					Time.timeScale = 2f;
					if (ListObjectMoveUp [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveUp [i], 
							iTween.Hash ("y", (-rangeMoveY), "time", timeRun, 
								"delay", (count - i + 1) * delay, "islocal", true, 
								"oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
					}
					else
					{
						StartCoroutine(callSetfinish (timeRun + (count - i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveUp [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveUp [i], 
							iTween.Hash ("y", (-rangeMoveY), "time", timeRun, 
								"delay", (count - i + 1) * delay, "islocal", true, 
								"easeType", iTween.EaseType.easeOutCubic));
					}
				}
			}
		}

		//Move left top list object
		if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
		{
			int count = ListObjectMoveLeftTop.Count;
			for (int i = ListObjectMoveLeftTop.Count - 1; i >= 0; i--)
			{
				if (i == 0 && whereIsMax == 3)
				{
					Time.timeScale = 2f;

					if (ListObjectMoveLeftTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveLeftTop [i], 
							iTween.Hash ("x", (rangeMoveX), "time", timeRun, 
								"delay", (count - i + 1) * delay, "islocal", true, 
								"oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
					}
					else
					{
						StartCoroutine(callSetfinish (timeRun + (count - i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveLeftTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveLeftTop [i], 
							iTween.Hash ("x", (rangeMoveX), "time", timeRun, 
								"delay", (count - i + 1) * delay, "islocal", true, 
								"easeType", iTween.EaseType.easeOutCubic));
					}
				}
			}
		}

		//Move left bottom list object
		if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
		{
			int count = ListObjectMoveLeftBottom.Count;
			for (int i = ListObjectMoveLeftBottom.Count - 1; i >= 0; i--)
			{
				if (i == 0 && whereIsMax == 4)
				{
					Time.timeScale = 2f;

					if (ListObjectMoveLeftBottom [i].activeSelf)
					{

						// Left-bottom exit tweens run for timeRun with no delay, which is why
						// findMaxTimePlay counts only timeRun for this group.
						iTween.MoveTo (ListObjectMoveLeftBottom [i], 
							iTween.Hash ("x", (rangeMoveX), "time", timeRun, "islocal", true, 
								"oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
					}
					else
					{
						StartCoroutine(callSetfinish (timeRun + (count - i + 1) * delay));
					}
				}
				else
				{
					
					if (ListObjectMoveLeftBottom [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveLeftBottom [i], 
							iTween.Hash ("x", (rangeMoveX), "time", timeRun, "islocal", true, 
								"easeType", iTween.EaseType.easeOutCubic));
					}
				}
			}
		}

		//Move right top list object
		if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
		{
			int count = ListObjectMoveRightTop.Count;
			for (int i = ListObjectMoveRightTop.Count - 1; i >= 0; i--)
			{
				
				if (i == 0 && whereIsMax == 5)
				{
					Time.timeScale = 2f;
					if (ListObjectMoveRightTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveRightTop [i], 
												iTween.Hash ("x", (-rangeMoveX), "time", timeRun, "delay", (count - i + 1) * delay, "islocal", true, 
													"oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
					}
					else
					{
						StartCoroutine(callSetfinish (timeRun + (count - i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveRightTop [i].activeSelf)
					{
						iTween.MoveTo (ListObjectMoveRightTop [i], 
							iTween.Hash ("x", (-rangeMoveX), "time", timeRun, "delay", (count - i + 1) * delay, "islocal", true, 
								"easeType", iTween.EaseType.easeOutCubic));
					}
				}
			}
		}

		//Move right bottom list object
		if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
		{
			int count = ListObjectMoveRightBottom.Count;
			for (int i = ListObjectMoveRightBottom.Count - 1; i >= 0; i--)
			{
				if (i == 0 && whereIsMax == 6)
				{
					Time.timeScale = 2f;
					if (ListObjectMoveRightBottom [i].activeSelf)
					{
					// Right-bottom exit tweens also have no delay, so every item of this group
					// leaves at the same moment.
					iTween.MoveTo (ListObjectMoveRightBottom [i], 
							iTween.Hash ("x", (-rangeMoveX), "time", timeRun,  "islocal", true, 
								"oncomplete", "setFinish", "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeOutCubic));
					}
					else
					{
						StartCoroutine(callSetfinish (timeRun + (count - i + 1) * delay));
					}
				}
				else
				{
					if (ListObjectMoveRightBottom [i].activeSelf)
					{
					iTween.MoveTo (ListObjectMoveRightBottom [i], 
							iTween.Hash ("x", (-rangeMoveX), "time", timeRun,  "islocal", true, 
								"easeType", iTween.EaseType.easeOutCubic));
					}
				}
			}
		}
	}

	/// <summary>
	/// Its wait is in scaled time, so while timeScale is 2 it ends after half as much real time.
	/// </summary>
	IEnumerator callSetfinish(float time)
	{
		yield return new WaitForSeconds (time);
		setFinish ();
	}

	/// <summary>
	/// Ends the exit: restores normal game speed and raises onFinish.
	/// </summary>
	private void setFinish ()
	{
		Time.timeScale = 1f;
		onFinish = true;
	}

	/// <summary>
	/// For a delayed list the longest exit belongs to index 0: timeRun + (count + 1) * delay. The
	/// strict &gt; lets an earlier list keep the lead on a tie. Example: Down with 3 items gives
	/// 0.5 + 0.4 = 0.9 and Up with 5 gives 0.5 + 0.6 = 1.1, so it returns 2.
	/// </summary>
	private int findMaxTimePlay ()
	{
		int whereIsMax = 0;

		timePlay = 0f;
		//Move down list object
		if (ListObjectMoveDown != null && ListObjectMoveDown.Count > 0)
		{
			int count = ListObjectMoveDown.Count;
			for (int i = ListObjectMoveDown.Count - 1; i >= 0; i--)
			{
				if (timeRun + (count - i + 1) * delay > timePlay)
				{
					timePlay = timeRun + (count - i + 1) * delay;
					whereIsMax = 1;
				}
			}
		}

		//Move up list object
		if (ListObjectMoveUp != null && ListObjectMoveUp.Count > 0)
		{
			int count = ListObjectMoveUp.Count;
			for (int i = ListObjectMoveUp.Count - 1; i >= 0; i--)
			{
				if (timeRun + (count - i + 1) * delay > timePlay)
				{
					timePlay = timeRun + (count - i + 1) * delay;
					whereIsMax = 2;
				}
			}
		}

		//Move left top list object
		if (ListObjectMoveLeftTop != null && ListObjectMoveLeftTop.Count > 0)
		{
			int count = ListObjectMoveLeftTop.Count;
			for (int i = ListObjectMoveLeftTop.Count - 1; i >= 0; i--)
			{
				if (timeRun + (count - i + 1) * delay > timePlay)
				{
					timePlay = timeRun + (count - i + 1) * delay;
					whereIsMax = 3;
				}
			}
		}

		//Move left bottom list object
		if (ListObjectMoveLeftBottom != null && ListObjectMoveLeftBottom.Count > 0)
		{
			int count = ListObjectMoveLeftBottom.Count;
			for (int i = ListObjectMoveLeftBottom.Count - 1; i >= 0; i--)
			{
				// Bottom groups exit without delay, so their time is just timeRun; while delay is
				// above zero they win only when every delayed list checked before them is empty.
				if (timeRun > timePlay)
				{
					timePlay = timeRun;
					whereIsMax = 4;
				}
			}
		}


		//Move right top list object
		if (ListObjectMoveRightTop != null && ListObjectMoveRightTop.Count > 0)
		{
			int count = ListObjectMoveRightTop.Count;
			for (int i = ListObjectMoveRightTop.Count - 1; i >= 0; i--)
			{
				if (timeRun + (count - i + 1) * delay > timePlay)
				{
					timePlay = timeRun + (count - i + 1) * delay;
					whereIsMax = 5;
				}
			}
		}

		//Move right bottom list object
		if (ListObjectMoveRightBottom != null && ListObjectMoveRightBottom.Count > 0)
		{
			int count = ListObjectMoveRightBottom.Count;
			for (int i = ListObjectMoveRightBottom.Count - 1; i >= 0; i--)
			{
				if (timeRun > timePlay)
				{
					timePlay = timeRun;
					whereIsMax = 6;
				}
			}
		}
		return whereIsMax;
	}

	/// <summary>
	/// Starts the exit tweens and then calls setFinish at once, so timeScale is back to 1 and
	/// onFinish is true as soon as the object is disabled, without waiting for the tweens.
	/// </summary>
	void OnDisable ()
	{
		moveback ();
		setFinish ();
	}
}
