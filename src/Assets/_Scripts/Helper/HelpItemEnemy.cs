/*
 * Launches an object with a one-time physics push from a given position. After one second it is
 * destroyed once its y falls below the starting y. The delay lets it rise before the check is
 * armed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpItemEnemy : MonoBehaviour
{
	float yStopFore;
	bool isActiveFore;

	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		if (isActiveFore) {
			if (transform.position.y < yStopFore) {
				Destroy (gameObject);
			}
		}
	}

	void FixedUpdate ()
	{
	}

	public void setStartInfo (float x, float y, float z, float foreX, float foreY, float foreZ)
	{
		yStopFore = y;
		// The check is armed by the coroutine after one second; until then a dip below the start
		// height is ignored.
		StartCoroutine ("ativeFore");
		transform.position = new Vector3 (x, y, z);
		// Uses AddForce's default ForceMode.Force once, so the push comes from a single physics
		// step.
		GetComponent<Rigidbody> ().AddForce (foreX, foreY, foreZ);
	}

	IEnumerator ativeFore ()
	{
		yield return new WaitForSeconds (1f);
		isActiveFore = true;
	}
}
