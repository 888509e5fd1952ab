/*
 * Keeps a shadow quad just above the ground plane, following its parent's x and z, and destroys
 * the quad once the parent comes down to the same height.
 */
using UnityEngine;

public class ShadowQuad : MonoBehaviour
{

    private Transform ground_transform;
    private Vector3 pos = Vector3.zero;

    // Use this for initialization
    void Start ()
    {

        // Needs a scene object named Plane.
        ground_transform = GameObject.Find("Plane").transform;

    }
	
	// Update is called once per frame
	void Update ()
    {

        pos.Set(transform.position.x, ground_transform.position.y + 0.01f, transform.position.z);
        transform.position = pos;

        // When the parent's y is within 0.01 of the quad's y, meaning the parent is at ground
        // level, the shadow removes itself.
        if (Mathf.Abs(transform.parent.transform.position.y - transform.position.y) < 0.01f)
        {
            Destroy(this.gameObject);
        }

    }
}
