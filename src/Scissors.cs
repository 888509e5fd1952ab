/*
 * Spins a pickup at 60 degrees per second around its y axis; when an object tagged Player enters
 * its trigger, it tells GameCore and destroys itself.
 */
using UnityEngine;

public class Scissors : MonoBehaviour
{

    private float timer = 5f;

	// Update is called once per frame
	void Update ()
    {
        transform.Rotate(0f, Time.deltaTime*60, 0f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameCore.instance.UseScissors();
            Destroy(gameObject);
        }
    }
}
