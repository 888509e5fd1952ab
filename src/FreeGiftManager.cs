/*
 * Runs a timed, repeating free-money gift. Update shows a countdown while the gift button is
 * hidden, and calls ShouldFreeGiftBeShown once the saved time has passed. That method reloads the
 * time from PlayerPrefs and swaps the button with the countdown. FreeGiftAnimEnd pays the reward
 * through GameCore, schedules and saves the next time, then refreshes what is visible.
 */
using UnityEngine;

public class FreeGiftManager : MonoBehaviour {

	public GameObject btn_show_free_gift;
	public GameObject pnl_free_gift;
	public GameObject img_free_gift;
	public GameObject img_free_gift_money;
	public UnityEngine.UI.Text t_free_gift_money;
	public GameObject t_next_free_gift_in;
	public GameObject btn_free_gift_get;
	public GameObject btn_free_gift_continue;

	int free_gift_amount;

	public int[] free_gift_time_seq;


	public System.DateTime next_fg_time;
	public int free_gift_no;

	// Use this for initialization
	void Start () {

		free_gift_no = PlayerPrefs.HasKey ("free_gift_no")? PlayerPrefs.GetInt("free_gift_no"):0;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (btn_show_free_gift.activeInHierarchy==false && next_fg_time>System.DateTime.Now ) {

			System.TimeSpan tsc = next_fg_time.Subtract (System.DateTime.Now);

			t_next_free_gift_in.GetComponent<UnityEngine.UI.Text> ().text = 
				HelperTools.timeStringHMS ((float)tsc.TotalSeconds);
		}

		// next_fg_time starts at the earliest possible DateTime, so this branch runs on the first
		// frames and loads the saved time.
		if (btn_show_free_gift.activeInHierarchy==false && next_fg_time<=System.DateTime.Now) {
			ShouldFreeGiftBeShown ();
		}


	
	}

	public void FreeGiftButton()
	{
		img_free_gift.GetComponent<Animator> ().SetTrigger ("go");
	}


	public void OpenFreeGiftPanel()
	{
		pnl_free_gift.SetActive(true);
		img_free_gift.SetActive(true);
		img_free_gift_money.SetActive(false);
		btn_free_gift_get.SetActive (true);
		btn_free_gift_continue.SetActive (false);
	}


	public void FreeGiftAnimEnd()
	{
		img_free_gift.SetActive(false);
		img_free_gift_money.SetActive (true);
		btn_free_gift_get.SetActive(false);
		btn_free_gift_continue.SetActive (true);

		// Random.Range with int arguments excludes the upper bound, so the offset is -20 to 19 and
		// the reward is 50 to 89.
		free_gift_amount = 70 + UnityEngine.Random.Range(-20,20);
		t_free_gift_money.text = "+"+free_gift_amount.ToString();
		GameCore.instance.money += free_gift_amount;
		GameCore.instance.UpdateMoney ();
		GameCore.instance.SaveMoney ();
		GameCore.instance.ResolveGetNewCar ();
		ScheduleNextFreeGift ();
		// This must run after scheduling, so the freshly saved time hides the button and shows the
		// countdown.
		ShouldFreeGiftBeShown ();
	}

	public void ShouldFreeGiftBeShown()
	{
		if (PlayerPrefs.HasKey ("next_fg_time")) 
		{
			next_fg_time = System.DateTime.FromBinary (System.Convert.ToInt64 ( PlayerPrefs.GetString("next_fg_time")));
		} 
		else {
			next_fg_time = System.DateTime.Now.AddSeconds (-5);
		}

		if ( next_fg_time <System.DateTime.Now ) {

			btn_show_free_gift.SetActive (true);
			t_next_free_gift_in.SetActive (false);

		} else {

			btn_show_free_gift.SetActive (false);
			t_next_free_gift_in.SetActive (true);
		}
	}

	void ScheduleNextFreeGift() {

		int num = 0;

		// The claim count indexes the minute delays and stays on the last one. With {5, 30, 60},
		// the first two claims wait 5 and 30 minutes and every later claim waits 60. An empty
		// array throws here.
		if (free_gift_no < free_gift_time_seq.Length - 1) {
			num = free_gift_time_seq [free_gift_no];
		} else {
			num = free_gift_time_seq [free_gift_time_seq.Length - 1];
		}

		free_gift_no++;

		System.DateTime nw = System.DateTime.Now;
		System.DateTime nft = nw.AddMinutes (num);
		PlayerPrefs.SetString ("next_fg_time", nft.ToBinary().ToString ());

		PlayerPrefs.SetInt ("free_gift_no", free_gift_no);
		PlayerPrefs.Save ();

		GameObject.FindObjectOfType<NotificationsManager> ().SetNotificationText (Application.productName, "Your free gift is ready!");
		GameObject.FindObjectOfType<NotificationsManager> ().SendNotification (60*num);
	}
}
