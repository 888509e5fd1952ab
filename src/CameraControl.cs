/*
 * Keeps the camera at a fixed offset from the target's position projected onto the ground and aims
 * it at that point every frame.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{

    public Transform target;
    private Vector3 pos;

    public Vector3 offset_pos;

    // Use this for initialization
    void Start()
    {
        pos.Set(target.position.x, 0, target.position.z);
        transform.position = pos + offset_pos;
        transform.LookAt(pos);
    }

    // Update is called once per frame
    void Update()
    {
        // Stops following once the target is gone; Start has no such check, so a target must be
        // set before Start runs.
        if (!target)
        {
            return;
        }
        pos.Set(target.position.x, 0, target.position.z);
        transform.position = pos + offset_pos;
        transform.LookAt(pos);
    }

    public void SetTarget(Transform t)
    {
        target = t;
    }
}
