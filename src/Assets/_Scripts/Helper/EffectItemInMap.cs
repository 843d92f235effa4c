/*
 * Loops an item pickup animation with iTween. startIconItem and backIconItem call each other
 * through the move tween's onComplete, so the icon bobs between local y 90 and 60 every 2 s. At
 * the same time the bongItem sprite's x scale shrinks to 0.5 and returns to 1, timed by the same
 * duration.
 */
using UnityEngine;

public class EffectItemInMap : MonoBehaviour
{
	public tk2dSprite bongItem;
	public tk2dSprite iconItem;
	float timeEffect = 2f;
	// Use this for initialization
	void Start ()
	{
		startIconItem ();
	}
	// Update is called once per frame
	void Update ()
	{
	}

	void startIconItem ()
	{
		// oncompletetarget sends the onComplete method name to this object, so the two methods
		// keep calling each other until the object is gone.
		iTween.MoveTo (iconItem.gameObject, iTween.Hash ("y", 90.0f, "time", timeEffect, "islocal", true, "oncompletetarget", gameObject, "onComplete", "backIconItem", "easeType", iTween.EaseType.easeInOutQuad));
		iTween.ScaleTo (bongItem.gameObject, iTween.Hash ("x", 0.5f, "time", timeEffect, "islocal", true, "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeInOutQuad));
	}

	void backIconItem ()
	{
		iTween.MoveTo (iconItem.gameObject, iTween.Hash ("y", 60.0f, "time", timeEffect, "islocal", true, "oncompletetarget", gameObject, "onComplete", "startIconItem", "easeType", iTween.EaseType.easeInOutQuad));
		iTween.ScaleTo (bongItem.gameObject, iTween.Hash ("x", 1f, "time", timeEffect, "islocal", true, "oncompletetarget", gameObject, "easeType", iTween.EaseType.easeInOutQuad));
	}
}
