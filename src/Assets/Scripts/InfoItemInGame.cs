/*
 * Drives one consumable-item button on the play screen. Buttons with id 1 to 4 read their count
 * from ConfigGame in setInfoBtnItem and spend it in btnClickItem, keeping the local count, the
 * saved count and the label in step. Other ids are set up by item type through setupBtnItem and
 * spent through ControlItemInGame. The background sprite shows whether any items are left.
 */
using UnityEngine;

public class InfoItemInGame : MonoBehaviour
{
    public tk2dSprite iconBg;
    public tk2dSprite iconItem;
    public tk2dTextMesh txtSoLuong;
    public int soLuongItem;

    /// <summary>
    /// Used only by the default branch of btnClickItem, for buttons set up through setupBtnItem.
    /// </summary>
    private DataCurrentItemInGame.DATAITEMINGAME typeItem;
    public int id;

    // Use this for initialization
    void Start()
    {
        setInfoBtnItem();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setInfoBtnItem()
    {
        switch (id)
        {
            case 1:
                soLuongItem = ConfigGame.getItemBullet();
                iconItem.SetSprite("shop_10_01");
                break;
            case 2:
                soLuongItem = ConfigGame.getItemHP();
				iconItem.SetSprite("shop_10_02");
                break;
            case 3:
                soLuongItem = ConfigGame.getItemCall();
				iconItem.SetSprite("shop_10_03");
                break;
            case 4:
                soLuongItem = ConfigGame.getItemHoiSinh();
				iconItem.SetSprite("shop_10_08");
                break;
            // Other ids keep the current soLuongItem and icon; the label and background below are
            // still redrawn from it.
            default:
                break;
        }
        txtSoLuong.text = "" + soLuongItem;
        // play_28 marks an available item and play_27 an empty one; btnClickItem repeats this
        // choice after each use.
        if (soLuongItem > 0)
        {
			iconBg.SetSprite("play_28");
        }
        else
        {
			iconBg.SetSprite("play_27"); 
        }
    }

    public void setupBtnItem(DataCurrentItemInGame.DATAITEMINGAME typeItem,int indexSoLuong)
    {
        this.typeItem = typeItem;
        switch (typeItem)
        {
            case DataCurrentItemInGame.DATAITEMINGAME.DEF:
                this.iconItem.SetSprite("cloth");
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.HP:
                this.iconItem.SetSprite("hp_potion");
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH:
                this.iconItem.SetSprite("mecha1");
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.POWER:
                this.iconItem.SetSprite("hand_box");
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH:
                this.iconItem.SetSprite("mecha2");
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
                this.iconItem.SetSprite("shoes");
                break;
            default:
                this.iconItem.gameObject.SetActive(false);
                break;
        }
        // Counts above 10 are capped, so 14 shows as 10.
        if (indexSoLuong <= 10)
        {
             soLuongItem = indexSoLuong;
        }
        else
        {
            soLuongItem = 10;
        }
        txtSoLuong.text = ""+ soLuongItem;
    }

    public void btnClickItem()
    {
        // Items cannot be used inside a vehicle or while isLeoDayMayBay is set, and nothing
        // happens at a count of zero.
        if (MainGamePlay.Instance.playerOldVehicle == null && !MainGamePlay.Instance.controlPlayer.isLeoDayMayBay)
        {
            if (soLuongItem > 0)
            {
                switch (id)
                {
                    // Ids 1 and 4 are not spent from this button; clicks on them change nothing.
                    case 1:
                        break;
                    case 2:
                        MainGamePlay.Instance.controlPlayer.activeItemHoiMau();
                        soLuongItem--;
                        txtSoLuong.text = "" + soLuongItem;
                        ConfigGame.addItemHP(-1);
                        if (soLuongItem > 0)
                        {
                            iconBg.SetSprite("play_28");
                        }
                        else
                        {
                            iconBg.SetSprite("play_27");
                        }
                        break;
                    case 3:
                        // Random.Range(0, 10) yields 0 to 9, so 0, 1 or 2 gives a 3 in 10 chance
                        // of activeCallMayBayThaBoom; otherwise an AI1 helper is spawned.
                        if (Random.Range(0, 10) < 3)
                        {
                            MainGamePlay.Instance.activeCallMayBayThaBoom();
                        }
                        else
                        {
                            GameObject tempAI = Instantiate(Resources.Load("Ai/AI1")) as GameObject;
                            AiControlPlayer tempCtrAi = tempAI.GetComponent<AiControlPlayer>();
                            tempCtrAi.isTargetPlayer=true;
                            tempCtrAi.transform.parent = MainGamePlay.Instance.transform;
                            tempCtrAi.targetFollwer = MainGamePlay.Instance.controlPlayer.transform;
                            // The helper is parented to MainGamePlay, set to follow the player and
                            // placed 50 units left of the camera's x.
                            tempCtrAi.transform.localPosition = new Vector3(CameraShake.Instance.camTransform.position.x-50,tempCtrAi.transform.localPosition.y,tempCtrAi.transform.localPosition.y);                            
                        }

						soLuongItem--;
						txtSoLuong.text = ""+ soLuongItem;
						ConfigGame.addItemCall(-1);
						if (soLuongItem>0) {
							iconBg.SetSprite ("play_28");
						}
						else{
							iconBg.SetSprite ("play_27"); 
						}
						break;
                    case 4:
                        
                        break;
                    default:
                        // setInfoBtnItem only redraws here, because an id outside 1 to 4 keeps the
                        // decremented count.
                        ControlItemInGame.Instance.useItemInGame(typeItem);
                        soLuongItem--;
                        setInfoBtnItem();
                        break;
                }
            }
        }
    }
}
