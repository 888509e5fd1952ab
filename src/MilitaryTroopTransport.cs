/*
 * On crash, ejects the guys assigned in the inspector: each one is unparented, handed to physics
 * and thrown up and forward with a random spin.
 */
using UnityEngine;

public class MilitaryTroopTransport : MonoBehaviour
{
    public GameObject[] guys;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCrash() {
        foreach (GameObject guy in guys) {
            guy.transform.parent = null;
            // Every entry needs a Rigidbody and a BoxCollider, because both are used without
            // checks.
            guy.GetComponent<Rigidbody>().isKinematic = false;
            guy.GetComponent<BoxCollider>().enabled = true;

            guy.GetComponent<Rigidbody>().velocity = Vector3.up * Random.Range(5,6) + transform.forward * 1.5f;
            guy.GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-4, 4), Random.Range(-4, 4), Random.Range(-4, 4));
        }
    }
}
