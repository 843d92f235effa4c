using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ThreadControl.cs
/// Runs actions queued from any thread on the main thread, in the next frame. It sits with the services
/// that the first scene keeps across scenes, so that no thread but the main one makes it.
/// </summary>
public class ThreadControl : MonoBehaviour
{
    static readonly List<Action> queue = new List<Action>();

    public static void QueueOnMainThread(Action action)
    {
        lock (queue)
        {
            queue.Add(action);
        }
    }

    void Update()
    {
        Action[] actions;
        // Copy and clear under the lock, then run outside it, so an action can queue another
        // without blocking; that one runs next frame.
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
