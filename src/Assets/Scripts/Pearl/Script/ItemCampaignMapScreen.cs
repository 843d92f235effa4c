/*
 * Represents one campaign marker on the map screen. setup(pos) reads the marker's campaign type
 * from the saved itemCampaignRandomIndex at pos and shows the matching sign. It hides both signs
 * if the type is not one of the four modes, or if the campaign at pos is finished. click copies
 * typeCampaign and levelMap into ConfigGame, opens the campaign popup and turns endless mode off.
 */
using UnityEngine;

public class ItemCampaignMapScreen : MonoBehaviour {

    public int typeCampaign; 
    
    public int levelMap;

    public tk2dSprite imageSignCampaignType;
    public MapSceenControlScript mapScreenControlScript;

    public tk2dSprite imageSignCampainIsNotFinish;

    public void click()
    {
        SoundManager.Instance.soundBtnClick();
        // CampaignPopupManager.setup reads these two ConfigGame values to fill the popup.
        ConfigGame.typeCampaign = typeCampaign;
        ConfigGame.levelMap = levelMap;
        mapScreenControlScript.openCampaignPopup();
        ConfigGame.isEndlessMode = false;
        if (!Prefs.Instance().isHadFirstEnterMapScreen())
        {
            // On the first visit to the map screen, the first marker in the list takes the second
            // marker's z, set through its world position. The list needs at least two entries.
            Vector3 v = mapScreenControlScript.listItemCampaignMapScreen[0].transform.position;
            v.z = mapScreenControlScript.listItemCampaignMapScreen[1].transform.position.z;
            mapScreenControlScript.listItemCampaignMapScreen[0].transform.position = v;
        }
    }

    /// <summary>
    /// pos indexes both itemCampaignRandomIndex and isCampaignFinish. levelMap is not set here and
    /// keeps its inspector value.
    /// </summary>
    public void setup(int pos)
	{
        typeCampaign = SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex [pos];
        if (typeCampaign == ControlModeGame.Mode_Defense)
        {
            imageSignCampaignType.SetSprite("DEFENSE");
        } else
        {
            if (typeCampaign == ControlModeGame.Mode_Battlefield)
            {
                imageSignCampaignType.SetSprite("BATTLEFEILD");
            } else
            {
                if (typeCampaign == ControlModeGame.Mode_Survival)
                {
                    imageSignCampaignType.SetSprite("SURVIVAL");
                } else
                {
                    if (typeCampaign == ControlModeGame.Mode_Exterminate)
                    {
                        imageSignCampaignType.SetSprite("EXTERMINATE");
					} else
					{
						// An unknown type hides both signs, just as a finished campaign does
						// below.
						imageSignCampainIsNotFinish.gameObject.SetActive(false );
						imageSignCampaignType.gameObject.SetActive(false);
					}
                }
            }
        }

		if (SaveLoadStateGame.Instance().dataStateGame.isCampaignFinish(pos) == true)
        {
            imageSignCampainIsNotFinish.gameObject.SetActive(false);
            imageSignCampaignType.gameObject.SetActive(false);
        }
    }
}
