using UnityEngine;

/// <summary>
/// BulletGrenade.cs
/// A grenade launched with a force; after timeFly it stops and explodes, hurting what its explosion collider
/// (colliderNo) touches.
/// </summary>
public class BulletGrenade : MonoBehaviour
{
	public float timeFly = 0.6f;
	public float timeExplode = 0.3f;
	public GameObject colliderNo;

	public void setupMoveBullet(float x, float y, float z, float foreX, float foreY, float foreZ, int dam)
	{
		transform.position = new Vector3(x, y, z);
		// The damage is set on the explosion collider before that collider is ever enabled.
		colliderNo.GetComponent<MotaVatThe>().indexDam = dam;
		GetComponent<Rigidbody>().AddForce(foreX, foreY, foreZ);
		Invoke("explode", timeFly);
	}


	void explode()
	{
		// The grenade is stopped so the blast stays where the fuse ended. The object is destroyed
		// timeExplode seconds later.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		colliderNo.SetActive(true);
		CameraShake.Instance.shakeCamera(0.5f);
		Destroy(gameObject, timeExplode);
	}
}
