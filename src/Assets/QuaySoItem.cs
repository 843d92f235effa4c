/*
 * Marks a prize slot on the lucky wheel by its reel (cot) and position (id). It also carries enums
 * that name each reel's prizes in slot order. Identical copies of these enums are declared in
 * QuaySoPopupManager.
 */
using UnityEngine;

public class QuaySoItem : MonoBehaviour
{
	public int cot;
	public int id;
	
	public enum TYPECOT1
	{
		C5000,
		C6000,
		C8000,
		C12000,
        C15000,
		C20000,
		C50000,
		C200000C,
		C1000000,
		G1,
		G2,
		G5
	    
	};
	
	public enum TYPECOT2
	{
		G2,
		G3,
		G4,
		G6,
		G8,
		G10,
		G15,
		G20,
		G50,
		G100,
		G500,
		G1000,
	};
	
	public enum TYPECOT3
    {
        HP1,
        HP2,
        Armor1,
        Armor2,
        Attack1,
        Attack2,
        Speed1,
        Speed2,
        Melee1,
        Melee2,
		Ranged1,
		Ranged2
	};
}
