using System.Collections;
using Spine.Unity;
using UnityEngine;

public class E7 : AbstractEnemy
{
    [SpineAnimation("", "", true, false)]
    public string idleAnimation;

    [SpineAnimation("", "", true, false)]
    public string attackAnimation;

    [SpineAnimation("", "", true, false)]
    public string moveAnimation;

    [SpineAnimation("", "", true, false)]
    public string hit1Animation;

    [SpineAnimation("", "", true, false)]
    public string Die1Animation;

    [SpineAnimation("", "", true, false)]
    public string Die2Animation;

    [SpineAnimation("", "", true, false)]
    public string Die3Animation;

    [SpineAnimation("", "", true, false)]
    public string Die4Animation;

    [SpineSlot("", "", false, true, false)]
    public string heatSlot;

    [SpineAttachment(true, false, false, "", "", "", true, false)]
    public string heatAttachment;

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
        skeletonAnimation.state.SetAnimation(0, moveAnimation, loop: false);
        skeletonAnimation.skeleton.SetToSetupPose();
    }

    public void enemyActtack()
    {
        base.enemyActtack();
        skeletonAnimation.state.SetAnimation(0, attackAnimation, loop: false);
        skeletonAnimation.skeleton.SetToSetupPose();
        SendMessage("checkChangeHpLess");
        StopCoroutine("activeAttack");
        StartCoroutine("activeAttack");
    }

    public void checkAllActive()
    {
        base.checkAllActive();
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
        if (!(targetFollow != null))
        {
            return;
        }
        if (!nameStageAnimation.Equals(moveAnimation))
        {
            skeletonAnimation.state.SetAnimation(0, moveAnimation, loop: true);
            skeletonAnimation.skeleton.SetToSetupPose();
            SendMessage("checkChangeHpLess");
        }
        tXFollow = targetFollow.position.x - base.transform.position.x;
        tYFollow = targetFollow.position.y - base.transform.position.y;
        if (Mathf.Abs(tXFollow) > kcLaoVao)
        {
            tYFollow = 0f;
        }
        hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
        vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
        if (hFollow > 0f)
        {
            base.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else if (hFollow < 0f)
        {
            base.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        base.transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
    }

    public void enemyHit()
    {
        base.enemyHit();
        SendMessage("checkChangeHpLess");
    }

    public void enemyDie()
    {
        base.enemyDie();
        switch (Random.Range(1, 5))
        {
            case 1:
                skeletonAnimation.state.SetAnimation(0, Die1Animation, loop: false);
                break;
            case 2:
                skeletonAnimation.state.SetAnimation(0, Die2Animation, loop: false);
                break;
            case 3:
                skeletonAnimation.state.SetAnimation(0, Die3Animation, loop: false);
                break;
            case 4:
                skeletonAnimation.state.SetAnimation(0, Die4Animation, loop: false);
                break;
            default:
                skeletonAnimation.state.SetAnimation(0, Die1Animation, loop: false);
                break;
        }
        skeletonAnimation.skeleton.SetToSetupPose();
        SendMessage("checkChangeHpLess");
        isEnemyDie = true;
        StopCoroutine("activeAttack");
    }

    private IEnumerator activeAttack()
    {
        yield return new WaitForSeconds(0.1f);
        colliderAttack.SetActive(value: true);
        isHitWaitRemove = true;
        SoundManager.Instance.e7attack();
        while (isHitWaitRemove)
        {
            yield return new WaitForFixedUpdate();
        }
        removeColliderAttack();
    }

    private void removeColliderAttack()
    {
        colliderAttack.SetActive(value: false);
    }

    public void checkChangeHpLess()
    {
        base.checkChangeHpLess();
        if (motaChinhMinh.hp <= motaChinhMinh.maxHp / 2)
        {
            skeletonAnimation.skeleton.SetAttachment(heatSlot, heatAttachment);
        }
    }
}
