using UnityEngine;

/// <summary>
/// LazeEffect.cs
/// The laser beam of the laser gun: shown while active; isChangeLaze is set while it touches an enemy.
/// </summary>
public class LazeEffect : MonoBehaviour
{
	public bool isActive;
	public bool isChangeLaze;
	public bool isRight;
	public GameObject colliderAttack;

	void Update()
	{
		// Copied every frame, so setting isActive is enough to switch the attack collider.
		colliderAttack.SetActive(isActive);
	}
}
