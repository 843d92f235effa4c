/*
 * Drives a helper character that lives for a 20 s countdown and then walks off screen. While it
 * lives it either follows a follower transform or closes in on it, and it aims at the nearest
 * enemy: it moves vertically until the enemy is inside its own height band, then shoots. The
 * follow state swaps between isFollower and isLaiGanFollwer using two distance limits, 200 and 80,
 * so the two states don't flip back and forth. Every attack, hit and die animation goes through
 * setSkeAnimPlayer, which also tracks the previous state in trangThaiTruoc. Once isBoDi is set,
 * the attack and follow updates do nothing.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class AiControlPlayer : ControlPlayer
{
    [SpineAnimation]
    public string idleAnimation;
    [SpineAnimation]
    public string attackThuongAnimation;
    [SpineAnimation]
    public string attackManhAnimation;
    [SpineAnimation]
    public string moveAnimation;
    [SpineAnimation]
    public string hitAnimation;
    [SpineAnimation]
    public string dieAnimation;

    [SpineAnimation]
    //Camera vũ khí
    public string camVkMoveAnimation;
    [SpineAnimation]
    public string camVkDieAnimation;
    [SpineAnimation]
    public string camVkHitAnimation;
    [SpineAnimation]
    public string camVkIdelAnimation;
    [SpineAnimation]
    public string camVkAttackAnimation;
    [SpineAnimation]

    //Trạng thái di chuyển bắn sung
    public string attackSungMoveAnimation;

    /// <summary>
    /// The transform that updateAttackAI aims and moves toward. It is filled in by
    /// updateTimTargetEnemy.
    /// </summary>
    public Transform targetEnemy; //Biến check khoảng cách qua enemy - Riêng cho AI
    /// <summary>
    /// The reference point for follow distances, and in isTargetPlayer mode also the point from
    /// which the nearest enemy is measured.
    /// </summary>
    public Transform targetFollwer; //Biến check khoảng cách qua enemy - Riêng cho AI

    public GameObject iconHetDan; //Biến icon hiển thị hết đạn

    public tk2dTextMesh txtTimeCountBoDi; //Biến text hiển thị đếm ngược time còn

    /// <summary>
    /// Set by setupBoDi and never cleared in this class. When true it blocks the attack and follow
    /// updates and lets updateBoDi walk the character away.
    /// </summary>
    private bool isBoDi; //Có bỏ đi hay ko

    /// <summary>
    /// When true, updateTimTargetEnemy ignores the shared nearest enemy and runs its own search
    /// around targetFollwer.
    /// </summary>
    public bool isTargetPlayer; //Theo mục tiêu Player hay Enemy
    private Transform enemyGanMucTieuNhat; //Biến check Enemy gần

    public bool isFollower; //Có đi theo Follwer hay ko
    public bool isLaiGanFollwer; //CÓ lại gần follower gần víu hay ko
    /// <summary>
    /// Seconds left before leaving. awakePlayer resets it to 20 as well.
    /// </summary>
    private int countTimeTonTai = 20; //Time tồn tại của Ai giây

    /// <summary>
    /// Scratch values for direction. hFollow and vFollow are dx and dy divided by |dx|+|dy|, so
    /// |h|+|v| = 1. For example, dx 30 and dy -10 give h 0.75 and v -0.25.
    /// </summary>
    private float tXFollow;
    private float tYFollow;
    private float hFollow;
    private float vFollow;
    //Range qua Follower
    private float kcMaxXa = 200;
    /// <summary>
    /// Gap to stop closing in. It is smaller than kcMaxXa, so after catching up the character stays
    /// in follower mode until the gap grows back past 200.
    /// </summary>
    private float kcDungLai = 80;
    void awakePlayer()
    {
        // Seeds the previous state so that the first setSkeAnimPlayer call has a non-null value to
        // compare against.
        trangThaiTruoc = idleAnimation;

        //Khởi tạo giá trị cho vũ khí ban đầu 
        indexDamSung = 8;

        //Khởi tạo 
        countTimeTonTai = 20;
        txtTimeCountBoDi.text = "" + countTimeTonTai;

        //Update time bỏ đi
        InvokeRepeating("updateTimeTonTai", 1, 1);

        iconHetDan.SetActive(false);

        Invoke("activeShowGun", 0.1f);
    }

    void activeShowGun()
    {
        helpSpine.setImageSung("AK-47");
    }

    /// <summary>
    /// Counts down once a second. At zero it switches to leaving, swaps the countdown text for the
    /// out-of-ammo icon and cancels itself, so this branch runs only once.
    /// </summary>
    void updateTimeTonTai()
    {
        countTimeTonTai--;
        txtTimeCountBoDi.text = "" + countTimeTonTai;
        if (countTimeTonTai <= 0)
        {
            setupBoDi();
            //Ẩn text countTime
            txtTimeCountBoDi.gameObject.SetActive(false);
            //Display icon hết đạn
            iconHetDan.SetActive(true);
            CancelInvoke("updateTimeTonTai");
        }
    }

    public void setupBoDi()
    {
        // Clearing isFollower stops updateTheoMucTieu from switching back into the closing-in
        // state.
        isFollower = false;
        isBoDi = true;
    }
    /// <summary>
    /// Walks left facing left. The object is destroyed once its right edge (x + width/2) is left of
    /// the camera's x. For example, x 90 and width 40 give an edge at 110, which is left of a
    /// camera at 120, so it is destroyed.
    /// </summary>
    void updateBoDi()
    {
        if (isBoDi)
        {
            if (!nameStageAnimation.Equals(moveAnimation))
            {
                skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
            }
            transform.localScale = new Vector3(-1, 1, 1);
            txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1, 1);
            transform.Translate(-1 * moveSpeed * Time.deltaTime, 0, 0);
            if (transform.position.x + motaChinhMinh.widthVatThe / 2 < CameraShake.Instance.camTransform.position.x)
            {
                Destroy(gameObject);
            }
        }
    }

    #region Update Theo Mục Tiêu
    //Ưu tiên theo enemy
    public void updateTimTargetEnemy()
    {
        // While closing in on the follower, the shared target is not taken. In isTargetPlayer
        // mode, though, the search below still sets one.
        if (!isLaiGanFollwer)
        {
            targetEnemy = MainGamePlay.Instance.enemyGanMucTieuNhat;
        }
        if (isTargetPlayer)
        {
            if (MainGamePlay.Instance.listEnemyInMap.Count > 0)
            {
                // Only enemies less than 1300 horizontal units from targetFollwer count. For
                // example, with the follower at 500 and enemies at 700 and 1900, the enemy at 700
                // (gap 200) is chosen and the one at 1900 (gap 1400) is skipped. If none are
                // within range the target becomes null.
                float xGanNhat = 1300;
                enemyGanMucTieuNhat = null;
                foreach (Transform t in MainGamePlay.Instance.listEnemyInMap)
                {
                    float kc = Mathf.Abs(targetFollwer.position.x - t.position.x);
                    if (kc < xGanNhat)
                    {
                        xGanNhat = kc;
                        enemyGanMucTieuNhat = t;
                    }
                }
            }
            else
            {
                enemyGanMucTieuNhat = null;
            }
            targetEnemy = enemyGanMucTieuNhat;
        }
    }
    //Theo Player và follow
    public void updateTheoMucTieu()
    {
        if (isFollower)
        {
            // Only the horizontal gap is checked. Past 200 units the character leaves follower
            // mode and starts closing in.
            if (Mathf.Abs(transform.position.x - targetFollwer.position.x) > kcMaxXa)
            {
                cheDoLaiGanFollwer();
            }
        }
    }

    public void cheDoLaiGanFollwer()
    {
        isLaiGanFollwer = true;
        isFollower = false;
    }

    public void updateLaiGanFollwer()
    {
        if (!isBoDi)
        {
            if (isLaiGanFollwer && targetFollwer != null)
            {
                // A normal attack in progress is not cut off. Movement resumes once that animation
                // is no longer the current state.
                if (!nameStageAnimation.Equals(attackThuongAnimation))
                {
                    if (!nameStageAnimation.Equals(moveAnimation))
                    {
                        skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
                    }
                    tXFollow = targetFollwer.position.x - transform.position.x;
                    tYFollow = targetFollwer.position.y - transform.position.y;
                    hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));
                    vFollow = tYFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));

                    if (hFollow > 0)
                    {
                        transform.localScale = new Vector3(1, 1, 1);
                        txtTimeCountBoDi.transform.localScale = new Vector3(1, 1, 1);
                    }
                    else if (hFollow < 0)
                    {
                        transform.localScale = new Vector3(-1, 1, 1);
                        txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1, 1);
                    }
                    // Moves along the normalised direction, so the x and y steps together add up
                    // to moveSpeed per second. z moves with y, matching the z-equals-y placement
                    // these characters get when created.
                    transform.Translate(hFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);

                    // Within 80 units horizontally, follower mode resumes.
                    if (Mathf.Abs(transform.position.x - targetFollwer.position.x) < kcDungLai)
                    {
                        isLaiGanFollwer = false;
                        isFollower = true;
                    }
                }
            }
        }
    }
    #endregion Update Theo Mục Tiêu

    #region Update Ai Attack
    /// <summary>
    /// Shoots only when the target's y lies inside this character's own band of y ± height/2. For
    /// example, y 100 and height 60 give a band of 70..130. Otherwise it moves vertically toward
    /// the target. With no target it idles, unless it is closing in on the follower.
    /// </summary>
    void updateAttackAI()
    {
        if (!isBoDi)
        {
            if (!isLaiGanFollwer)
            {
                if (targetEnemy != null)
                {
                    if (targetEnemy.transform.position.y >= transform.position.y - motaChinhMinh.heightVatThe / 2)
                    {
                        if (targetEnemy.transform.position.y <= transform.position.y + motaChinhMinh.heightVatThe / 2)
                        {
                            aiAttack();
                        }
                        else
                        {
                            updateDiChuyenThepEnemy();
                        }
                    }
                    else
                    {
                        updateDiChuyenThepEnemy();
                    }
                }
                else if (!isLaiGanFollwer)
                {
                    if (!nameStageAnimation.Equals(idleAnimation))
                    {
                        skeletonAnimation.state.SetAnimation(0, idleAnimation, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only lines up vertically: x stays unchanged. vFollow is forced to ±1, so the vertical step
    /// is the full moveSpeed rather than a normalised share. The sign of hFollow still decides
    /// which way the character faces.
    /// </summary>
    void updateDiChuyenThepEnemy()
    {
        if (!nameStageAnimation.Equals(moveAnimation))
        {
            skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
        }

        tXFollow = targetEnemy.position.x - transform.position.x;
        tYFollow = targetEnemy.position.y - transform.position.y;
        hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));

        if (targetEnemy.position.y > transform.position.y)
        {
            vFollow = 1;
        }
        else
        {
            vFollow = -1;
        }
        if (hFollow > 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
            txtTimeCountBoDi.transform.localScale = new Vector3(1, 1, 1);
            isRight = true;
        }
        else if (hFollow < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
            txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1, 1);
            isRight = false;
        }

        transform.Translate(0, vFollow * moveSpeed * Time.deltaTime, vFollow * moveSpeed * Time.deltaTime);

    }

    /// <summary>
    /// Does nothing while isDelayAttack is set. Otherwise it faces the target, plays the normal
    /// attack and restarts the firing coroutine. Stopping it first keeps only one copy running.
    /// </summary>
    void aiAttack()
    {
        if (!isDelayAttack)
        {
            tXFollow = targetEnemy.position.x - transform.position.x;
            tYFollow = targetEnemy.position.y - transform.position.y;
            hFollow = tXFollow / (Mathf.Abs(tXFollow) + Mathf.Abs(tYFollow));

            if (hFollow > 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
                txtTimeCountBoDi.transform.localScale = new Vector3(1, 1, 1);
                isRight = true;
            }
            else if (hFollow < 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
                txtTimeCountBoDi.transform.localScale = new Vector3(-1, 1, 1);
                isRight = false;
            }
            setSkeAnimPlayer(attackThuongAnimation, false, false, true, false, false, 1);

            StopCoroutine("sungBandan");
            StartCoroutine("sungBandan");
        }
    }
    #endregion Update Ai Attack

    #region Update Player Attack
    public void updateCheckAttack2()
    {
        if (nameStageAnimation.Equals("<none>") || (!nameStageAnimation.Equals(attackThuongAnimation)
            && !nameStageAnimation.Equals(attackManhAnimation)
            && !nameStageAnimation.Equals(camVkAttackAnimation)
            && !nameStageAnimation.Equals(attackSungMoveAnimation)))
        {
            if (!isCamGay)
            {
                isCamGay = true;
            }
            SendMessage("playerAttack");
        }
    }
    public void updateCheckAttack()
    {
        // In laser mode the busy check is skipped and playerAttack is sent on every call.
        // playerAttack itself avoids restarting a laser animation that is already playing.
        if (!isLaser)
        {
            if (nameStageAnimation.Equals("<none>") || (!nameStageAnimation.Equals(attackThuongAnimation)
                && !nameStageAnimation.Equals(attackManhAnimation)
                && !nameStageAnimation.Equals(camVkAttackAnimation)
                && !nameStageAnimation.Equals(attackSungMoveAnimation)))
            {
                if (isCamGay)
                {
                    isCamGay = false;
                }
                SendMessage("playerAttack");
            }
        }
        else
        {
            if (isCamGay)
            {
                isCamGay = false;
            }
            SendMessage("playerAttack");
        }
    }

    /// <summary>
    /// Three branches: melee (isCamGay) plays the weapon attack and calls playerDapVuKhi,
    /// camSungManh plays the heavy shot, and otherwise it plays the moving or standing shot
    /// depending on whether the stick is pressed. Facing flips only when the stick's x points
    /// against the current facing.
    /// </summary>
    public void playerAttack()
    {
        if (isCamGay)
        {
            if (stickWalk.Pressed())
            {
                if (!isRight)
                {
                    if (stickWalk.GetVec().x > 0)
                    {
                        isRight = true;
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                else
                {
                    if (isRight)
                    {
                        if (stickWalk.GetVec().x < 0)
                        {
                            isRight = false;
                            transform.localScale = new Vector3(-1, 1, 1);
                        }
                    }
                }
            }
            // Melee plays once and leaves the gun as it is, since both isShowSung and isHideSung
            // are false.
            setSkeAnimPlayer(camVkAttackAnimation, false, false, false, false, false, 1f);

            playerDapVuKhi();
        }
        else
        {
            if (camSungManh)
            {
                if (stickWalk.Pressed())
                {
                    if (!isRight)
                    {
                        if (stickWalk.GetVec().x > 0)
                        {
                            isRight = true;
                            transform.localScale = new Vector3(1, 1, 1);
                        }
                    }
                    else
                    {
                        if (isRight)
                        {
                            if (stickWalk.GetVec().x < 0)
                            {
                                isRight = false;
                                transform.localScale = new Vector3(-1, 1, 1);
                            }
                        }
                    }
                }
                setSkeAnimPlayer(attackManhAnimation, false, false, true, false, false, 1);
            }
            else
            {
                if (stickWalk.Pressed())
                {
                    if (isLaser)
                    {
                        // For laser, the moving-shot animation is not restarted if it is already
                        // current, so a held beam keeps playing. Non-laser shots restart it on
                        // every call.
                        if (!nameStageAnimation.Equals(attackSungMoveAnimation))
                        {
                            setSkeAnimPlayer(attackSungMoveAnimation, false, false, true, false, false, 1f);
                        }
                    }
                    else
                    {
                        setSkeAnimPlayer(attackSungMoveAnimation, false, false, true, false, false, 1);
                    }
                }
                else
                {
                    if (isLaser)
                    {
                        if (!nameStageAnimation.Equals(attackThuongAnimation))
                        {
                            setSkeAnimPlayer(attackThuongAnimation, false, false, true, false, false, 1);
                        }
                    }
                    else
                    {
                        setSkeAnimPlayer(attackThuongAnimation, false, false, true, false, false, 1);
                    }
                }
            }
            // Every gun branch restarts the firing coroutine. Stopping it first keeps it from
            // stacking.
            StopCoroutine("sungBandan");
            StartCoroutine("sungBandan");
        }
    }
    #endregion Update Player Attack

    #region Update Player Die Hit
    public void playerDie()
    {
        // The base death handling runs first, then the death animation for the current weapon mode
        // is chosen, forcing the setup pose.
        base.playerDie();
        if (isCamGay)
        {
            setSkeAnimPlayer(camVkDieAnimation, false, false, false, false, true, 1f);
        }
        else
        {
            setSkeAnimPlayer(dieAnimation, false, false, true, false, true, 1f);
        }
    }

    //Dính đòn
    public void playerHit()
    {
        // The hit animation is skipped while isActiveKhung is set or an attack is playing, so hits
        // don't interrupt attacks. base.playerHit still runs in every case.
        if (!isActiveKhung)
        {
            if (!nameStageAnimation.Equals(attackThuongAnimation)
             && !nameStageAnimation.Equals(attackManhAnimation)
            && !nameStageAnimation.Equals(camVkAttackAnimation)
            && !nameStageAnimation.Equals(attackSungMoveAnimation))
            {
                if (isCamGay)
                {
                    setSkeAnimPlayer(camVkHitAnimation, false, false, false, false, true, 1f);
                }
                else
                {
                    setSkeAnimPlayer(hitAnimation, false, false, true, false, true, 1f);
                }
            }
        }
        base.playerHit();
    }
    #endregion Update Player Die Hit

    #region Ham rieng trong AI Player
    /// <summary>
    /// Plays nameAnime on track 0. The setup pose is forced unless the current state is the moving
    /// shot or the previous state was the moving shot or melee attack. For example, going from the
    /// moving shot to the normal attack keeps the current pose. The new state is then recorded.
    /// showSung wins over hideSung. Update(0) applies the pose at once when asked, and the time
    /// scale applies to the whole animation state.
    /// </summary>
    void setSkeAnimPlayer(string nameAnime, bool isLoop, bool isUpdate, bool isShowSung, bool isHideSung, bool isSetupPose, float timeScaleSke)
    {
        skeletonAnimation.state.SetAnimation(0, nameAnime, isLoop);
        if (!nameStageAnimation.Equals(attackSungMoveAnimation)
            && !trangThaiTruoc.Equals(attackSungMoveAnimation)
            && !trangThaiTruoc.Equals(camVkAttackAnimation))
        {
            isSetupPose = true;
        }
        trangThaiTruoc = nameAnime;
        if (isSetupPose)
        {
            skeletonAnimation.skeleton.SetToSetupPose();
        }
        if (isShowSung)
        {
            helpSpine.showSung();
        }
        else if (isHideSung)
        {
            helpSpine.hideSung();
        }
        if (isUpdate)
        {
            skeletonAnimation.Update(0f);
        }
        skeletonAnimation.state.TimeScale = timeScaleSke;
    }
    #endregion Ham rieng trong AI Player


}
