/*
 * Shows one map-screen popup at a time over a darkened backdrop. openPopup destroys whatever sits
 * under coreTransform, spawns the prefab at popupList[id] and registers this manager with the
 * popup's CloseBtnMapScreen. It then slides the popup in while fading the backdrop to 0.66 alpha.
 * close slides the popup out, fades the backdrop and then deactivates this GameObject. The slides
 * are coroutines, so callers activate this object before each open. Each open or close first stops
 * any slide still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : MonoBehaviour
{

    /// <summary>
    /// Backdrop tint; only its alpha is animated.
    /// </summary>
    Color color = Color.black;
    /// <summary>
    /// Slide-in length in seconds; both fades also divide by it.
    /// </summary>
    public float time = 0.5f;
    public tk2dSprite opacity;

    public GameObject[] popupList;
    public GameObject currentPopup;
    public Transform coreTransform;

    public MapSceenControlScript mapScreenControlSript;
    /// <summary>
    /// Popup ids are indexes into popupList. ACHIVEMENT has no initializer, so it is 0, the first
    /// prefab.
    /// </summary>
    public static int DAILYMISSION = 1;
    public static int CAMPAIGN = 2;
    public static int DAILYREWARD = 3;
    public static int QUAYSO = 4;
    public static int ENDLESSMODE = 5;
    public static int FACEBOOK = 6;
    public static int ACHIVEMENT;
    public static int RANK = 7;
    public static int UPGRADE_RANK = 8;
    public static int RATEAPP = 9;
    public static int SPECIAL_PACKSHOP = 10;
    /// <summary>
    /// Id of the popup opened last; close uses it to refresh the matching marker.
    /// </summary>
    public int idActive;

    public void openAchivementPopup()
    {
        openPopup(PopupManager.ACHIVEMENT);
    }
    public void openDailyMissionPopup()
    {
        openPopup(PopupManager.DAILYMISSION);
    }
    public void openCampaignPopup()
    {
        openPopup(PopupManager.CAMPAIGN);
    }
    public void openDailyRewardPopup()
    {
        openPopup(PopupManager.DAILYREWARD);
    }
    public void openQuaySo()
    {
        openPopup(PopupManager.QUAYSO);
    }
    public void openEndlessMode()
    {
        openPopup(PopupManager.ENDLESSMODE);
    }
    public void openFacebook()
    {
        openPopup(PopupManager.FACEBOOK);
    }
    public void openRank()
    {
        openPopup(PopupManager.RANK);
    }
    public void openUpgradeRank()
    {
        openPopup(PopupManager.UPGRADE_RANK);
    }

    public void openRateApp()
    {
        openPopup(PopupManager.RATEAPP);
    }

    public void openSpecialPackShop()
    {
        openPopup(PopupManager.SPECIAL_PACKSHOP);
    }

    /// <summary>
    /// An id with no popupList entry still clears the old popup and sets idActive, but spawns
    /// nothing. Each prefab needs a CloseBtnMapScreen component. The popup spawns at world x 640
    /// and y 320, with z one below this object's, and goIn then overrides its local y.
    /// </summary>
    public void openPopup(int id)
    {
        StopAllCoroutines();

        foreach (Transform child in coreTransform)
        {
            Destroy(child.gameObject);
        }
        idActive = id;

        for (int i = 0; i < popupList.GetLength(0); i++)
        {
            if (i == id)
            {
                GameObject go = Instantiate(popupList[i], new Vector3(640f, 320f, this.transform.position.z - 1f), Quaternion.identity);
                go.SetActive(true);
                go.transform.parent = coreTransform;
                go.GetComponent<CloseBtnMapScreen>().regisPopupManager(this);
                StartCoroutine(goIn(go));
            }
        }
    }
    /// <summary>
    /// Slides the popup from local y 0 up to 720 over 0.5 s while fading the backdrop from 0.66 to
    /// 0, then destroys the popup and deactivates the manager. It always starts from y 0, so
    /// closing during a slide-in makes the popup jump to the centre first.
    /// </summary>
    IEnumerator goOut(GameObject popup)
    {
        float t = 0f;
        Vector3 oldPos = popup.gameObject.transform.localPosition;
        Vector3 newPos = oldPos;

        newPos.y = 720f;
        oldPos.y = 0f;
        while (t <= 0.5f)
        {
            t += Time.deltaTime;
            color.a = Mathf.Lerp(0.66f, 0f, t / time);
            opacity.color = color;
            if(popup != null && popup.gameObject != null)
            {
                popup.gameObject.transform.localPosition = Vector3.Lerp(oldPos, newPos, t / 0.5f);
            }
            yield return null;
        }
        Destroy(popup.gameObject);
        this.gameObject.SetActive(false);
        yield return null;
    }
    /// <summary>
    /// Records the popup as currentPopup for close, then moves it from local y -720 to 0 over time
    /// seconds. Example: with time 0.5, after 0.25 s the popup is at y -360 and the backdrop alpha
    /// is 0.33.
    /// </summary>
    IEnumerator goIn(GameObject popup)
    {
        currentPopup = popup;
        float t = 0f;
        Vector3 oldPos = popup.gameObject.transform.localPosition;
        Vector3 newPos = oldPos;

        newPos.y = 0f;
        oldPos.y = -720f;
        while (t <= time)
        {
            t += Time.deltaTime;
            color.a = Mathf.Lerp(0f, 0.66f, t / time);
            opacity.color = color;
            if(popup != null && popup.gameObject != null)
            {
                popup.gameObject.transform.localPosition = Vector3.Lerp(oldPos, newPos, t / time);
            }
            yield return null;
        }
        yield return null;
    }
    /// <summary>
    /// On the very first close, removes the first-entry overlay and records the first map entry in
    /// Prefs, which Start checks before showing later offers. It refreshes the mission or reward
    /// marker if that popup was active, then slides the current popup out.
    /// </summary>
    public void close()
    {
        if (!Prefs.Instance().isHadFirstEnterMapScreen())
        {
            if (mapScreenControlSript.firstEnterMapOpacity != null)
            {
                Destroy(mapScreenControlSript.firstEnterMapOpacity);
            }
            Prefs.Instance().setFirstEnterMapScreen();
        }
        if (idActive == DAILYMISSION)
        {
            mapScreenControlSript.checkDailyMission();
        }
        else if (idActive == DAILYREWARD)
        {
            mapScreenControlSript.checkDailyReward();
        }
        StopAllCoroutines();
        StartCoroutine(goOut(currentPopup));
    }
}
