/*
 * Drives one enemy's Spine animations on top of AbstractEnemy. Each method runs the base version
 * first, then sets the animation, resets the pose and sends checkChangeHpLess so the damage
 * attachment is restored. Movement heads toward targetFollow using a step normalised so |h| + |v|
 * is 1. The attack coroutine turns the collider on after 0.1 seconds and keeps it on until
 * isHitWaitRemove is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class E3 : AbstractEnemy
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
    #region "Thuoc tinh"
    /// <summary>
    /// Working values for enemyFollowTarget: the offset to the target and the normalised step.
    /// </summary>
    float hFollow;
    float vFollow;
    float tXFollow;
    float tYFollow;
    #endregion

    public void setStartEnemy()
    {

    }

    public void resetEnemy()
    {
        base.resetEnemy();

        // Plays the move animation once and returns to setup pose, which clears the damage
        // attachment until checkChangeHpLess runs again.
        skeletonAnimation.state.SetAnimation(0, moveAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
    }
    public void enemyActtack()
    {
        // Returns early when attacking is not enabled.
        if (!isActiveAttack)
        {
            return;
        }

        base.enemyActtack();
        skeletonAnimation.state.SetAnimation(0, attackAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        SendMessage("checkChangeHpLess");
        // Restarting rather than starting again keeps only one attack coroutine, with a fresh 0.1
        // second delay.
        StopCoroutine("activeAttack");
        StartCoroutine("activeAttack");
    }

    public void checkAllActive()
    {
        base.checkAllActive();
        // Following stops only while the attack animation is current.
        if (!nameStageAnimation.Equals(attackAnimation))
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

    public void enemyFollowTarget()
    {
        base.enemyFollowTarget();
        if (targetFollow != null)
        {
            if (!nameStageAnimation.Equals(moveAnimation))
            {
                skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
                skeletonAnimation.skeleton.SetToSetupPose();
                SendMessage("checkChangeHpLess");
            }

            tXFollow = targetFollow.position.x - transform.position.x;
            tYFollow = targetFollow.position.y - transform.position.y;
            // A horizontal gap over kcLaoVao zeroes vertical motion, so the enemy closes the x gap
            // first.
            if (Mathf.Abs(tXFollow) > kcLaoVao)
            {
                tYFollow = 0;
            }

            // With offset (10, 30), h = 0.25 and v = 0.75.
            hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            // Mirrors on x to face the target; an h of zero leaves facing unchanged.
            if (hFollow > 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (hFollow < 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            // The z step reuses the vertical component.
            transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
        }
    }

    public void enemyHit()
    {
        base.enemyHit();
        skeletonAnimation.state.SetAnimation(0, hit1Animation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        SendMessage("checkChangeHpLess");
    }

    public void enemyDie()
    {
        base.enemyDie();
        // Gives 1 to 4, because the integer max is excluded.
        int randomDie = Random.Range(1, 5);
        switch (randomDie)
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

        // Cancels a pending attack so its collider cannot turn on after death.
        StopCoroutine("activeAttack");
    }

    IEnumerator activeAttack()
    {
        yield return new WaitForSeconds(0.1f);
        colliderAttack.SetActive(true);
        isHitWaitRemove = true;
        SoundManager.Instance.e3attack();
        // Waits once per physics step until isHitWaitRemove is false, then turns the collider off.
        while (isHitWaitRemove)
        {
            yield return new WaitForFixedUpdate();
        }
        removeColliderAttack();
    }

    void removeColliderAttack()
    {
        colliderAttack.SetActive(false);
    }

    public void checkChangeHpLess()
    {
        base.checkChangeHpLess();

        // The damage attachment appears from half of maxHp downward. For example, with maxHp 80
        // that is hp 40.
        if (motaChinhMinh.hp <= motaChinhMinh.maxHp / 2)
        {
            skeletonAnimation.skeleton.SetAttachment(heatSlot, heatAttachment);
        }
    }
}
