/*
 * Data record for one gun, filled field by field by InfoGunEquip; the initializers are defaults
 * for instances built any other way. TYPE_GUN numbers run in their own order, unlike
 * ConfigGame.arrNameGun and InfoSung.listSung, so map between them by name.
 */
using UnityEngine;

public class InfoItemGun
{
	public enum TYPE_GUN
	{
		AK47 = 0,
		Basic_gun = 1,
		Lasergun = 2,
		M4A1 = 3,
		P90 = 4,
		PPsh_41 = 5,
		Desert_Scout = 6,
		Flamethrower = 7,
		Grenade_launcher = 8,
		M249 = 9,
		Rocket = 10,
		Shotgun = 11,
		Sniper_rifle = 12
	}

	public TYPE_GUN typeGun;

	public bool isSungManh;

	public bool isHaveBullet;

	public Vector3 centerBodyCollider;

	public Vector3 sizeBodyCollider;

	public string name = string.Empty;

	public string effect = string.Empty;

	public float timeWaitFire = 0.05f;

	public float speedBullet;

	public float tocDoBan1S;

	public int tamBan;

	public string nameSourceBullet = "Bullets/BulletMachine";

	public float xStartBullet = 40f;

	public float yStartBullet = 35f;

	public float xStartEffect = 130f;

	public float yStartEffect = 35f;
}
