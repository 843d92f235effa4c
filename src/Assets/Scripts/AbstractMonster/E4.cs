/*
 * An enemy whose death is carried out through its attack. enemyDie calls enemyActtack. The attack
 * coroutine itself calls base.enemyDie and sets isEnemyDie, then waits 0.3 seconds, shakes the
 * camera, and keeps the attack collider on until isHitWaitRemove is false. So every attack,
 * however it starts, ends in the base death handling. Unlike the other enemies here, enemyActtack
 * has no isActiveAttack check, and hits are ignored while the attack animation plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class E4 : AbstractEnemy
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

    [SpineSlot]
    public string heatSlot;
    [SpineAttachment]
    public string heatAttachment;
    #region "Thuoc tinh"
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
        skeletonAnimation.state.SetAnimation(0, moveAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
    }
    public void enemyActtack()
    {
        // There is no isActiveAttack check, so a call from enemyDie always goes through.
        base.enemyActtack();
        
        skeletonAnimation.state.SetAnimation(0, attackAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();

        SendMessage("checkChangeHpLess");

        // Restarting the coroutine means death handling and the 0.3 second delay begin again on
        // each call.
        StopCoroutine("activeAttack");
        StartCoroutine("activeAttack");
    }

    public void checkAllActive()
    {
        base.checkAllActive();
        // Following stops only while the attack animation is current.
        if (!nameStageAnimation.Equals(attackAnimation) )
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
            // A horizontal gap over kcLaoVao zeroes vertical motion.
            if (Mathf.Abs(tXFollow) > kcLaoVao)
            {
                tYFollow = 0;
            }

            // The step is normalised so |h| + |v| is 1. For example, offset (40, 0) gives h = 1
            // and v = 0.
            hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            if (hFollow > 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (hFollow < 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
        }
    }

    public void enemyHit()
    {
        // Hits during the attack animation are ignored entirely, so the base hit logic does not
        // run either.
        if (!nameStageAnimation.Equals(attackAnimation))
        {
            base.enemyHit();
            skeletonAnimation.state.SetAnimation(0, hit1Animation, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            SendMessage("checkChangeHpLess");
        }
    }

    public void enemyDie()
    {
        // Death is handled by playing the attack instead of a death animation.
        enemyActtack();
    }

    IEnumerator activeAttack()
    {
        // Death state is set before the delay, so the 0.3 seconds run after the enemy is already
        // marked dead.
        base.enemyDie();
        isEnemyDie = true;
        yield return new WaitForSeconds(0.3f);
        // Shakes the camera with strength 1 at the moment the attack collider turns on.
        CameraShake.Instance.shakeCamera(1);
        colliderAttack.SetActive(true);
        isHitWaitRemove = true;

        // Keeps the collider on until isHitWaitRemove is false, checking once per physics step.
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

        // The damage attachment appears at or below half of maxHp.
        if (motaChinhMinh.hp <= motaChinhMinh.maxHp / 2)
        {
            skeletonAnimation.skeleton.SetAttachment(heatSlot, heatAttachment);
        }
    }
}
