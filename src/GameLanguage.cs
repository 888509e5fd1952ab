/*
 * Saves the chosen language to GlobalVars and PlayerPrefs and reloads the game scene. Escape
 * returns to the game scene with no change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLanguage : MonoBehaviour {

	public void SetLanguage(string lang) {
		GlobalVars.language = lang;
		PlayerPrefs.SetString ("language", GlobalVars.language);
		PlayerPrefs.Save ();

		SceneManager.LoadScene ("game");
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene ("game");
		}
	}
}
