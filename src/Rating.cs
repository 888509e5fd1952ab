/*
 * Shows a rating prompt on the third and fifth launch if the player has not rated yet; both
 * counters come from PlayerPrefs. Closing the dialog or opening the store page stores rated=1,
 * which stops later prompts.
 */
using UnityEngine;

public class Rating : MonoBehaviour {

	public GameObject grp_rate;
	
	// Use this for initialization
	void Start () {

		// A missing key counts as the first launch; this class only reads the count and never
		// increases it.
		int launches = PlayerPrefs.HasKey("launches") ? PlayerPrefs.GetInt("launches") : 1;
		int rated = PlayerPrefs.HasKey("rated") ? PlayerPrefs.GetInt("rated") : 0;

		Debug.Log("launches: "+launches);

		if(launches==3 || launches==5) {
			if(rated==0) {
				grp_rate.SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CloseDialog() {
		grp_rate.SetActive(false);

		PlayerPrefs.SetInt("rated", 1);
		PlayerPrefs.Save();
	}

	public void GoURL(string url) {
		Application.OpenURL(url);
	}

	public void ShowDialog() {
		grp_rate.SetActive(true);
	}

	public void Rate() {
		// Opens the store page for this app's bundle identifier through a market-scheme link.
		Application.OpenURL("market://details?id="+Application.bundleIdentifier);
		PlayerPrefs.SetInt("rated", 1);
		PlayerPrefs.Save();
	}

}
