/*
 * Moves an object each frame in one of three modes chosen by its flags. It is destroyed
 * timeDestroyObject seconds after Start, or as soon as its z falls below
 * ConfigGameplayer.endMoveBot.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
	public float countTimeDestroy;

	public Vector2 speed = new Vector2(100f, 100f);

	public float moveSpeed = 100f;

	public Vector2 direction = new Vector2(-1f, 0f);

	public float timeDestroyObject = 4f;

	public bool isMove = true;

	public bool moveThuong = true;

	public bool moveKoThuongY = true;

	private void Start()
	{
		countTimeDestroy = timeDestroyObject;
		Invoke("destroyOb", countTimeDestroy);
	}

	private void Update()
	{
		destroyObject();
		if (isMove)
		{
			if (moveThuong)
			{
				if (Time.deltaTime > 0f)
				{
					// Moves along local right, then shifts z by the change in world y that move
					// caused, so a tilted object's vertical drift is matched on z. Skipped when
					// deltaTime is zero, as while timeScale is 0.
					float y = transform.position.y;
					transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
					transform.Translate(0f, 0f, transform.position.y - y);
				}
			}
			else if (moveKoThuongY)
			{
				// With moveThuong off, moves along its own down axis at speed.y. With
				// moveKoThuongY also off, it moves along its own right axis at speed.x.
				transform.position += transform.up * -speed.y * Time.deltaTime;
			}
			else
			{
				transform.position += transform.right * speed.x * Time.deltaTime;
			}
		}
	}

	private void destroyObject()
	{
		countTimeDestroy += Time.deltaTime;
		if (transform.position.z < ConfigGameplayer.endMoveBot)
		{
			Destroy(gameObject);
		}
	}

	private void destroyOb()
	{
		Destroy(gameObject);
	}
}
