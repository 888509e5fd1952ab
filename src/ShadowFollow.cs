using UnityEngine;

public class ShadowFollow : MonoBehaviour
{

    private Vector3 rot;
    private Vector3 pos;

    public Vector3 offset;


    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Follows the parent's position plus offset and ignores the parent's rotation.
        pos = transform.parent.position + offset;
        transform.position = pos;
    }
}
