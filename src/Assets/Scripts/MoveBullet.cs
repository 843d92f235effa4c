/*
 * Moves a bullet along its local x axis each frame, right or left as set by startMove, at
 * speedMove units per second. It destroys its GameObject three seconds after startMove.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour
{
	public float speedMove = 2000f;

	private bool moveRight = true;

	private void Start()
	{
	}

	/// <summary>
	/// Setting the sprite's x scale to +1 or -1 mirrors it to face the travel direction; any other
	/// x scale is overwritten to magnitude 1. Until this is called, Update moves right at the
	/// inspector speed and nothing schedules destruction.
	/// </summary>
	public void startMove(bool moveRight, float speedMove)
	{
		this.speedMove = speedMove;
		this.moveRight = moveRight;
		if (GetComponent<tk2dSprite>() != null)
		{
			if (moveRight)
			{
				GetComponent<tk2dSprite>().scale = new Vector3(1f, GetComponent<tk2dSprite>().scale.y, GetComponent<tk2dSprite>().scale.z);
			}
			else
			{
				GetComponent<tk2dSprite>().scale = new Vector3(-1f, GetComponent<tk2dSprite>().scale.y, GetComponent<tk2dSprite>().scale.z);
			}
		}
		Invoke("destroyBullet", 3f);
	}

	private void Update()
	{
		if (moveRight)
		{
			transform.Translate(speedMove * Time.deltaTime, 0f, 0f);
		}
		else
		{
			transform.Translate(-1f * speedMove * Time.deltaTime, 0f, 0f);
		}
	}

	private void destroyBullet()
	{
		Destroy(gameObject);
	}
}
