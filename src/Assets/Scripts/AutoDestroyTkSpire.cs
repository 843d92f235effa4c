using UnityEngine;

/// <summary>
/// AutoDestroyTkSpire.cs
/// A blood stain sprite that fades out after it is shown.
/// </summary>
public class AutoDestroyTkSpire : MonoBehaviour
{
	public tk2dSprite sprite;
	public float timeShow = 3f;

	public void resetDestroy()
	{
		// Calling again before timeShow ends restarts the timer. The sprite is only made clear,
		// never destroyed.
		sprite.color = Color.white;
		CancelInvoke("hideSprite");
		Invoke("hideSprite", timeShow);
	}

	void hideSprite()
	{
		sprite.color = Color.clear;
	}
}
