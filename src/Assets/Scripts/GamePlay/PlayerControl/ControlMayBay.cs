/*
 * Runs a pickup aircraft. setupToaDoMayBay places it and plays the appear animation. When that
 * completes, FixedUpdate switches it to the waiting loop and turns on the climb trigger. A
 * Player-type object touching the trigger starts setupKeoLen: the player climbs, the rope
 * animation plays 0.5 s later, and after one more second the result popup appears.
 */
using System.Collections;
using UnityEngine;
using Spine.Unity;
using Spine;

public class ControlMayBay : MonoBehaviour
{
    [SpineAnimation]
    public string dungChoAnimation;
    [SpineAnimation]
    public string xhAnimation;

    [SpineAnimation]
    public string keoDayAnimation;

    private SkeletonAnimation skeletonAnimation;

    public GameObject bodyLeo;

    bool isXuatHien;
    public string nameStageAnimation = "<none>";

    private void Awake()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        bodyLeo.SetActive(false);
        skeletonAnimation.state.Complete += setOnEndAnimation;
        skeletonAnimation.state.Start += setOnStartAnimation;
        nameStageAnimation = skeletonAnimation.AnimationName;
    }

    public void setOnEndAnimation(TrackEntry entry)
    {
        nameStageAnimation = "<none>";
    }

    public void setOnStartAnimation(TrackEntry entry)
    {
        nameStageAnimation = skeletonAnimation.state.ToString();
    }

    // Use this for initialization
    void Start()
    {

    }

    public void setupToaDoMayBay(float xStart, float yStart)
    {
        transform.localPosition = new Vector3(xStart, yStart, yStart);
        setupXh();
        MainGamePlay.Instance.isMayBayDon = true;
    }

    private void FixedUpdate()
    {
        // Wakes the Rigidbody whenever it sleeps, then runs the appear check on every physics
        // step.
        if (GetComponent<Rigidbody>().IsSleeping())
        {
            GetComponent<Rigidbody>().WakeUp();
        }
        updateXuatHien();
    }

    #region Ham SkeletonAnimation
    void setupXh()
    {
        skeletonAnimation.state.SetAnimation(0, xhAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        isXuatHien = true;
    }

    void updateXuatHien()
    {
        if (isXuatHien)
        {
            // The appear animation plays without looping, so its Complete event marks the switch
            // to the waiting loop and the climb trigger.
            if (nameStageAnimation.Equals("<none>"))
            {
                isXuatHien = false;
                skeletonAnimation.state.SetAnimation(0, dungChoAnimation, true);
                skeletonAnimation.skeleton.SetToSetupPose();
                bodyLeo.SetActive(true);
            }
        }
    }

    IEnumerator setupKeoLen()
    {
        MainGamePlay.Instance.controlPlayer.leoDayLenMayBay(transform);
        yield return new WaitForSeconds(0.5f);
        skeletonAnimation.state.SetAnimation(0, keoDayAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        yield return new WaitForSeconds(1f);
        MainGamePlay.Instance.setPopupKQ();
    }
    #endregion Ham SkeletonAnimation

    #region Ham Vat The

    void OnTriggerEnter(Collider col)
    {
        MotaVatThe motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
        // The collider may sit on a child object, so the parent's MotaVatThe is checked too.
        if (motaVatThe == null && col.transform.parent != null)
        {
            motaVatThe = col.transform.parent.gameObject.GetComponent<MotaVatThe>();
        }
        if (motaVatThe != null)
        {
            switch (motaVatThe.typeVatThe)
            {
                case MotaVatThe.TYPE_VATTHE.Player:
                    // The climb trigger is turned off before starting the coroutine, so one touch
                    // starts it only once.
                    bodyLeo.SetActive(false);
                    StartCoroutine("setupKeoLen");
                    break;
            }
        }
    }
    #endregion Ham Vat The
}
