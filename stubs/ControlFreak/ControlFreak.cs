// Stand-in for Control Freak (CFInput, TouchController, TouchStick, TouchZone): the host moves the
// stick and presses the zones and buttons; the game reads them back.
using System.Collections.Generic;
using UnityEngine;

public class TouchStick
{
    public float sizeCm = 2f;
    public Vector2 vec;
    public bool pressed;
    public bool Pressed() { return pressed; }
    public Vector2 GetVec() { return vec; }
    public void OnLayout() { }
}
public class TouchZone
{
    public bool pressed;
    public bool Pressed() { return pressed; }
    public bool UniPressed(bool a, bool b) { return pressed; }
}
public class TouchController : MonoBehaviour
{
    public TouchStick[] sticks = { new TouchStick() };
    public TouchZone[] touchZones = { new TouchZone(), new TouchZone() };
    public TouchStick GetStick(int i) { return sticks[i]; }
    public TouchZone GetZone(int i) { return touchZones[i]; }
}
public static class CFInput
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static HashSet<string> buttonsDown = new HashSet<string>();
    public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
    public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
}
