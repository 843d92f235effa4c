using System.Collections.Generic;
using UnityEngine;

public class InfoSung
{
	public static List<string> listSung;

	public const string strAK47 = "AK-47";

	public const string strBasicGun = "Basic_gun";

	public const string strLaserGun = "Lasergun";

	public const string strM4A1 = "M4A1";

	public const string strP90 = "P90";

	public const string strPPsh41 = "PPsh_41";

	public const string strDesertS = "Desert_Scout";

	public const string strFlameth = "Flamethrower";

	public const string strGrenadeL = "Grenade_launcher";

	public const string strRocket = "Rocket";

	public const string strShotgun = "Shotgun";

	public const string strSniper = "Sniper_rifle";

	public const string strM249 = "M249";

	static InfoSung()
	{
		List<string> list = new List<string>();
		list.Add("Basic_gun");
		list.Add("Shotgun");
		list.Add("P90");
		list.Add("PPsh_41");
		list.Add("AK-47");
		list.Add("M4A1");
		list.Add("Desert_Scout");
		list.Add("Sniper_rifle");
		list.Add("Lasergun");
		list.Add("M249");
		list.Add("Grenade_launcher");
		list.Add("Flamethrower");
		list.Add("Rocket");
		listSung = list;
	}
}
