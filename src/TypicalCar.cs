/*
 * Ejects a vehicle's passengers on crash. Start collects every object under it that has a
 * Rigidbody, including this object if it has one. OnCrash unparents each of them, turns on its
 * physics and collider, pushes it up and forward with a random spin, then stops the Animator if
 * there is one.
 */
using System.Collections.Generic;
using UnityEngine;

public class TypicalCar : MonoBehaviour
{
    public List<GameObject> guys;

    // Use this for initialization
    void Start()
    {
        guys = new List<GameObject>();
        foreach (Rigidbody rg in GetComponentsInChildren<Rigidbody>())
        {
            guys.Add(rg.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCrash() {
        foreach (GameObject guy in guys) {
            guy.transform.parent = null;
            // Each collected object must also have a BoxCollider, which is used without a check.
            guy.GetComponent<Rigidbody>().isKinematic = false;
            guy.GetComponent<BoxCollider>().enabled = true;

            guy.GetComponent<Rigidbody>().velocity = Vector3.up * Random.Range(5, 6) + transform.forward * 1.5f;
            guy.GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-4, 4), Random.Range(-4, 4), Random.Range(-4, 4));
        }

        if(GetComponent<Animator>() != null){
            Animator anim = GetComponent<Animator>();
            anim.Stop();
        }
    }
}
