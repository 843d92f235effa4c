/*
 * Controls one cup in the daily reward strip, numbered by id from 1. checkStart compares id with
 * the saved dayDailyReward. Cups for days already reached are large, stay clickable until their
 * dailyRewardHadReceived flag is set, and turn gray once claimed. Cups for later days are small,
 * gray and cannot be clicked. getReward sets the flag, adds the reward in coins, saves, and runs
 * checkStart again.
 */
using UnityEngine;
using SA.Analytics.Google;

public class DailyReward : MonoBehaviour {

    public int id;
    public int reward;

    public tk2dSprite cupImage;

    public Vector3 smallCup = new Vector3(0.7f, 0.7f, 1f);
    public Vector3 bigCup= new Vector3(0.9f, 0.9f, 1f);

	// Use this for initialization
	void Start () {
        checkStart();
	}


    void checkStart()
    {
       if ( SaveLoadStateGame.Instance().dataStateGame.dayDailyReward >= id)
       {
           // id must be at least 1, because the flag for a cup is stored at index id - 1.
           if (SaveLoadStateGame.Instance().dataStateGame.dailyRewardHadReceived[id - 1])
           {
               GetComponent<Collider>().enabled = false;
				cupImage.color = Color.gray;
               cupImage.scale = bigCup;
           } else
           {
               GetComponent<Collider>().enabled = true;
				cupImage.color = Color.white;
               cupImage.scale = bigCup;   
           }
       } else
       {
           GetComponent<Collider>().enabled = false;
			cupImage.color = Color.gray;
           cupImage.scale = smallCup;
       }
    }

    public void getReward()
    {
        SoundManager.Instance.soundBtnClick();
        SaveLoadStateGame.Instance().dataStateGame.dailyRewardHadReceived[id - 1] = true;
        ConfigGame.tangCoin(reward);
        ConfigGame.Save();
        checkStart();
    }
}
