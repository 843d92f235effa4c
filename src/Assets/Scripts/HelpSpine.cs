using Spine.Unity;
using UnityEngine;

/// <summary>
/// HelpSpine.cs
/// Puts the held gun's picture on the hero's skeleton and shows or hides it.
/// </summary>
public class HelpSpine : MonoBehaviour
{
	[System.Serializable]
	public class SlotAttachment
	{
		public string slot;
		public string attachment;
	}

	public SkeletonAnimation skeletonAnimation;
	public SlotAttachment[] attachments = { new SlotAttachment { slot = "sung" } };

	public void changeSung(int idGun)
	{
		// idGun is 1-based. For example, idGun 1 reads arrNameGun[0], and 0 or a value past the
		// array's end throws.
		setImageSung(ConfigGame.arrNameGun[idGun - 1]);
	}

	public void setImageSung(string nameSung)
	{
		// Only the first entry is ever read or written, so attachments must hold at least one
		// element.
		attachments[0].attachment = nameSung;
		showSung();
	}

	public void showSung()
	{
		skeletonAnimation.skeleton.SetAttachment(attachments[0].slot, attachments[0].attachment);
	}

	public void hideSung()
	{
		// A null attachment empties the slot. showSung puts back the name stored by the last
		// setImageSung.
		skeletonAnimation.skeleton.SetAttachment(attachments[0].slot, null);
	}
}
