/*
 * Spins the Rigidbody about the vertical axis at a random 0.7 to 2 radians per second, in a random
 * direction, and reapplies the spin every physics step.
 */
using UnityEngine;

public class Hex : MonoBehaviour {
	
	public float rotation_speed;
	private Vector3 eulerAngleVelocity;
	[HideInInspector] public Rigidbody rb;

	void Start() {
		rb = GetComponent<Rigidbody> ();
		int s = Random.Range (0, 2);
		int sig = 1;
		if (s == 0) {
			sig = -1;
		}

		eulerAngleVelocity = new Vector3 (0, Random.Range (0.7f, 2.0f) * sig, 0);
	}

	void FixedUpdate () {
		rb.angularVelocity = eulerAngleVelocity;
	}
}
