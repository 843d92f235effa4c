using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data-only description of a game object. Collision handlers read its type, damage and pierce
/// fields on trigger contact.
/// </summary>
public class MotaVatThe : MonoBehaviour
{
    public enum TYPE_VATTHE
    {
        Player,
        AttackPlayer,
        AttackEnemy,
        Enemy,
        Boss_Enemy,
        AttackBossEnemy,
        Coin,
        AttackAll,
        VCEDanhDuoc,
        AiHelper,
        AiGirl,
        Unknown
    }

    public TYPE_VATTHE typeVatThe = TYPE_VATTHE.Unknown; //Loại vật thể
    public bool isVkPlayer; //Có phải vũ khí player hay ko
    public bool isSoundVkTrung; //Check sound vũ khí có trúng enemy hay kp
    public bool isDestroy = true; //Có cho hủy hay ko
    public bool isRight = true; //Có phải hướng phải hay ko
    public bool isLazeGun; //Có phải la9 vũ khí la9 hay ko
    public bool isGayDam = true; //Có gây dam cho các đối thủ hay ko
    public bool isRotTien = true; //Có rớt tiền hay ko
    public float widthVatThe; //Chiều rộng vật thể
    public float heightVatThe; //Chiều cao vật thể
    public bool isHideCollider; //Có ẩn  - hiện collider
    public int hp; //Máu hiện tại của vật thể
    public int maxHp; //Máu tối đa của vật thể
    public int armor; //Giáp hiện tại
    public int maxArmor; //Giáp tối đa
    public bool isSpecial; //Có gây dam một lần hay gây dam liên tục
    /// <summary>
    /// ControlGirlDeffect.checkHit subtracts this value from hp, capped at 15 per hit.
    /// </summary>
    public int indexDam; //chỉ số collider
    public bool isAoeDam; //Có gây dam lên tất cả trong phạm vi hay ko
    public Vector2 lucDayLai = Vector2.zero; //Lực đẩy lại
    public float timeLucDay; //Thời gian lực đẩy
    /// <summary>
    /// Trigger handlers return early for any object in this list. Objects with isSpecial add each
    /// target they touch, so they affect it only once.
    /// </summary>
    public List<GameObject> listObjectBoQua = new List<GameObject>(); //Danh sách vật thể bỏ qua
    /// <summary>
    /// For objects with isDestroy false, each hit uses one pierce. The object is added to the
    /// target's skip list until the count reaches 0.
    /// </summary>
    public int indexCountXuyen; //Số lượng kẻ địch xuyên phá
    public int tileCrit; //Chí mạng
    public int tileNeAttack; //% né đòn
    public int regenAmmo; //% hồi đạn
    public int tileBlockRangerAttack; //% kháng phép
    public int coinReward; //Xu thưởng
    public int regenAShield; //% regen giáp
    public bool isRangeDam; // Có phải gây dam theo vùng hay ko
    public bool isVkPhiVao; //Ăn đạn vào

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
