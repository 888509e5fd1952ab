/*
 * Every physics step turns the object toward the point directly below it at y -1.
 */
using UnityEngine;

public class KeepProjectorDown: MonoBehaviour {
	Vector3 p;

	void Start () {
		p = Vector3.zero;
	}

	void FixedUpdate () {
		p.Set (transform.position.x, -1f, transform.position.z);
		transform.LookAt (p);
	}
}
