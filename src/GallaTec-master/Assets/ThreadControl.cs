using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ThreadControl.cs
/// Runs actions queued from any thread on the main thread, in the next frame.
/// </summary>
public class ThreadControl : MonoBehaviour
{
    static readonly List<Action> queue = new List<Action>();
    static ThreadControl instance;

    public static void QueueOnMainThread(Action action)
    {
        lock (queue)
        {
            queue.Add(action);
        }
        if (instance == null)
        {
            GameObject go = new GameObject("ThreadControl");
            instance = go.AddComponent<ThreadControl>();
            DontDestroyOnLoad(go);
        }
    }

    void Update()
    {
        Action[] actions;
        lock (queue)
        {
            actions = queue.ToArray();
            queue.Clear();
        }
        foreach (Action action in actions)
        {
            action();
        }
    }
}
