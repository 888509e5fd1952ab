/*
 * Adds one coin when an object named Player enters, then destroys the parent.
 */
using UnityEngine;

public class HexMoney : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Player") {
			GameCore.instance.AddMoney (1);
			Destroy (transform.parent.gameObject);
		}
	}
}
