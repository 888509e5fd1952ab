using UnityEngine;

/// <summary>
/// Tracks the player on x and z while keeping its own height.
/// </summary>
public class FollowPlayerXZ : MonoBehaviour {

    private Transform player_transform;
    private Vector3 pos = Vector3.zero;

	// Use this for initialization
	void Start () {
        // Takes the first Player-tagged object found at start; the reference drops if that object
        // is destroyed.
        player_transform = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (!player_transform) {
            return;
        }

        pos.Set(player_transform.position.x, transform.position.y, player_transform.position.z);
        transform.position = pos;
	}
}
