/*
 * Drives a melee enemy's Spine skeleton much like E7, except that attacking, following and the hit
 * animation all depend on isActiveAttack. Each attack sends actionAttack, then 0.1 s later plays
 * the sound and enables colliderAttack until isHitWaitRemove is cleared. Each death also reports
 * one kill through ConfigGame.
 */
using System.Collections;
using Spine.Unity;
using UnityEngine;

public class E8 : AbstractEnemy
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
    public string Die4Animation;

    [SpineSlot]
    public string heatSlot;

    [SpineAttachment]
    public string heatAttachment;

    /// <summary>
    /// Chase direction and raw offsets, rewritten on every enemyFollowTarget call.
    /// </summary>
    private float hFollow;

    private float vFollow;

    private float tXFollow;

    private float tYFollow;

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
    /// Does nothing while isActiveAttack is false. Otherwise it plays the attack animation once and
    /// restarts activeAttack so that only one collider sequence runs.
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
    /// The enemy stands still unless attacking is allowed and the attack animation is not current.
    /// </summary>
    public void checkAllActive()
    {
        base.checkAllActive();
        if (!nameStageAnimation.Equals(attackAnimation) && isActiveAttack)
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
    }

    /// <summary>
    /// The direction is the offset divided by |tX| + |tY|. When |tX| &gt; kcLaoVao the vertical
    /// part is dropped, so a target far to the side gives hFollow = ±1 and vFollow = 0.
    /// </summary>
    public void enemyFollowTarget()
    {
        base.enemyFollowTarget();
        if (targetFollow == null)
        {
            return;
        }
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
        // x scale is -1 when the target is to the right and 1 when it is to the left; the scale
        // stays unchanged when hFollow is 0.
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
    /// The hit animation plays only while attacking is allowed; otherwise only the base reaction
    /// runs.
    /// </summary>
    public void enemyHit()
    {
        base.enemyHit();
        if (isActiveAttack)
        {
            skeletonAnimation.state.SetAnimation(0, hit1Animation, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            SendMessage("checkChangeHpLess");
        }
    }

    public void enemyDie()
    {
        base.enemyDie();
        // Int Random.Range excludes 5, so one of the four death animations is picked.
        switch (Random.Range(1, 5))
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
            case 4:
                skeletonAnimation.state.SetAnimation(0, Die4Animation, false);
                break;
            default:
                skeletonAnimation.state.SetAnimation(0, Die1Animation, false);
                break;
        }
        skeletonAnimation.skeleton.SetToSetupPose();
        SendMessage("checkChangeHpLess");
        isEnemyDie = true;
        // Counts this death once through ConfigGame before the attack sequence is stopped.
        ConfigGame.setSoLanKillJasonTrongGame(1);
        StopCoroutine("activeAttack");
    }

    /// <summary>
    /// actionAttack goes out before the 0.1 s wait, and the sound plays before the collider is
    /// enabled. The collider stays on, checked on each physics step, until isHitWaitRemove is
    /// cleared elsewhere.
    /// </summary>
    private IEnumerator activeAttack()
    {
        SendMessage("actionAttack");
        yield return new WaitForSeconds(0.1f);
        SoundManager.Instance.e8attack();
        colliderAttack.SetActive(true);
        isHitWaitRemove = true;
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
    /// Puts heatAttachment into heatSlot once hp is at or below half of maxHp; it is reapplied
    /// after every setup-pose reset.
    /// </summary>
    public void checkChangeHpLess()
    {
        base.checkChangeHpLess();
        if (motaChinhMinh.hp <= motaChinhMinh.maxHp / 2)
        {
            skeletonAnimation.skeleton.SetAttachment(heatSlot, heatAttachment);
        }
    }
}
