using UnityEngine;

public class Init : MonoBehaviour {

	public string ios_app_id;

	// Use this for initialization
	void Start ()
    {

		// very first part of the code, set global vars and increment launches

		GlobalVars.ios_app_id = ios_app_id;

		// This launch is counted before the game scene loads, so GlobalVars.launches is 1 on the
		// very first run.
		int launches = (PlayerPrefs.HasKey ("launches")) ? PlayerPrefs.GetInt ("launches") : 0;
		launches ++;

		PlayerPrefs.SetInt ("launches", launches);
		PlayerPrefs.Save ();

		GlobalVars.launches = launches;

        UnityEngine.SceneManagement.SceneManager.LoadScene("game");
	
	}

}
