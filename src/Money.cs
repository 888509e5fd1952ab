/*
 * Adds one coin on contact with a Player-tagged collider, then destroys itself.
 */
using UnityEngine;

public class Money : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			GameCore.instance.AddMoney (1);
			Destroy (gameObject);
		}
	}
}
