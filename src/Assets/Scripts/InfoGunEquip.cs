using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class InfoGunEquip : MonoBehaviour
{
	private static InfoGunEquip instance;

	public List<InfoItemGun> listInfoGun = new List<InfoItemGun>();

	public static InfoGunEquip Instance
	{
		get
		{
			if (instance == null)
			{
				Debug.LogError("MainGamePlay instance does not exist");
			}
			return instance;
		}
	}

	private void Awake()
	{
		if (instance != null)
		{
			UnityEngine.Object.Destroy(instance.gameObject);
		}
		instance = this;
		setupInfoGuns();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void setupInfoGuns()
	{
		string text = (Resources.Load("data/infoGuns") as TextAsset).text;
		JSONNode jSONNode = JSON.Parse(text);
		JSONArray asArray = jSONNode["elementGuns"].AsArray;
		for (int i = 0; i < asArray.Count; i++)
		{
			InfoItemGun infoItemGun = new InfoItemGun();
			infoItemGun.name = asArray[i]["name"];
			infoItemGun.effect = asArray[i]["effect"];
			infoItemGun.speedBullet = asArray[i]["speedBullet"].AsFloat;
			infoItemGun.tocDoBan1S = asArray[i]["tocDoBan"].AsFloat;
			infoItemGun.tamBan = asArray[i]["tamBan"].AsInt;
			infoItemGun.timeWaitFire = asArray[i]["timeWaitFire"].AsFloat;
			infoItemGun.xStartBullet = asArray[i]["xStartBullet"].AsFloat;
			infoItemGun.yStartBullet = asArray[i]["yStartBullet"].AsFloat;
			infoItemGun.xStartEffect = asArray[i]["xStartEffect"].AsFloat;
			infoItemGun.yStartEffect = asArray[i]["yStartEffect"].AsFloat;
			infoItemGun.nameSourceBullet = asArray[i]["nameSourceBullet"];
			infoItemGun.isSungManh = asArray[i]["isSungManh"].AsBool;
			infoItemGun.isHaveBullet = asArray[i]["isHaveBullet"].AsBool;
			JSONNode jSONNode2 = JSON.Parse(asArray[i]["centerBodyCollider"].ToString());
			if (jSONNode2 != null)
			{
				infoItemGun.centerBodyCollider = new Vector3(jSONNode2["x"].AsFloat, jSONNode2["y"].AsFloat, jSONNode2["z"].AsFloat);
			}
			JSONNode jSONNode3 = JSON.Parse(asArray[i]["sizeBodyCollider"].ToString());
			if (jSONNode3 != null)
			{
				infoItemGun.sizeBodyCollider = new Vector3(jSONNode3["x"].AsFloat, jSONNode3["y"].AsFloat, jSONNode3["z"].AsFloat);
			}
			if (infoItemGun.name.Equals("AK-47"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.AK47;
			}
			else if (infoItemGun.name.Equals("Basic_gun"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Basic_gun;
			}
			else if (infoItemGun.name.Equals("Desert_Scout"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Desert_Scout;
			}
			else if (infoItemGun.name.Equals("Flamethrower"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Flamethrower;
			}
			else if (infoItemGun.name.Equals("Grenade_launcher"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Grenade_launcher;
			}
			else if (infoItemGun.name.Equals("Lasergun"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Lasergun;
			}
			else if (infoItemGun.name.Equals("M249"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.M249;
			}
			else if (infoItemGun.name.Equals("M4A1"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.M4A1;
			}
			else if (infoItemGun.name.Equals("P90"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.P90;
			}
			else if (infoItemGun.name.Equals("PPsh_41"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.PPsh_41;
			}
			else if (infoItemGun.name.Equals("Rocket"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Rocket;
			}
			else if (infoItemGun.name.Equals("Shotgun"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Shotgun;
			}
			else if (infoItemGun.name.Equals("Sniper_rifle"))
			{
				infoItemGun.typeGun = InfoItemGun.TYPE_GUN.Sniper_rifle;
			}
			listInfoGun.Add(infoItemGun);
		}
	}
}
