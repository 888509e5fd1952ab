/*
 * Rewards the player for leaving the app to rate, share or open a link. Each of these actions sets
 * was_away. When the app resumes, the pending to_be_awarded amount is shown on the confirm panel,
 * added to GameCore's money and saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class Awards : MonoBehaviour {

    public GameObject pnl_confirm;
    private bool was_away;
    public int to_be_awarded;
    public Text t_award;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    public void RateForMoney() {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
        was_away = true;
    }

    public void ShareForMoney() {
        was_away = true;
        FindObjectOfType<Share>().ShareScreenshot();
    }

    public void OpenURL(string url) {
        was_away = true;
        Application.OpenURL(url);
    }

    void OnApplicationPause(bool paused)
    {
        // Only a resume that follows one of these actions pays out, and clearing the amount
        // prevents a second payout.
        if(!paused && was_away){
            was_away = false;
            ConfirmAward(to_be_awarded);
            to_be_awarded = 0;
        }
    }

    public void ConfirmAward(int amt){
        t_award.text = "+ " + amt.ToString();
        pnl_confirm.SetActive(true);

        GameCore.instance.AddMoney(amt);
        GameCore.instance.SaveMoney();
    }
}
