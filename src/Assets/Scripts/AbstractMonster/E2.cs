/*
 * An armored version of the same enemy pattern. setStartEnemy splits the starting hp into half
 * health and an equal armor pool. enemyHitArmor compares the previous armor (armorCu) with the new
 * value. It detaches and throws off a hat when armor first falls to half or less, and a shield
 * when armor reaches zero; each piece is a separate prefab launched with random values.
 * SetToSetupPose brings back the setup attachments, so every method that resets the pose hides the
 * hat and shield again based on current armor. Following also records facing in isRight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

public class E2 : AbstractEnemy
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
    [SpineSlot]
    public string hatSlot;
    [SpineAttachment]
    public string hatAttachment;
    [SpineSlot]
    public string shieldSlot;
    [SpineAttachment]
    public string shieldAttachment;
    [SpineBone]
    public string boneHat;
    [SpineBone]
    public string boneShield;
    #region "Thuoc tinh"
    float hFollow;
    float vFollow;
    float tXFollow;
    float tYFollow;
    #endregion
    public void resetEnemy()
    {
        base.resetEnemy();

        skeletonAnimation.state.SetAnimation(0, moveAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
    }

    public void setStartEnemy()
    {
        // With hp and maxHp both 100, hp and maxHp become 50 and armor and maxArmor become 50.
        // Armor is read after the halving, so the order of these lines matters.
        motaChinhMinh.hp = motaChinhMinh.hp / 2;
        motaChinhMinh.maxHp = motaChinhMinh.maxHp / 2;
        motaChinhMinh.armor = motaChinhMinh.hp;
        motaChinhMinh.maxArmor = motaChinhMinh.hp;
    }

    public void enemyHitArmor()
    {
        base.enemyHitArmor();

        //rớt giáp đồng khi giảm hơn 50% lượng giáp từ (100%->50%)
        if (armorCu > motaChinhMinh.maxArmor / 2f && motaChinhMinh.armor <= motaChinhMinh.maxArmor / 2f)
        {
            // This runs only on the hit that crosses half. With maxArmor 50, a hit from armorCu 30
            // to armor 20 drops the hat; a later hit from 20 to 10 does not.
            skeletonAnimation.skeleton.SetAttachment(hatSlot, null);
            // The piece spawns at the hat bone's skeleton-space position, offset by this enemy's
            // transform position.
            Bone b = skeletonAnimation.skeleton.FindBone(boneHat);
            GameObject a = Instantiate(Resources.Load("ItemEnemy/HatArmor")) as GameObject;
            HelpItemEnemy h = a.GetComponent<HelpItemEnemy>();

            // Integer Range gives 150 to 200; these are scaled by 1000 into the x and y launch
            // values passed to setStartInfo.
            float rX = UnityEngine.Random.Range(150, 201);
            float rY = UnityEngine.Random.Range(150, 201);
            // A hit from the right launches the piece toward negative x and mirrors it; otherwise
            // it goes toward positive x unmirrored. In both cases z scale is reduced by 0.01.
            if (hitIsRight)
            {
                h.setStartInfo(this.transform.position.x + b.WorldX, this.transform.position.y + b.WorldY, this.transform.position.z, -1000 * rX, 1000 * rY, 0);
                a.transform.localScale = new Vector3(-1, a.transform.localScale.y, a.transform.localScale.z - 0.01f);
            }
            else
            {
                h.setStartInfo(this.transform.position.x + b.WorldX, this.transform.position.y + b.WorldY, this.transform.position.z, 1000 * rX, 1000 * rY, 0);
                a.transform.localScale = new Vector3(1, a.transform.localScale.y, a.transform.localScale.z - 0.01f);
            }

            // Parented under the gameplay root rather than under this enemy.
            a.transform.parent = MainGamePlay.Instance.parentGamePlay;
        }

        //rớt giáp đồng khi giảm hết dồng giáp
        if (armorCu > 0 && motaChinhMinh.armor <= 0)
        {
            // The shield drops the same way, with x picked from 80 to 100 and y from 140 to 200.
            // One hit taking armor from above half to zero drops both pieces.
            skeletonAnimation.skeleton.SetAttachment(shieldSlot, null);
            Bone b = skeletonAnimation.skeleton.FindBone(boneShield);
            GameObject a = Instantiate(Resources.Load("ItemEnemy/ShieldArmor")) as GameObject;
            HelpItemEnemy h = a.GetComponent<HelpItemEnemy>();

            float rX = UnityEngine.Random.Range(80, 101);
            float rY = UnityEngine.Random.Range(140, 201);
            if (hitIsRight)
            {
                h.setStartInfo(this.transform.position.x + b.WorldX, this.transform.position.y + b.WorldY, this.transform.position.z, -1000 * rX, 1000 * rY, 0);
                a.transform.localScale = new Vector3(-1, a.transform.localScale.y, a.transform.localScale.z - 0.01f);
            }
            else
            {
                h.setStartInfo(this.transform.position.x + b.WorldX, this.transform.position.y + b.WorldY, this.transform.position.z, 1000 * rX, 1000 * rY, 0);
                a.transform.localScale = new Vector3(1, a.transform.localScale.y, a.transform.localScale.z - 0.01f);
            }

            a.transform.parent = MainGamePlay.Instance.parentGamePlay;
        }
        // Saves this hit's armor as the baseline for the next crossing checks; then the normal hit
        // reaction plays.
        armorCu = motaChinhMinh.armor;
        enemyHit();
    }
    public void enemyActtack()
    {
        if (!isActiveAttack)
        {
            return;
        }

        base.enemyActtack();
        skeletonAnimation.state.SetAnimation(0, attackAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        // SetToSetupPose has just restored the hat and shield, so they are hidden again whenever
        // armor says they are gone.
        if (motaChinhMinh.armor <= motaChinhMinh.maxArmor / 2f)
        {
            skeletonAnimation.skeleton.SetAttachment(hatSlot, null);
        }
        if (motaChinhMinh.armor <= 0)
        {
            skeletonAnimation.skeleton.SetAttachment(shieldSlot, null);
        }
        SendMessage("checkChangeHpLess");
        StopCoroutine("activeAttack");
        StartCoroutine("activeAttack");
    }

    public void checkAllActive()
    {
        base.checkAllActive();
        // Following pauses only while the attack animation is current.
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
                // Switching to the move animation resets the pose, so the lost armor pieces are
                // hidden again here too.
                if (motaChinhMinh.armor <= motaChinhMinh.maxArmor / 2f)
                {
                    skeletonAnimation.skeleton.SetAttachment(hatSlot, null);
                }
                if (motaChinhMinh.armor <= 0)
                {
                    skeletonAnimation.skeleton.SetAttachment(shieldSlot, null);
                }
                SendMessage("checkChangeHpLess");
            }

            tXFollow = targetFollow.position.x - transform.position.x;
            tYFollow = targetFollow.position.y - transform.position.y;
            // Beyond kcLaoVao horizontally, the enemy stops moving vertically and closes the x gap
            // first.
            if (Mathf.Abs(tXFollow) > kcLaoVao)
            {
                tYFollow = 0;
            }

            // The step is normalised so |h| + |v| is 1. For example, offset (-20, 20) gives h =
            // -0.5 and v = 0.5.
            hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
            vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));

            if (hFollow > 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
                // isRight tracks facing; in this class it is only updated here.
                isRight = true;
            }
            else if (hFollow < 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
                isRight = false;
            }
            transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);
        }
    }

    public void enemyHit()
    {
        base.enemyHit();
        skeletonAnimation.state.SetAnimation(0, hit1Animation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        if (motaChinhMinh.armor <= motaChinhMinh.maxArmor / 2f)
        {
            skeletonAnimation.skeleton.SetAttachment(hatSlot, null);
        }
        if (motaChinhMinh.armor <= 0)
        {
            skeletonAnimation.skeleton.SetAttachment(shieldSlot, null);
        }
        SendMessage("checkChangeHpLess");
    }

    public void enemyDie()
    {
        base.enemyDie();
        // Integer Random.Range excludes the max, so this gives 1 to 4.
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
        if (motaChinhMinh.armor <= motaChinhMinh.maxArmor / 2f)
        {
            skeletonAnimation.skeleton.SetAttachment(hatSlot, null);
        }
        if (motaChinhMinh.armor <= 0)
        {
            skeletonAnimation.skeleton.SetAttachment(shieldSlot, null);
        }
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
        SoundManager.Instance.e2Attack();
        // Keeps the attack collider on until isHitWaitRemove is false, checking once per physics
        // step.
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

        // The damage attachment appears once hp is at or below half of maxHp. For example, with
        // maxHp 50 that is hp 25.
        if (motaChinhMinh.hp <= motaChinhMinh.maxHp / 2)
        {
            skeletonAnimation.skeleton.SetAttachment(heatSlot, heatAttachment);
        }
    }
}
