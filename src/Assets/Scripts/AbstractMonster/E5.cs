/*
 * Drives one enemy's Spine skeleton through three behaviours: chasing targetFollow, a melee attack
 * that keeps colliderAttack enabled until isHitWaitRemove is cleared, and a tongue shot that
 * stretches the "bone6" bone toward the target and then drags the enemy along it. The shot runs in
 * stages. banLuoi waits timeTruDiLuoi and subscribes UpdateLocal, UpdateLocal extends the bone
 * until the animation ends, and then checkAllActive calls diChuyenVeLuoi on each pass to retract
 * it. isBanLuoi stays true through every stage, which blocks following and hit reactions. Each
 * handler that resets the skeleton to setup pose sends checkChangeHpLess afterwards.
 */
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

public class E5 : AbstractEnemy
{
    [SpineAnimation]
    public string idleAnimation;

    [SpineAnimation]
    public string attackAnimation;

    [SpineAnimation]
    public string moveAnimation;

    [SpineAnimation]
    public string hit1Animation;

    [SpineAnimation]
    public string Die1Animation;

    [SpineAnimation]
    public string Die2Animation;

    [SpineAnimation]
    public string Die3Animation;

    [SpineAnimation]
    public string banLuoiAnimation;

    [SpineSlot]
    public string heatSlot;

    [SpineAttachment]
    public string heatAttachment;

    /// <summary>
    /// True from the start of banLuoi until diChuyenVeLuoi finishes the retraction, or until
    /// enemyHit or enemyDie cancel the shot.
    /// </summary>
    private bool isBanLuoi;

    /// <summary>
    /// Chase direction, normalised so that the absolute values of hFollow and vFollow add up to 1.
    /// </summary>
    private float hFollow;

    private float vFollow;

    /// <summary>
    /// Raw offsets from this enemy to targetFollow, recomputed on every enemyFollowTarget call.
    /// </summary>
    private float tXFollow;

    private float tYFollow;

    /// <summary>
    /// Tongue reach: the absolute x gap to the target minus motaChinhMinh.widthVatThe, plus the
    /// signed y gap, both measured once per shot in tinhTocDoLuoi.
    /// </summary>
    private float wKcLuoi;

    private float hKcLuoi;

    /// <summary>
    /// Local bone position when the shot starts; both extension and retraction are offsets from it.
    /// </summary>
    private float xBeginLuoi;

    private float yBeginLuoi;

    /// <summary>
    /// Track 0 entry of the shot animation; its AnimationLast and AnimationEnd drive the extension
    /// progress.
    /// </summary>
    private TrackEntry animLuoi;

    private Bone boneLuoi;

    private float kc2luoi;

    private float xEnemyStartThuVe;

    private float yEnemyStartThuVe;

    /// <summary>
    /// Set when extension completes; while it is true, checkAllActive calls diChuyenVeLuoi on every
    /// pass.
    /// </summary>
    private bool isUpdateThuLuoi;

    private float speedBan = 20f;

    /// <summary>
    /// Seconds before the tongue starts moving; UpdateLocal also subtracts it from the animation
    /// time so that progress starts at 0.
    /// </summary>
    private float timeTruDiLuoi = 0.45f;

    /// <summary>
    /// Retraction progress: reset to 1 when extension ends, then lowered by 5 per second, so
    /// retraction takes about 0.2 s.
    /// </summary>
    private float timeMoveDen = 1f;

    public void setStartEnemy()
    {
    }

    public void resetEnemy()
    {
        base.resetEnemy();
        skeletonAnimation.state.SetAnimation(0, moveAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
    }

    /// <summary>
    /// StopCoroutine before StartCoroutine keeps a single banLuoi running. CancelInvoke before
    /// Invoke restarts the 3-second window in which isActivePhiVao stays true, instead of stacking
    /// timers.
    /// </summary>
    public void enemyBanLuoi()
    {
        base.enemyActtack();
        skeletonAnimation.state.SetAnimation(0, banLuoiAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        // SetToSetupPose restores the setup attachments, so the half-health attachment has to be
        // applied again.
        SendMessage("checkChangeHpLess");
        StopCoroutine("banLuoi");
        StartCoroutine("banLuoi");
        isActivePhiVao = true;
        CancelInvoke("countActivePhiVao");
        Invoke("countActivePhiVao", 3f);
    }

    private void countActivePhiVao()
    {
        isActivePhiVao = false;
    }

    /// <summary>
    /// Ignored while isActiveAttack is false; restarting activeAttack keeps only one collider
    /// sequence running.
    /// </summary>
    public void enemyActtack()
    {
        if (isActiveAttack)
        {
            base.enemyActtack();
            skeletonAnimation.state.SetAnimation(0, attackAnimation, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            SendMessage("checkChangeHpLess");
            StopCoroutine("activeAttack");
            StartCoroutine("activeAttack");
        }
    }

    /// <summary>
    /// Recomputed on every pass. Following is allowed only when no tongue shot is running and the
    /// attack animation is not the current one; isEnemyHit mirrors whether the hit animation is
    /// playing.
    /// </summary>
    public void checkAllActive()
    {
        base.checkAllActive();
        if (!isBanLuoi && !nameStageAnimation.Equals(attackAnimation))
        {
            isUpdateFollowTarget = true;
        }
        else
        {
            isUpdateFollowTarget = false;
        }
        if (nameStageAnimation.Equals(hit1Animation))
        {
            isEnemyHit = true;
        }
        else
        {
            isEnemyHit = false;
        }
        if (isUpdateThuLuoi)
        {
            diChuyenVeLuoi();
        }
    }

    /// <summary>
    /// Example: offsets tX = 30 and tY = -10 give hFollow = 30/40 = 0.75 and vFollow = -0.25. When
    /// |tX| exceeds kcLaoVao, the vertical offset is dropped, so the enemy walks purely sideways
    /// (hFollow = ±1) until it is within that horizontal range.
    /// </summary>
    public void enemyFollowTarget()
    {
        base.enemyFollowTarget();
        if (targetFollow == null)
        {
            return;
        }
        // Switches to the looping move animation only when it is not already playing, so the loop
        // is not restarted every frame.
        if (!nameStageAnimation.Equals(moveAnimation))
        {
            skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
            skeletonAnimation.skeleton.SetToSetupPose();
            SendMessage("checkChangeHpLess");
        }
        tXFollow = targetFollow.position.x - transform.position.x;
        tYFollow = targetFollow.position.y - transform.position.y;
        if (Mathf.Abs(tXFollow) > kcLaoVao)
        {
            tYFollow = 0f;
        }
        hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
        vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
        // Faces the target: x scale is -1 when the target is to the right and 1 when it is to the
        // left; the scale is left unchanged when hFollow is 0.
        if (hFollow > 0f)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else if (hFollow < 0f)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
    }

    /// <summary>
    /// A hit during a tongue shot only runs the base reaction. Otherwise the shot is cancelled: the
    /// bone offset is cleared and applied with Update(0) before setup pose, banLuoi is stopped,
    /// UpdateLocal is unhooked and isBanLuoi is cleared.
    /// </summary>
    public void enemyHit()
    {
        base.enemyHit();
        if (!isBanLuoi)
        {
            skeletonAnimation.state.SetAnimation(0, hit1Animation, false);
            if (boneLuoi != null)
            {
                boneLuoi.X = 0f;
                boneLuoi.Y = 0f;
                skeletonAnimation.Update(0f);
            }
            skeletonAnimation.skeleton.SetToSetupPose();
            SendMessage("checkChangeHpLess");
            StopCoroutine("banLuoi");
            boBanLuoi();
            isBanLuoi = false;
        }
    }

    public void enemyDie()
    {
        base.enemyDie();
        // With int arguments Random.Range excludes the upper bound, so each of the three death
        // animations is picked with equal chance.
        switch (Random.Range(1, 4))
        {
            case 1:
                skeletonAnimation.state.SetAnimation(0, Die1Animation, false);
                break;
            case 2:
                skeletonAnimation.state.SetAnimation(0, Die2Animation, false);
                break;
            case 3:
                skeletonAnimation.state.SetAnimation(0, Die3Animation, false);
                break;
            default:
                skeletonAnimation.state.SetAnimation(0, Die1Animation, false);
                break;
        }
        // Cancels any tongue shot in progress, as enemyHit does, so that UpdateLocal stops writing
        // to the bone.
        if (boneLuoi != null)
        {
            boneLuoi.X = 0f;
            boneLuoi.Y = 0f;
            skeletonAnimation.Update(0f);
        }
        skeletonAnimation.skeleton.SetToSetupPose();
        SendMessage("checkChangeHpLess");
        isEnemyDie = true;
        StopCoroutine("banLuoi");
        boBanLuoi();
        isBanLuoi = false;
        StopCoroutine("activeAttack");
    }

    /// <summary>
    /// Enables the attack collider 0.1 s after the attack starts, then checks on each physics step
    /// and disables it once isHitWaitRemove has been cleared elsewhere.
    /// </summary>
    private IEnumerator activeAttack()
    {
        yield return new WaitForSeconds(0.1f);
        colliderAttack.SetActive(true);
        isHitWaitRemove = true;
        SoundManager.Instance.e5attack();
        while (isHitWaitRemove)
        {
            yield return new WaitForFixedUpdate();
        }
        removeColliderAttack();
    }

    private void removeColliderAttack()
    {
        colliderAttack.SetActive(false);
    }

    /// <summary>
    /// Puts heatAttachment into heatSlot once hp is at or below half of maxHp.
    /// </summary>
    public void checkChangeHpLess()
    {
        base.checkChangeHpLess();
        if (motaChinhMinh.hp <= motaChinhMinh.maxHp / 2)
        {
            skeletonAnimation.skeleton.SetAttachment(heatSlot, heatAttachment);
        }
    }

    private void tinhTocDoLuoi()
    {
        wKcLuoi = Mathf.Abs(targetFollow.position.x - transform.position.x) - motaChinhMinh.widthVatThe;
        hKcLuoi = targetFollow.position.y - transform.position.y;
    }

    /// <summary>
    /// Reads the bone's start position before the delay. After timeTruDiLuoi it measures the gap
    /// and hooks UpdateLocal, so the bone moves on every skeleton update.
    /// </summary>
    private IEnumerator banLuoi()
    {
        isBanLuoi = true;
        boneLuoi = skeletonAnimation.skeleton.FindBone("bone6");
        xBeginLuoi = boneLuoi.X;
        yBeginLuoi = boneLuoi.Y;
        yield return new WaitForSeconds(timeTruDiLuoi);
        tinhTocDoLuoi();
        animLuoi = skeletonAnimation.state.GetCurrent(0);
        skeletonAnimation.UpdateLocal += UpdateLocal;
    }

    private void boBanLuoi()
    {
        skeletonAnimation.UpdateLocal -= UpdateLocal;
    }

    /// <summary>
    /// Example: with AnimationEnd = 1.45 and AnimationLast = 0.95, kc2luoi = 0.5/1.0 = 0.5, so the
    /// bone sits halfway along the reach. X grows by wKcLuoi times the progress, while Y drops by
    /// hKcLuoi times the progress.
    /// </summary>
    public void UpdateLocal(ISkeletonAnimation skeletonRenderer)
    {
        kc2luoi = (animLuoi.AnimationLast - timeTruDiLuoi) / (animLuoi.AnimationEnd - timeTruDiLuoi);
        boneLuoi.X = xBeginLuoi + wKcLuoi * kc2luoi;
        boneLuoi.Y = yBeginLuoi - hKcLuoi * kc2luoi;
        // When the animation reaches its end, this unhooks itself, pins the bone at full reach,
        // records the enemy position and arms the retraction.
        if (animLuoi.AnimationLast / animLuoi.AnimationEnd >= 1f)
        {
            boBanLuoi();
            boneLuoi.X = xBeginLuoi + wKcLuoi;
            boneLuoi.Y = yBeginLuoi - hKcLuoi;
            timeMoveDen = 1f;
            isUpdateThuLuoi = true;
            xEnemyStartThuVe = transform.position.x;
            yEnemyStartThuVe = transform.position.y;
        }
    }

    /// <summary>
    /// Each call lowers timeMoveDen by 5 * deltaTime, pulls the bone back by that fraction and
    /// moves the enemy by the same fraction of the gap, so over about 0.2 s the enemy covers
    /// roughly wKcLuoi sideways and hKcLuoi vertically. Once timeMoveDen drops below 0, it is
    /// clamped and both flags are cleared to end the shot, but that call still applies its move.
    /// </summary>
    private void diChuyenVeLuoi()
    {
        timeMoveDen -= Time.deltaTime * 5f;
        if (timeMoveDen < 0f)
        {
            timeMoveDen = 0f;
            isBanLuoi = false;
            isUpdateThuLuoi = false;
        }
        boneLuoi.X = xBeginLuoi + wKcLuoi * timeMoveDen;
        boneLuoi.Y = yBeginLuoi - hKcLuoi * timeMoveDen;
        // A positive x scale is the facing set when the target is to the left, so the enemy moves
        // toward negative x.
        if (transform.localScale.x > 0f)
        {
            transform.Translate(-wKcLuoi * (Time.deltaTime * 5f), hKcLuoi * (Time.deltaTime * 5f), hKcLuoi * (Time.deltaTime * 5f));
        }
        else
        {
            transform.Translate(wKcLuoi * (Time.deltaTime * 5f), hKcLuoi * (Time.deltaTime * 5f), hKcLuoi * (Time.deltaTime * 5f));
        }
    }
}
