/*
 * Sets up and triggers the ragdoll built by CharacterSetup. Start records every descendant and
 * connects each CharacterJoint to its parent's Rigidbody. OnCrash stops the animation, hands all
 * parts to physics and launches the body.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCharacter : MonoBehaviour
{

    public List<GameObject> body_parts;

    // Use this for initialization
    void Start()
    {
        body_parts = new List<GameObject>();

        foreach (Transform t in gameObject.GetComponentsInChildren<Transform>())
        {
            if (t != transform)
            {
                body_parts.Add(t.gameObject);
                if (t.gameObject.GetComponent<CharacterJoint>() != null)
                {
                    // The link is taken from the hierarchy at start, and reparenting in OnCrash
                    // does not change it.
                    t.gameObject.GetComponent<CharacterJoint>().connectedBody = t.parent.gameObject.GetComponent<Rigidbody>();
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCrash()
    {
        Animator anim = GetComponent<Animator>();
        anim.Stop();

        foreach (GameObject go in body_parts)
        {
            // Each part is moved directly under the root, but its joint still links it to its
            // former parent.
            go.transform.parent = transform;

            if (go.GetComponent<Rigidbody>() != null)
            {
                go.GetComponent<Rigidbody>().isKinematic = false;
            }
            if (go.GetComponent<BoxCollider>() != null)
            {
                go.GetComponent<BoxCollider>().enabled = true;
            }

            // The body is then detached from the root entirely and thrown upward at speed 60 with
            // a fixed spin.
            if (go.name == "body")
            {
                go.transform.parent = null;

                go.GetComponent<Rigidbody>().velocity = Vector3.up * 60;
                go.GetComponent<Rigidbody>().angularVelocity = new Vector3(15, 15, 15);
            }
        }
    }
}
