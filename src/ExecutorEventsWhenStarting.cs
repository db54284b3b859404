/*
 * Invokes OnStart once, in Start, before the object's first frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class ExecutorEventsWhenStarting : MonoBehaviour{
    public UnityEvent OnStart;

    void Start(){
        OnStart.Invoke();
    }
}
