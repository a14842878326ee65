/*
 * Lets code on other threads hand work to Unity's main thread: they enqueue actions in the shared
 * static queue, and the Update of any active instance drains and runs them each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DoOnMainThread : MonoBehaviour {

    //Must be done on the main thread
    public static readonly Queue<Action> ExecuteOnMainThread = new Queue<Action>();
    public virtual void Update()
    {
        //Must be done on the main thread
        while (true)
        {
            Action action;
            // Only the dequeue happens under the lock; running the action outside it lets actions
            // enqueue more work without blocking, and the loop runs those in the same frame.
            lock (ExecuteOnMainThread)
            {
                if (ExecuteOnMainThread.Count == 0)
                {
                    break;
                }
                action = ExecuteOnMainThread.Dequeue();
            }
            action.Invoke();
        }
    }

}
