/*
 * Holds gun name strings, each equal to a name that InfoGunEquip matches. The static constructor
 * fills listSung once, before first use of the class, in the same order as ConfigGame.arrNameGun.
 * The list is public and mutable, so any change to it alters the order every later reader sees.
 */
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
		listSung = new List<string>();
		listSung.Add("Basic_gun");
		listSung.Add("Shotgun");
		listSung.Add("P90");
		listSung.Add("PPsh_41");
		listSung.Add("AK-47");
		listSung.Add("M4A1");
		listSung.Add("Desert_Scout");
		listSung.Add("Sniper_rifle");
		listSung.Add("Lasergun");
		listSung.Add("M249");
		listSung.Add("Grenade_launcher");
		listSung.Add("Flamethrower");
		listSung.Add("Rocket");
	}
}
