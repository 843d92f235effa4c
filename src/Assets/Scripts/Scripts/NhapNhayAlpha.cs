/*
 * Makes a sprite, text mesh or sliced sprite blink by moving its alpha down to alphaChange and up
 * to alphaChangeUp, reversing direction at each bound on every frame.
 */
using UnityEngine;

public class NhapNhayAlpha : MonoBehaviour
{
    public tk2dSprite sprite;
    public tk2dSlicedSprite slicedSprite;
    public tk2dTextMesh txtSprite;
    /// <summary>
    /// When true, each frame steps by a fixed 0.02 instead of Time.deltaTime, so the blinking
    /// continues while Time.timeScale is 0.
    /// </summary>
    public bool isTimeScale0;
    /// <summary>
    /// Divides the alpha step: with 2, alpha changes 0.5 per second, so going from 0.3 to 0.7 takes
    /// 0.8 s.
    /// </summary>
    public float speedNhapNhay = 2f;
    public float alphaChange = 0.3f;
    public float alphaChangeUp = 0.7f;
    bool isUp = false;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Uses sprite first, then txtSprite, otherwise slicedSprite, so one of the three must be
        // assigned.
        Color c;
        if (sprite != null)
            c = sprite.color;
        else if (txtSprite != null)
            c = txtSprite.color;
        else
            c = slicedSprite.color;
        if (isUp)
        {
            if (isTimeScale0)
                c.a += 0.02f / speedNhapNhay;
            else
                c.a += Time.deltaTime / speedNhapNhay;
            // Alpha can overshoot the bound by one step before the direction flips.
            if (c.a >= alphaChangeUp)
            {
                isUp = !isUp;
            }
        }
        else
        {
            if (isTimeScale0)
                c.a -= 0.02f / speedNhapNhay;
            else
                c.a -= Time.deltaTime / speedNhapNhay;
            if (c.a <= alphaChange)
            {
                isUp = !isUp;
            }
        }
        if (sprite != null)
            sprite.color = c;
        else if (txtSprite != null)
            txtSprite.color = c;
        else
            slicedSprite.color = c;
    }
}
