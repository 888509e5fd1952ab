/*
 * Holds one position and rotation sample, which defaults to the origin and no rotation.
 */
using UnityEngine;

public class RecordedPose
{
    public Vector3 pos = Vector3.zero;
    public Quaternion rot = Quaternion.Euler(0, 0, 0);
}
