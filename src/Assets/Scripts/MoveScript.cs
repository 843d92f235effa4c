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
					float y = base.transform.position.y;
					base.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
					base.transform.Translate(0f, 0f, base.transform.position.y - y);
				}
			}
			else if (moveKoThuongY)
			{
				base.transform.position += base.transform.up * (0f - speed.y) * Time.deltaTime;
			}
			else
			{
				base.transform.position += base.transform.right * speed.x * Time.deltaTime;
			}
		}
	}

	private void destroyObject()
	{
		countTimeDestroy += Time.deltaTime;
		if (base.transform.position.z < ConfigGameplayer.endMoveBot)
		{
			Object.Destroy(base.gameObject);
		}
	}

	private void destroyOb()
	{
		Object.Destroy(base.gameObject);
	}
}
