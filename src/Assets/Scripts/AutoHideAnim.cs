using Spine.Unity;
using UnityEngine;

/// <summary>
/// AutoHideAnim.cs
/// A pooled effect: plays one animation where it is told, then hides and goes back to MainGamePlay's pool.
/// </summary>
public class AutoHideAnim : MonoBehaviour
{
	public SkeletonAnimation skeletonAnimation;

	public void startAnim(string nameAnim, float x, float y, float z, bool isRight)
	{
		transform.position = new Vector3(x, y, z);
		transform.localScale = new Vector3(isRight ? 1 : -1, 1, 1);
		// The timer uses the animation's duration, so the effect hides when the one-shot ends.
		// CancelInvoke lets reuse restart it.
		float duration = skeletonAnimation.state.SetAnimation(0, nameAnim, false).Animation.Duration;
		CancelInvoke("hideAnim");
		Invoke("hideAnim", duration);
	}

	void hideAnim()
	{
		gameObject.SetActive(false);
		// The object goes back to the pool inactive; whoever takes it must reactivate it.
		MainGamePlay.Instance.listEffectGunT.Add(gameObject);
	}
}
