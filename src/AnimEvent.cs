/*
 * Lets an animation event call AnimEnd to run callbacks assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimEvent : MonoBehaviour
{
    public UnityEvent AnimEndCallback;

    public void AnimEnd()
    {
        AnimEndCallback.Invoke();
    }
}
