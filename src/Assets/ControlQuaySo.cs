using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlQuaySo : MonoBehaviour
{
    public Transform content;
    public Vector3 tmpPos;
    public QuaySoSection sectionA;
    public QuaySoSection sectionB;
    public Transform posChangePositionSection;

    public Vector3 speedMoveQuick;
    public Vector3 speedMoveSlow;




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
        isSectionAOnScreen = true;
    }


    void Update()
    {
        if (isXoayBeforePhaze2)
        {
            canCheckPhaze2 = false;
            if (!isPhaze2)
            {
                xoayContentWithSpeed(speedMoveQuick);
            }
            if (changeSectionCount >= 1 && canCheckPhaze2)
            {
                bool p = Random.Range(0f, 2f) > 0f? true : false;
                if(p)
                {
                    isChangeingToPhaze2 = true;
                    isXoayBeforePhaze2 = false;
                    StartCoroutine(phaze2());
                }
            }
        }
    }
    int randomt()
    {
        int a = Random.Range(0, 1000);
        int t = 1;
        if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 2)
        {
            if(a < 400)
            {
                t = 0;
            }
            else if(a < 600)
            {
                t = 1;
            }
            else if(a < 900)
            {
                t = 2;
            }
            else if(a < 950)
            {
                t = 3;
            }
            else if(a < 970)
            {
                t = 4;
            }
            else if(a < 990)
            {
                t = 5;
            }
            else if(a < 1000)
            {
                t = 6;
            }
            else 
            {
                t = 2;
            }
        }
        else if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 1)
        {
            if(a < 200)
            {
                t = 0;
            }
            else if(a < 400)
            {
                t = 1;
            }
            else if(a < 500)
            {
                t = 2;
            }
            else if(a < 600)
            {
                t = 3;
            }
            else if(a < 700)
            {
                t = 4;
            }
            else if(a < 750)
            {
                t = 5;
            }
            else if(a < 800)
            {
                t = 10;
            }
            else 
            {
                t = 9;
            }
        }
        else if(sectionA.items[0].GetComponent<QuaySoItem>().cot == 3)
        {
            if(a < 118)
            {
                t = 0;
            }
            else if(a < 168)
            {
                t = 1;
            }
            else if(a < 286)
            {
                t = 2;
            }
            else if(a < 336)
            {
                t = 3;
            }
            else if(a < 454)
            {
                t = 4;
            }
            else if(a < 504)
            {
                t = 5;
            }
            else if(a < 622)
            {
                t = 6;
            }
            else if(a < 672)
            {
                t = 7;
            }
            else if(a < 790)
            {
                t = 8;
            }
            else if(a < 840)
            {
                t = 9;
            }
            else if(a < 940)
            {
                t = 10;
            }
            else 
            {
                t = 11;
            }
        }
        return t;
    }
    IEnumerator phaze2()
    {
        yield return null;
        int doituongChinh = randomt();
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
        float giatoc = -(speed * speed) / (2f * quangduong);
        while (isPhaze2)
        {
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
        quaysoPopupManager.finishXoay(destG.GetComponent<QuaySoItem>().cot, destG.GetComponent<QuaySoItem>().id);
    }
    public void xoayContentWithSpeed(Vector3 speed)
    {
        sectionA.gameObject.transform.position += speed;
        sectionB.gameObject.transform.position += speed;
        checkChangeSection();
    }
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
    public void xoay()
    {
        isXoayBeforePhaze2 = true;
        changeSectionCount = 0;
        canCheckPhaze2 = false;
        isChangeingToPhaze2 = false;
        isPhaze2 = false;
        disableXoayBtn();
    }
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
