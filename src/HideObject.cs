using UnityEngine;

public class HideObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hidden after the second launch. The launches value is set elsewhere.
		if (GlobalVars.launches > 2) {
			gameObject.SetActive (false);
		}
	}
}
