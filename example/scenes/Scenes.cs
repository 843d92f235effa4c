// The scenes and prefabs that the game loads by name, built with only the objects, components and
// references that its scripts use; sprites are bare names (placeholder art).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

    public static void Register()
    {
        scenes["IntroScreen"] = delegate { };
    }

    public static void Build(string name)
    {
        Action build;
        if (scenes.TryGetValue(name, out build)) build();
        else Debug.LogError("no scene " + name);
    }

    // helpers for the builders
    public static GameObject Obj(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }
    public static tk2dTextMesh Text(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<tk2dTextMesh>();
    }
    public static tk2dSprite Sprite(string name, Transform parent, string sprite)
    {
        tk2dSprite s = Obj(name, parent).AddComponent<tk2dSprite>();
        s.spriteName = sprite;
        return s;
    }
    public static tk2dUIItem Button(string name, Transform parent, GameObject target, string method)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<BoxCollider>();
        tk2dUIItem b = go.AddComponent<tk2dUIItem>();
        b.sendMessageTarget = target;
        b.SendMessageOnClickMethodName = method;
        return b;
    }
}
