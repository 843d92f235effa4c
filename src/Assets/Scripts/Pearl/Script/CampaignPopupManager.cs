/*
 * Fills the campaign popup from the campaign type and map level held in ConfigGame, and on the
 * first visit to the map screen puts a tutorial object under parentTutor. Start runs setup first.
 * If the first-enter flag is unset, Start then loads the tutorial prefab and passes this manager
 * to its pTutorAutoDestroy component, which can later call clickTutor2. Click closes the popup
 * through the CloseBtnMapScreen on the same object and loads the GamePlay scene. ConfigGame must
 * already hold the chosen campaign when setup runs.
 */
using UnityEngine;
using SA.Analytics.Google;

public class CampaignPopupManager : MonoBehaviour {

    public tk2dTextMesh coinReward;
    public tk2dTextMesh gemReward;

    public tk2dTextMesh nameCampaign;
    public tk2dTextMesh contentCampaign;
    public tk2dSprite imageIconMap;

    public GameObject openGameBtn;
    public GameObject tutor2;

    public GameObject parentTutor;
    

    void Start()
    {
        setup();
        // show tutor 
        if (!Prefs.Instance().isHadFirstEnterMapScreen())
        {
            // The prefab is spawned at an absolute point and then reparented. The next lines zero
            // its local x and y so it sits centred on parentTutor, and its local z is left as
            // reparenting made it.
            GameObject pTut = Instantiate(Resources.Load("Pearl/pTut"), new Vector3(640, 320, -32), Quaternion.identity) as GameObject;
            pTut.transform.parent = parentTutor.transform;
            Vector3 v = pTut.transform.localPosition;
            v.x = 0;
            v.y = 0;
            pTut.transform.localPosition = v;
            pTutorAutoDestroy pTutorAutoDestroy = pTut.GetComponent<pTutorAutoDestroy>();
            pTutorAutoDestroy.regisTutor2(this);
        }
       
    }

    public 	void setup()
    {
          DataCampaignUtils dcu = ConfigGame.getDataCampaignUtils();
          if (ConfigGame.typeCampaign == ControlModeGame.Mode_Survival)
          {
              nameCampaign.text = "SURVIVAL";
              // Survival and defense show the configured value doubled as seconds, so a
              // timeSurvival of 30 reads "Survive for 60 Seconds!". A campaign type that matches
              // no branch leaves both texts as they were.
              contentCampaign.text = "Survive for " + dcu.infoDetailCampaign.timeSurvival * 2 + " Seconds!";
          } else if (ConfigGame.typeCampaign == ControlModeGame.Mode_Exterminate)
          {
              nameCampaign.text = "EXTERMINATE";
              contentCampaign.text = "Kill " + dcu.infoDetailCampaign.killExtermenate + " Zombies!";
          }
          else if (ConfigGame.typeCampaign == ControlModeGame.Mode_Defense)
          {
              nameCampaign.text = "DEFENSE";
              contentCampaign.text = "Protect the base for " + dcu.infoDetailCampaign.waveInDefense * 2 + " Seconds!";
          } else if (ConfigGame.typeCampaign == ControlModeGame.Mode_Battlefield)
          {
              nameCampaign.text = "BATTLEFIELD";
              contentCampaign.text = "Escort the president to safety!";
          }
          // Level 3 uses map_decs_4 and level 4 uses map_decs_3. Levels outside 1 to 4 keep
          // whatever sprite is already set.
          if (ConfigGame.levelMap == 1)
          {
              imageIconMap.SetSprite("map_decs_1");
          }
          else
          {
              if (ConfigGame.levelMap == 2)
              {
                  imageIconMap.SetSprite("map_decs_2");
              }
              else
              {
                  if (ConfigGame.levelMap == 3)
                  {
                      imageIconMap.SetSprite("map_decs_4");
                  }
                  else
                  {
                      if (ConfigGame.levelMap == 4)
                      {
                          imageIconMap.SetSprite("map_decs_3");
                      }

                  }

              }
          }

        coinReward.text = "" + dcu.infoDetailCampaign.coinReward;
        gemReward.text = "" + dcu.infoDetailCampaign.gemReward;
    }

    public void Click()
    {
        SoundManager.Instance.soundBtnClick();
     
        CloseBtnMapScreen closeBtnMapScreen = GetComponent<CloseBtnMapScreen>();
        // If no PopupManager is registered, close does nothing, but the scene still loads.
        closeBtnMapScreen.close();
		LockScene.Instance.LoadLevel("GamePlay");
      
    }

    public void clickTutor2()
    {
        // Only the world z of the open button changes, to -31, which sets its depth against the
        // tutorial object spawned at z -32.
        Vector3 v = openGameBtn.transform.position;
        v.z = -31;
        openGameBtn.transform.position = v;
    }
}
