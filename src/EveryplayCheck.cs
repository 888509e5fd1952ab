/*
 * Defines a component whose only handler, OnEnable, does nothing.
 */
using UnityEngine;

public class EveryplayCheck : MonoBehaviour {

    void OnEnable()
    {
    }
}
