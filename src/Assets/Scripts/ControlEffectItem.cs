/*
 * Plays a one-shot tk2d effect clip for an item type and hides the object once it ends.
 * setupEffectItem picks the clip name and restarts the CallAnim coroutine. That coroutine waits
 * frame by frame while the clip plays, then deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class ControlEffectItem : MonoBehaviour
{
    public tk2dSpriteAnimator anim;
    string nameAnim;
    

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setupEffectItem(DataCurrentItemInGame.DATAITEMINGAME typeItem)
    {
        switch (typeItem)
        {
            case DataCurrentItemInGame.DATAITEMINGAME.HP:
                nameAnim = "effectHp";
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.DEF:
                nameAnim = "effectArmor";
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.POWER:
                nameAnim = "effectAttack";
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
                nameAnim = "effectSpeed";
                break;
            // Other item types leave nameAnim as it was, so the last chosen clip is played again.
            default:
                break; 
        }
        // Stopping by name first keeps a single CallAnim running when the effect is triggered
        // again before it ends.
        StopCoroutine("CallAnim");
        StartCoroutine("CallAnim");
    }

    IEnumerator CallAnim()
    {
        anim.Play(nameAnim);
        while (anim.IsPlaying(nameAnim))
        {
            yield return null; 
        }
        this.gameObject.SetActive(false);  
    }

}
