/*
 * Drives a Spine-animated enemy through appearing, chasing, attacking and dying, on top of
 * AbstractEnemy's state flags. enemyXuatHien plays the entrance with the body collider, chasing
 * and attacking switched off, and finishXH switches them back on two seconds later. While
 * isActiveAttack holds and the attack clip is not playing, checkAllActive lets enemyFollowTarget
 * walk toward targetFollow. enemyActtack plays the attack clip and restarts activeAttack, which
 * turns on colliderAttack after a wind-up. The hFollow and vFollow fields are shared by following
 * and attacking, for both facing and direction.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class E9 : AbstractEnemy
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
    public string xuatHienAnimation;

    float hFollow, vFollow, tXFollow, tYFollow;

    public void setStartEnemy()
    {
        enemyXuatHien();
    }

    public override void resetEnemy()
    {
        base.resetEnemy();
    }

    public override void enemyActtack()
    {
        // Attacks are ignored until finishXH has set isActiveAttack after the entrance.
        if (!isActiveAttack)
            return;
        base.enemyActtack();
        skeletonAnimation.state.SetAnimation(0, attackAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        this.SendMessage("checkChangeHpLess");
        
        StopCoroutine("activeAttack");
        StartCoroutine("activeAttack");
    }

    public override void checkAllActive()
    {
        base.checkAllActive();
        // Following is paused for the whole attack clip and during the entrance, when
        // isActiveAttack is false.
        if (!nameStageAnimation.Equals(attackAnimation) && isActiveAttack)
            isUpdateFollowTarget = true;
        else
            isUpdateFollowTarget = false;
        if (nameStageAnimation.Equals(hit1Animation))
            isEnemyHit = true;
        else
            isEnemyHit = false;
    }

    public override void enemyFollowTarget()
    {
        base.enemyFollowTarget();
        if (targetFollow != null)
        {
            if (!nameStageAnimation.Equals(moveAnimation))
            {
                skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
                skeletonAnimation.skeleton.SetToSetupPose();
                this.SendMessage("checkChangeHpLess");
            }
            tXFollow = targetFollow.position.x - transform.position.x;
            tYFollow = targetFollow.position.y - transform.position.y;
            // When the target is farther than kcLaoVao away horizontally, the vertical offset is
            // dropped, so the enemy walks straight along x first.
            if (Mathf.Abs(tXFollow) > kcLaoVao)
                tYFollow = 0;

            // Each offset is divided by the sum of the absolute offsets, so |h|+|v| is 1. For
            // example, dx 30 and dy -10 give h 0.75 and v -0.25.
            hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            // A target to the right (h > 0) flips x scale to -1; exactly 0 keeps the current
            // facing.
            if (hFollow > 0)
            {
                this.transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (hFollow < 0)
            {
                this.transform.localScale = new Vector3(1, 1, 1);
            }
            transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
        }
    }

    public override void enemyHit()
    {
        base.enemyHit();
    }
    public override void enemyDie()
    {
        base.enemyDie();
        skeletonAnimation.state.SetAnimation(0, Die1Animation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        this.SendMessage("checkChangeHpLess");
        isEnemyDie = true;
        ConfigGame.setSoLanKillBossTrongGame(1);
        // Stopping activeAttack keeps a pending wind-up from enabling colliderAttack after death.
        StopCoroutine("activeAttack");
    }

    IEnumerator activeAttack()
    {
        tXFollow = targetFollow.position.x - transform.position.x;
        tYFollow = targetFollow.position.y - transform.position.y;
        hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
        vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
        if (hFollow > 0)
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (hFollow < 0)
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }

        this.SendMessage("actionAttack");
        // The collider is enabled 0.8335 seconds after the attack clip starts, together with the
        // sound and a 0.5 camera shake.
        yield return new WaitForSeconds(0.8335f);
		SoundManager.Instance.bossAttack();
		CameraShake.Instance.shake=0.5f;
        colliderAttack.SetActive(true);
        isHitWaitRemove = true;
        // colliderAttack stays on, checked every physics step, until isHitWaitRemove is cleared
        // outside this coroutine.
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

    public override void checkChangeHpLess()
    {
        base.checkChangeHpLess();
    }

    public override void enemyXuatHien()
    {
        // Random.Range(0, 2) returns 0 or 1, so each facing is chosen half the time.
        if (Random.Range(0, 2) == 0)
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }
        skeletonAnimation.state.SetAnimation(0, xuatHienAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        isActiveAttack = false;
        isUpdateFollowTarget = false;
        colliderBody.SetActive(false);
        // Cancelling first keeps a single two-second timer when the entrance is replayed.
        CancelInvoke("finishXH");
        Invoke("finishXH", 2f);
    }

    IEnumerator actionXuatHien()
    {
        isActiveAttack = false;
        isUpdateFollowTarget = false;
        colliderBody.SetActive(false);
        while (!nameStageAnimation.Equals("<none>") || nameStageAnimation.Equals(xuatHienAnimation))
        {
            yield return null;
        }
        colliderBody.SetActive(true);
        isUpdateFollowTarget = true;
        isActiveAttack = true;
    }
    public void finishXH()
    {
        colliderBody.SetActive(true);
        isUpdateFollowTarget = true;
        isActiveAttack = true;
    }
}
