/*
 * Drives a vertical spinning reel made of two item sections that leapfrog each other to form an
 * endless strip. xoay resets the spin flags and locks the button. Update then moves both sections
 * at the quick speed until a section swap has happened and a random check passes. At that point
 * the phaze2 coroutine takes over the movement. It picks a weighted target item, keeps spinning
 * until it can line the target up, then slows so the target stops near y 424. The cot of
 * sectionA's first item chooses both the odds table and the daily free-spin flag that sets the
 * button label. The result goes to quaysoPopupManager.finishXoay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlQuaySo : MonoBehaviour
{
    public Transform content;
    /// <summary>
    /// Scratch vector that checkChangeSection reuses when it moves a section; its value between
    /// calls means nothing.
    /// </summary>
    public Vector3 tmpPos;
    /// <summary>
    /// The two halves of the strip. Whichever one scrolls past posChangePositionSection is moved
    /// below the other.
    /// </summary>
    public QuaySoSection sectionA;
    public QuaySoSection sectionB;
    /// <summary>
    /// Height threshold: once the endPoint of the on-screen section reaches this y, that section is
    /// moved below the other one.
    /// </summary>
    public Transform posChangePositionSection;

    /// <summary>
    /// Per-frame offset added to both sections. phaze2 slows down from its y value, and its stop
    /// checks compare rising y values against 414 and 424.
    /// </summary>
    public Vector3 speedMoveQuick;
    public Vector3 speedMoveSlow;




    /// <summary>
    /// Spin state. isXoayBeforePhaze2 means Update is spinning fast, isChangeingToPhaze2 means
    /// phaze2 is waiting for the target to line up, and isPhaze2 means it is slowing down.
    /// changeSectionCount counts swaps since xoay, and canCheckPhaze2 marks a swap during the
    /// current frame.
    /// </summary>
    public bool isSectionAOnScreen;
    public bool isXoayBeforePhaze2;
    public int changeSectionCount;
    public bool canCheckPhaze2;
    public bool isChangeingToPhaze2;
    public bool isPhaze2;

    public tk2dSprite xoayBtn;
    public QuaySoPopupManager quaysoPopupManager;

    public GameObject freexoay;
    public GameObject notFreeXoay;

    void Start()
    {
        // A starts on screen, which matters because checkChangeSection only tests the endPoint of
        // the section that is on screen.
        isSectionAOnScreen = true;
    }


    void Update()
    {
        if (isXoayBeforePhaze2)
        {
            // Cleared every frame so the phase-2 check below passes only when the move just made
            // caused a section swap; checkChangeSection sets it back to true.
            canCheckPhaze2 = false;
            if (!isPhaze2)
            {
                // isPhaze2 is still false right after xoay, so this moves both sections by the
                // quick speed.
                xoayContentWithSpeed(speedMoveQuick);
            }
            if (changeSectionCount >= 1 && canCheckPhaze2)
            {
                // Random.Range(0f, 2f) returns a float from 0 to 2, so p is false only when the
                // draw is exactly 0.
                bool p = Random.Range(0f, 2f) > 0f? true : false;
                if(p)
                {
                    isChangeingToPhaze2 = true;
                    // Clearing this hands the movement to the coroutine; Update stops moving the
                    // sections for the rest of this spin.
                    isXoayBeforePhaze2 = false;
                    StartCoroutine(phaze2());
                }
            }
        }
    }
    /// <summary>
    /// Weighted pick of the target item index out of 1000, using one table per cot of sectionA's
    /// first item. The int form of Random.Range excludes 1000, so randomValue runs from 0 to 999.
    /// For cot 2 the weights for indexes 0 to 6 are 400, 200, 300, 50, 20, 20 and 10; for example,
    /// randomValue 930 falls in the 900 to 949 band and gives index 3. Any other cot returns the
    /// default 1. The result indexes both sections' items, so each section needs more entries than
    /// the largest index in its table.
    /// </summary>
    int randomIndexItem()
    {
        int randomValue = Random.Range(0, 1000);
        int indexItem = 1;
        if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 2)
        {
            if(randomValue < 400)
            {
                indexItem = 0;
            }
            else if(randomValue < 600)
            {
                indexItem = 1;
            }
            else if(randomValue < 900)
            {
                indexItem = 2;
            }
            else if(randomValue < 950)
            {
                indexItem = 3;
            }
            else if(randomValue < 970)
            {
                indexItem = 4;
            }
            else if(randomValue < 990)
            {
                indexItem = 5;
            }
            else if(randomValue < 1000)
            {
                indexItem = 6;
            }
            else 
            {
                indexItem = 2;
            }
        }
        else if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 1)
        {
            // cot 1: 200 each for indexes 0 and 1, 100 each for 2 to 4, 50 for 5, 50 for index 10,
            // and the remaining 200 (800 to 999) for index 9.
            if(randomValue < 200)
            {
                indexItem = 0;
            }
            else if(randomValue < 400)
            {
                indexItem = 1;
            }
            else if(randomValue < 500)
            {
                indexItem = 2;
            }
            else if(randomValue < 600)
            {
                indexItem = 3;
            }
            else if(randomValue < 700)
            {
                indexItem = 4;
            }
            else if(randomValue < 750)
            {
                indexItem = 5;
            }
            else if(randomValue < 800)
            {
                indexItem = 10;
            }
            else 
            {
                indexItem = 9;
            }
        }
        else if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 3)
        {
            // cot 3: even indexes 0 to 8 get 118 each and odd indexes 1 to 9 get 50 each, then 100
            // for index 10 and the last 60 (940 to 999) for index 11.
            if(randomValue < 118)
            {
                indexItem = 0;
            }
            else if(randomValue < 168)
            {
                indexItem = 1;
            }
            else if(randomValue < 286)
            {
                indexItem = 2;
            }
            else if(randomValue < 336)
            {
                indexItem = 3;
            }
            else if(randomValue < 454)
            {
                indexItem = 4;
            }
            else if(randomValue < 504)
            {
                indexItem = 5;
            }
            else if(randomValue < 622)
            {
                indexItem = 6;
            }
            else if(randomValue < 672)
            {
                indexItem = 7;
            }
            else if(randomValue < 790)
            {
                indexItem = 8;
            }
            else if(randomValue < 840)
            {
                indexItem = 9;
            }
            else if(randomValue < 940)
            {
                indexItem = 10;
            }
            else 
            {
                indexItem = 11;
            }
        }
        return indexItem;
    }
    /// <summary>
    /// Runs the target-seeking phase and then the slowing phase of a spin, one step per frame, and
    /// reports the landed item when motion ends.
    /// </summary>
    IEnumerator phaze2()
    {
        // Waits one frame, so the coroutine's first move happens on the frame after Update started
        // it.
        yield return null;
        int doituongChinh = randomIndexItem();
        // The same index is watched in the on-screen section. Once that copy reaches y 414, the
        // target copy in the other section becomes the stop point.
        int doituongPhu = doituongChinh;
        isChangeingToPhaze2 = true;
        float quangduong = 0f;
        GameObject destG = null;
        while(isChangeingToPhaze2)
        {
            if(isSectionAOnScreen)
            {
                if(sectionA.items[doituongPhu].transform.position.y >= 414f)
                {
                    isChangeingToPhaze2 = false;
                    isPhaze2 = true;
                    // Distance the target still has to travel to reach y 440; the deceleration
                    // below is sized from it.
                    quangduong = 440f - sectionB.items[doituongChinh].transform.position.y;
                    destG = sectionB.items[doituongChinh].gameObject; 
                }
                else
                {
                    this.xoayContentWithSpeed(speedMoveQuick);
                    checkChangeSection();
                }
            }
            else
            {
                if(sectionB.items[doituongPhu].transform.position.y >= 414f)
                {
                    isChangeingToPhaze2 = false;
                    isPhaze2 = true;
                    quangduong = 440f - sectionA.items[doituongChinh].transform.position.y;
                    destG = sectionA.items[doituongChinh].gameObject; 
                }
                else
                {
                    this.xoayContentWithSpeed(speedMoveQuick);
                    checkChangeSection();
                }
            }
            yield return null;
        }
        float speed = speedMoveQuick.y;
        Vector3 tmpSpeed = speedMoveQuick;
        // Constant per-frame deceleration from v² = 2·a·d, with frames as the time unit. Example:
        // speed 20 and quangduong 400 give giatoc = -400 / 800 = -0.5, so speed reaches 0 after 40
        // frames, having covered about 400 units.
        float giatoc = -(speed * speed) / (2f * quangduong);
        while (isPhaze2)
        {
            // The loop ends as soon as the target reaches y 424, which is 16 units short of the
            // 440 the distance was measured to.
            if(destG.transform.position.y >= 424f)
            {
                isPhaze2 = false;
            }
            else
            {
                speed += giatoc;
                tmpSpeed.y = speed;
                this.xoayContentWithSpeed(tmpSpeed);
                checkChangeSection();
            }
            yield return null;
        }  
        SoundManager.Instance.soundBtnClick();
        // Reports the landed item's cot and id; this call is the only output of a spin.
        quaysoPopupManager.finishXoay(destG.GetComponent<QuaySoItem>().cot, destG.GetComponent<QuaySoItem>().id);
    }
    /// <summary>
    /// Moves both sections by the same offset so their spacing is kept, then checks whether a swap
    /// is due.
    /// </summary>
    public void xoayContentWithSpeed(Vector3 speed)
    {
        sectionA.gameObject.transform.position += speed;
        sectionB.gameObject.transform.position += speed;
        checkChangeSection();
    }
    /// <summary>
    /// Keeps the strip endless. When the on-screen section's endPoint reaches
    /// posChangePositionSection, that section is shifted down by the gap between its beginPoint and
    /// the other section's endPoint. A point that moves with it then lands on the other section's
    /// endPoint. Example: A's beginPoint at y 900 and B's endPoint at y 100 move A down by 800. The
    /// flag then marks the other section as on screen, changeSectionCount goes up, and
    /// canCheckPhaze2 signals the swap to Update.
    /// </summary>
    void checkChangeSection()
    {
        if(isSectionAOnScreen)
        {
            if(sectionA.endPoint.transform.position.y >= posChangePositionSection.position.y)
            {
                // thay doi vi tri
                isSectionAOnScreen = false;
                tmpPos = sectionA.gameObject.transform.position;
                tmpPos.y -= sectionA.beginPoint.position.y - sectionB.endPoint.position.y;
                sectionA.gameObject.transform.position = tmpPos;
                changeSectionCount ++;
                canCheckPhaze2 = true;
            }
            else
            {

            }
        }
        else
        {
            if(sectionB.endPoint.transform.position.y >= posChangePositionSection.position.y)
            {
                isSectionAOnScreen = true;
                tmpPos = sectionB.gameObject.transform.position;
                tmpPos.y -= sectionB.beginPoint.position.y - sectionA.endPoint.position.y;
                sectionB.gameObject.transform.position = tmpPos;
                changeSectionCount ++;
                canCheckPhaze2 = true;
            }
            else
            {

            }
        }
    }
    /// <summary>
    /// Starts a spin. It clears the counters and phase flags left by any earlier spin before Update
    /// sees isXoayBeforePhaze2, and it locks the button.
    /// </summary>
    public void xoay()
    {
        isXoayBeforePhaze2 = true;
        changeSectionCount = 0;
        canCheckPhaze2 = false;
        isChangeingToPhaze2 = false;
        isPhaze2 = false;
        disableXoayBtn();
    }
    /// <summary>
    /// Greys out the spin button and turns off its collider so it can't be clicked. It then shows
    /// the free or paid label using the daily free flag that matches the cot of sectionA's first
    /// item: 1 checks the coin flag, 2 the gem flag and 3 the item flag.
    /// </summary>
    public void disableXoayBtn()
    {
        xoayBtn.color = Color.gray;
        xoayBtn.GetComponent<Collider>().enabled = false;
        // bat hay tat free click xoay ben trong nay
        if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 1 
            && SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday)
        {   
            freexoay.gameObject.SetActive(true);
            notFreeXoay.gameObject.SetActive(false);           
        }
        else if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 2 
            && SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday)
        {
            freexoay.gameObject.SetActive(true);
            notFreeXoay.gameObject.SetActive(false);
        }
        else if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 3 
            && SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday)
        {                
            freexoay.gameObject.SetActive(true);
            notFreeXoay.gameObject.SetActive(false);
        }
        else 
        {   
            notFreeXoay.gameObject.SetActive(true);
            freexoay.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Counterpart of disableXoayBtn: restores the button's colour and its collider, and the caller
    /// chooses which label shows.
    /// </summary>
    public void enableXoayBtn(bool free)
    {
        xoayBtn.color = Color.white;
        xoayBtn.GetComponent<Collider>().enabled = true;
        if(free == true)
        {
            freexoay.gameObject.SetActive(true);
            notFreeXoay.gameObject.SetActive(false);
        }
        else
        {
            notFreeXoay.gameObject.SetActive(true);
            freexoay.gameObject.SetActive(false);
        }
    }
}
