/*
 * Scene-level singleton that, on Awake, loads the gun table from the Resources text asset
 * data/infoGuns. Each entry of its "elementGuns" JSON array becomes an InfoItemGun, appended to
 * listInfoGun in file order. A newer instance destroys the previous instance's GameObject and
 * replaces it, so the list comes from the most recently awakened component. Each entry's name
 * string also selects its TYPE_GUN value.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class InfoGunEquip : MonoBehaviour
{
	private static InfoGunEquip instance;

	public List<InfoItemGun> listInfoGun = new List<InfoItemGun>();

	/// <summary>
	/// Logs an error but still returns null when no instance has awakened, so the failure shows up
	/// later at the caller's dereference.
	/// </summary>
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
		// Destroys the whole old GameObject, not just this component, so anything else attached to
		// it goes too.
		if (instance != null)
		{
			Destroy(instance.gameObject);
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
		JSONNode jsonInfoGuns = JSON.Parse(text);
		JSONArray elementGuns = jsonInfoGuns["elementGuns"].AsArray;
		for (int i = 0; i < elementGuns.Count; i++)
		{
			InfoItemGun infoItemGun = new InfoItemGun();
			infoItemGun.name = elementGuns[i]["name"];
			infoItemGun.effect = elementGuns[i]["effect"];
			infoItemGun.speedBullet = elementGuns[i]["speedBullet"].AsFloat;
			infoItemGun.tocDoBan1S = elementGuns[i]["tocDoBan"].AsFloat;
			infoItemGun.tamBan = elementGuns[i]["tamBan"].AsInt;
			infoItemGun.timeWaitFire = elementGuns[i]["timeWaitFire"].AsFloat;
			infoItemGun.xStartBullet = elementGuns[i]["xStartBullet"].AsFloat;
			infoItemGun.yStartBullet = elementGuns[i]["yStartBullet"].AsFloat;
			infoItemGun.xStartEffect = elementGuns[i]["xStartEffect"].AsFloat;
			infoItemGun.yStartEffect = elementGuns[i]["yStartEffect"].AsFloat;
			infoItemGun.nameSourceBullet = elementGuns[i]["nameSourceBullet"];
			infoItemGun.isSungManh = elementGuns[i]["isSungManh"].AsBool;
			infoItemGun.isHaveBullet = elementGuns[i]["isHaveBullet"].AsBool;
			// Each collider block is reparsed from its JSON text; when that parse yields null, the
			// vector keeps its default of zero.
			JSONNode jsonCenter = JSON.Parse(elementGuns[i]["centerBodyCollider"].ToString());
			if (jsonCenter != null)
			{
				infoItemGun.centerBodyCollider = new Vector3(jsonCenter["x"].AsFloat, jsonCenter["y"].AsFloat, jsonCenter["z"].AsFloat);
			}
			JSONNode jsonSize = JSON.Parse(elementGuns[i]["sizeBodyCollider"].ToString());
			if (jsonSize != null)
			{
				infoItemGun.sizeBodyCollider = new Vector3(jsonSize["x"].AsFloat, jsonSize["y"].AsFloat, jsonSize["z"].AsFloat);
			}
			// Names must match exactly, case included. A name matching none of these leaves
			// typeGun at AK47, the enum's zero value.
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
