using UnityEngine;

/// <summary>
/// BulletRocket.cs
/// A rocket that flies straight and is gone once it leaves the camera.
/// </summary>
public class BulletRocket : MonoBehaviour
{
	bool isRight;
	float speed;

	public void setupActiveBullet(float x, float y, float z, bool isRight, float speed)
	{
		transform.position = new Vector3(x, y, z);
		transform.localScale = new Vector3(isRight ? 1 : -1, 1, 1);
		this.isRight = isRight;
		this.speed = speed;
	}

	void Update()
	{
		// isRight sets both the sprite flip and the travel direction.
		transform.Translate((isRight ? 1 : -1) * speed * Time.deltaTime, 0, 0);
		float xCamera = CameraShake.Instance.camTransform.position.x;
		// The rocket is destroyed once it is 200 units past either camera edge. The right edge is
		// the camera x plus wCamera.
		if (transform.position.x < xCamera - 200 || transform.position.x > xCamera + ConfigGameplayer.wCamera + 200)
		{
			Destroy(gameObject);
		}
	}
}
