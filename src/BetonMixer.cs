/*
 * Spins the mixer part. On crash it throws every object under it that has a Rigidbody free of the
 * vehicle, with an upward push and a random spin.
 */
using System.Collections.Generic;
using UnityEngine;

public class BetonMixer : MonoBehaviour {

    public Transform mixer;
    public List<GameObject> guys;

	// Use this for initialization
	void Start () {
        guys = new List<GameObject>();
        foreach(Rigidbody rg in GetComponentsInChildren<Rigidbody>()) {
            guys.Add(rg.gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 100 degrees per second about the mixer's local z axis.
        mixer.Rotate(0, 0, Time.deltaTime * 100f);
    }

    void OnCrash() {
        foreach (GameObject guy in guys) {
            guy.transform.parent = null;
            guy.GetComponent<Rigidbody>().isKinematic = false;
            guy.GetComponent<BoxCollider>().enabled = true;

            // With integer arguments, Random.Range excludes the maximum, so the upward speed is 5,
            // plus 1.5 along this object's forward; spins range from -4 to 3 on each axis.
            guy.GetComponent<Rigidbody>().velocity = Vector3.up * Random.Range(5, 6) + transform.forward * 1.5f;
            guy.GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-4, 4), Random.Range(-4, 4), Random.Range(-4, 4));
        }
    }
}
