// Stand-in for 2D Toolkit (tk2d): sprites hold their sprite name and colour, text meshes their
// text, tk2dUIItem is a button that the host clicks (OnClick, then SendMessageOnClickMethodName
// sent to sendMessageTarget), and the UI layout keeps its items in order. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    // one sprite collection for the whole game: a sprite's id is its name's place in it
    static List<string> collection = new List<string>();
    public int spriteId { get { return GetSpriteIdByName(spriteName ?? ""); } set { SetSprite(value); } }
    public void SetSprite(string name) { spriteName = name; }
    public void SetSprite(int id) { spriteName = collection[id]; }
    public int GetSpriteIdByName(string name)
    {
        if (!collection.Contains(name)) collection.Add(name);
        return collection.IndexOf(name);
    }
}
public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { public Vector2 dimensions; }
public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}
public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
}
public class tk2dSpriteAnimator : MonoBehaviour
{
    public string playing;
    public void Play(string clip) { playing = clip; }
    public void Play() { }
    public bool IsPlaying(string clip) { return playing == clip; }
}
public class tk2dUIItem : MonoBehaviour
{
    public event System.Action OnClick;
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";
    public void SimulateClick()
    {
        if (OnClick != null) OnClick();
        if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnClickMethodName))
            sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this, SendMessageOptions.DontRequireReceiver);
    }
}
public class tk2dUILayoutItem
{
    public tk2dUILayout layout;
    public static tk2dUILayoutItem FixedSizeLayoutItem() { return new tk2dUILayoutItem(); }
}
public class tk2dUILayout : MonoBehaviour { }
public class tk2dUILayoutContainer : tk2dUILayout
{
    public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem>();
    public int ItemCount { get { return layoutItems.Count; } }
    public void AddLayoutAtIndex(tk2dUILayout layout, tk2dUILayoutItem item, int index)
    {
        item.layout = layout;
        layoutItems.Insert(index, item);
        layout.transform.SetParent(transform, true);
    }
}
public class tk2dUIMask : MonoBehaviour { public Vector2 size; }
public class tk2dUIScrollableArea : MonoBehaviour
{
    public tk2dUILayoutContainer ContentLayoutContainer;
    public float Value, ContentLength, VisibleAreaLength;
}
public class tk2dCamera : MonoBehaviour { public Vector2 TargetResolution = new Vector2(1280, 720); }
