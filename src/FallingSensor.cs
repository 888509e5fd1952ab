/*
 * A trigger that destroys objects named hex or money_hex that enter it and ends the game when a
 * Player-tagged object enters.
 */
using UnityEngine;

public class FallingSensor : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "hex")
        {
            Destroy(other.gameObject);
        }

        if(other.gameObject.tag == "Player") {
            GameCore.instance.GameOver();
        }

        if (other.gameObject.name == "money_hex") {
            Destroy(other.gameObject);
        }
    }
}
