/*
 * Sets up and launches endless mode. setup stores a random map level from 1 to 4 in
 * ConfigGame.levelMap and shows that map's icon. Click closes the popup through CloseBtnMapScreen,
 * sends a Google Analytics event, hides the endless mode highlight, sets isEndlessMode and loads
 * GamePlay.
 */
using UnityEngine;
using SA.Analytics.Google;

public class EndLessMode : MonoBehaviour {

    public tk2dSprite imageIconMap;

	// Use this for initialization
	void Start () {
	   setup();
	} 

    public void setup()
    {
        // Random.Range with int arguments excludes the upper bound, so the result is 1 to 4 and
        // each value has a sprite below. As in the campaign popup, level 3 shows map_decs_4 and
        // level 4 shows map_decs_3.
        ConfigGame.levelMap = UnityEngine.Random.Range(1, 5);
        if (ConfigGame.levelMap == 1)
        {
            imageIconMap.SetSprite("map_decs_1");
        }else
        {
            if (ConfigGame.levelMap == 2)
            {
                imageIconMap.SetSprite ("map_decs_2");
            } else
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
    }

    public void Click()
    {
        CloseBtnMapScreen closeBtnMapScreen = GetComponent<CloseBtnMapScreen>();
        closeBtnMapScreen.close();

        SA.Analytics.Google.Manager.Client.SendEventHit("GameMode", "play", "Endless Mode", 1, false);
        // The prefs flag is written only on the first click. Later clicks find it already set.
        if (!Prefs.Instance().isHideEndlessmodeActiveIcon())
        {
            Prefs.Instance().setHideEndlessmodeActiveIcon();
        }

        ConfigGame.isEndlessMode = true;
        SoundManager.Instance.soundBtnClick();
		LockScene.Instance.LoadLevel("GamePlay");
    }
}
