/*
 * Runs one play session and is reached through the static instance set in Awake. Start loads
 * money, best score and the selected car from PlayerPrefs, builds the shop and shows the start
 * panel. GameReady and GameStart begin a run, and pickups call AddScore, AddMoney and UseScissors.
 * GameOver only sets a flag; Update then fades the music over three seconds before GameOverShow
 * saves the results. Panels are switched with SetActive, and a restart reloads the scene instead
 * of resetting fields. DrawACar spends 100 coins and unlocks a random locked shop item after a
 * two-second spin.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameCore : MonoBehaviour {
	/// <summary>
	/// Seconds of music fade after a crash. Update divides by the same 3.0 to get the volume, so
	/// 1.5 seconds left gives volume 0.5. Nothing here resets it, because a restart reloads the
	/// scene.
	/// </summary>
	private float gameover_timer = 3.0f;

	public static GameCore instance;

	public GameObject player;
	public bool items_for_ingame_money;

	public GameObject pnl_start;
	public GameObject pnl_running;
	public GameObject pnl_gameover;
	public GameObject pnl_shop;
	public GameObject pnl_how_to_play;
	public GameObject pnl_loading_video_ad;
	public GameObject pnl_exit;
	public GameObject pnl_pause;
	public GameObject pnl_getnewcar;
	public GameObject btn_video;
	public GameObject btn_get_new_car;
	public GameObject pnl_to_go;

	public Text t_score;
	public Text t_final_score;
	public Text t_best_score;
	public Text t_money;
	public Text t_money_to_go;

	public int score;
	public int snake_length;
	public int best_score;
	public int money;
	public int character;

	public GameObject follower;
	public GameObject banknote;
	public GameObject scissors;

	bool gameover;
	/// <summary>
	/// gameover is set once by GameOver, and gameover_shown latches so that GameOverShow starts
	/// only once while gameover stays true.
	/// </summary>
	bool gameover_shown;
	/// <summary>
	/// True while a scissors pickup is on the board. It blocks a second spawn until UseScissors
	/// clears it.
	/// </summary>
	bool is_scissors;
	public int scissors_if_longer_than;
	public float scissors_probability;
	public int scissors_cut_amount;

	/// <summary>
	/// Consumed in Update, which clears it first so that Awards confirms video_award_amt only once
	/// per setting. TestEarn sets it with 20.
	/// </summary>
	public bool video_award;
	public int video_award_amt;

	/// <summary>
	/// Number of shop items saved as owned, counted in PopulateShop. It is compared with
	/// shop_images.Length to tell whether any car is still left to win.
	/// </summary>
	public int unlocked_cars;

	// add items
	public bool price_tags_set;
	public bool price_tags_failed;
	public Transform shop_content;
	public GameObject shop_item_prefab;
	public List<GameObject> shop_buttons;
	public Sprite[] shop_images;
	public string[] shop_names;
	public GameObject btn_restore;
	public GameObject pressed_shop_button;

	public Image img_question_mark;
	public Sprite spr_question_mark;
	float rot_speed;
	float draw_timer;
	public GameObject btn_win_new_car;
	public GameObject btn_back_new_car;
	public GameObject btn_play_new_car;
	public GameObject btn_send_new_car;

	int snd_a;

	void Awake() {
		instance = this;

		// A stored language wins. On first launch the system language name is used and saved at
		// once, so later runs read it back.
		GlobalVars.language = PlayerPrefs.HasKey ("language") ? PlayerPrefs.GetString ("language") : Application.systemLanguage.ToString();
		PlayerPrefs.SetString ("language", GlobalVars.language);
		PlayerPrefs.Save ();


	}

	// Use this for initialization
	void Start () {


		// The restore button stays visible only on iPhone and macOS players.
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXPlayer) {
			btn_restore.SetActive (false);
		}

		Application.targetFrameRate = 80;
		score = 0;
		snake_length = 0;
		// Missing keys default to 0, so a fresh install starts with no money and no best score.
		money = PlayerPrefs.HasKey ("money") ? PlayerPrefs.GetInt("money") : 0;
		best_score = PlayerPrefs.HasKey ("best_score") ? PlayerPrefs.GetInt("best_score") : 0;
		t_money.text = money.ToString ();

		pnl_start.SetActive (true);
		pnl_running.SetActive (false);
		pnl_gameover.SetActive (false);
		pnl_shop.SetActive (false);
		pnl_getnewcar.SetActive (false);

		// PopulateShop and SetCharacter must run before the image lookup. character is 1-based, so
		// item 1 shows shop_images[0].
		PopulateShop ();
		SetCharacter ();

		GameObject.Find ("img_active_car").GetComponent<Image> ().sprite = shop_images [character - 1];
		Application.CaptureScreenshot ("carsnakescreenshot.png");

		ShowVideoAdButton ();
	}

	void Update() {
		// While game over is shown, the video button is switched on once the rewarded video
		// reports loaded. Once the button is visible, this block leaves it alone. Without an Admob
		// instance the button is forced off.
		if (pnl_gameover.activeSelf) {
			if (Admob.instance != null) {
				if (!btn_video.activeSelf) {
					if (Admob.instance.rewardBasedVideo.IsLoaded())
						btn_video.SetActive(true);
					else
						btn_video.SetActive(false);
				}
			} else {
				btn_video.SetActive(false);
			}


		}



		// Escape acts by panel: it pauses during a run, opens the exit prompt on the start screen
		// and restarts after game over.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (pnl_running.activeSelf) {
				GamePause ();
			}
			if (pnl_start.activeSelf) {
				GameExitPopUp ();
			}
			if (pnl_gameover.activeSelf) {
				RestartGame ();
			}
		}

		if (video_award) {
			video_award = false;
			// After confirming the award, ResolveGetNewCar re-checks the new-car button against
			// the current money.
			FindObjectOfType<Awards> ().ConfirmAward (video_award_amt);
			ResolveGetNewCar ();
		}

		if (gameover) {
			if (gameover_timer > 0.0f) {
				gameover_timer -= Time.deltaTime;
				GameObject.Find ("snd_music_main").GetComponent<AudioSource> ().volume = gameover_timer / 3.0f;
			} else {
				gameover_timer = 0.0f;
				if (!gameover_shown) {
					GameObject.Find ("snd_music_main").GetComponent<AudioSource> ().Stop ();
					gameover_shown = true;
					StartCoroutine (GameOverShow ());
				}
			}
		}
	}

	void SetCharacter() {
		character = PlayerPrefs.HasKey ("selected_item") ? PlayerPrefs.GetInt("selected_item") : 1;
		player.GetComponent<PlayerController> ().SetCarModel ();
	}

	public void GameReady() {
		pnl_start.SetActive (false);
		pnl_running.SetActive (true);
		SpawnFollower ();
		SoundManager.StartMusic ("snd_music_main");
	}

	public void GameStart() {
		pnl_how_to_play.SetActive (false);
		player.GetComponent<PlayerController> ().rb.useGravity = true;
		player.GetComponent<PlayerController> ().StartMoving ();
	}

	public void GameOver() {
		// The stopped check makes every crash after the first in a run a no-op, so the fail sound
		// and the countdown start only once.
		if (!player.GetComponent<PlayerController> ().stopped) {
			gameover = true;
			SoundManager.Play ("snd_fail");
			player.GetComponent<PlayerController> ().stopped = true;
			player.GetComponent<PlayerController> ().Crash ();

		}
	}

	IEnumerator GameOverShow(){
		yield return new WaitForEndOfFrame ();

		Application.CaptureScreenshot ("carsnakescreenshot.png");
		pnl_running.SetActive (false);
		pnl_gameover.SetActive (true);
		ResolveGetNewCar ();
		GetComponent<FreeGiftManager> ().ShouldFreeGiftBeShown ();
		// The best score is written only when it is beaten.
		if (score > best_score) {
			best_score = score;
			PlayerPrefs.SetInt ("best_score", best_score);
			PlayerPrefs.Save ();
		}


		t_final_score.text = score.ToString ();
		t_best_score.text = best_score.ToString ();

		// Money collected during a run lives only in memory until it is saved here or in
		// SaveMoney.
		PlayerPrefs.SetInt ("money", money);
		PlayerPrefs.Save ();

		SocialManager.instance.ManageGameOver();
	}

	public void ResolveGetNewCar() {
		// 100 is the price of one draw, so money 37 shows 63 to go.
		if (money < 100) {
			t_money_to_go.text = (100 - money).ToString ();
		}

		// The draw button shows only while a car is still locked and 100 coins are available. In
		// every other case the to-go panel shows, including when all cars are owned.
		if (unlocked_cars < shop_images.Length && money >= 100) {
			btn_get_new_car.SetActive (true);
			pnl_to_go.SetActive (false);
		} else {
			btn_get_new_car.SetActive (false);
			pnl_to_go.SetActive (true);
		}
	}

	public void SaveMoney() {
		PlayerPrefs.SetInt ("money", money);
		PlayerPrefs.Save ();
	}



	public void RestartGame() {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void AddScore() {
		// score and snake_length rise together, but only snake_length is cut by scissors.
		score++;
		snake_length++;
		t_score.text = score.ToString ();
		SoundManager.Play ("snd_point");
	}

	public void AddMoney(int amount){
		money += amount;
		t_money.text = money.ToString ();
		SoundManager.Play ("snd_coin");
		if (money < 100) {
			t_money_to_go.text = (100 - money).ToString ();
		}
	}

	public void UpdateMoney(){
		t_money.text = money.ToString ();
		GameObject.Find ("img_money").GetComponent<Animator> ().SetTrigger ("go");
		SoundManager.Play ("snd_coin");
		if (money < 100) {
			t_money_to_go.text = (100 - money).ToString ();
		}
	}






	public void ResetPrefs() {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void TestEarn() {
		video_award = true;
		video_award_amt = 20;
	}

	public void SpawnFollower() {
		Vector3 pos = Vector3.zero;
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Asphalt");
		// Picks a random Asphalt tile, shifts the point by -1 in x and +1 in z, and sets y to 0.
		// At least one tile with the Asphalt tag must exist, or the array index throws.
		pos = tiles[UnityEngine.Random.Range(0,tiles.Length)].transform.position;
		pos.Set (pos.x -1.0f, 0, pos.z + 1.0f);
		GameObject fol = (GameObject)UnityEngine.Object.Instantiate (follower, pos, Quaternion.Euler(0.0f, 0.0f, 0.0f));
		fol.name = "Follower";
		fol.tag = "Follower";
		fol.GetComponent<FollowerController> ().SetCarModel ();
		fol.transform.localRotation = Quaternion.Euler (0, UnityEngine.Random.Range (0, 360), 0);

		// Each follower spawn also rolls once for money and once for scissors.
		SpawnMoney ();
		SpawnScissors ();
	}

	public void SpawnMoney() {
		// Money appears with a 30% chance.
		if (UnityEngine.Random.Range (0.0f, 1.0f) < 0.3f) {
			Vector3 pos = Vector3.zero;
			GameObject[] tiles = GameObject.FindGameObjectsWithTag ("Asphalt");
			pos = tiles [UnityEngine.Random.Range (0, tiles.Length)].transform.position;
			pos.Set (pos.x - 1.0f, 0, pos.z + 1.0f);
			
			GameObject new_money = (GameObject)UnityEngine.Object.Instantiate (banknote, pos, Quaternion.Euler (0.0f, 0.0f, 0.0f));
			new_money.name = "money";

			new_money.transform.localRotation = Quaternion.Euler (0, UnityEngine.Random.Range (0, 360), 0);
		}
	}

	public void SpawnScissors(){
		// Scissors need all three conditions: none on the board already, a roll under
		// scissors_probability, and a snake longer than scissors_if_longer_than.
		if (!is_scissors && UnityEngine.Random.Range (0.0f, 1.0f) < scissors_probability && snake_length > scissors_if_longer_than) {
			is_scissors = true;
			Vector3 pos = Vector3.zero;
			GameObject[] tiles = GameObject.FindGameObjectsWithTag ("Asphalt");
			pos = tiles [UnityEngine.Random.Range (0, tiles.Length)].transform.position;
			pos.Set (pos.x - 1.0f, 0, pos.z + 1.0f);

			GameObject new_scissors = (GameObject)UnityEngine.Object.Instantiate (scissors, pos, Quaternion.Euler (0.0f, 0.0f, 0.0f));
			new_scissors.name = "scissors";

			new_scissors.transform.localRotation = Quaternion.Euler (0, UnityEngine.Random.Range (0, 360), 0);
		}
	}

	public void UseScissors() {
		// Followers that are following and whose pos_in_queue exceeds the new length are
		// destroyed. For example, length 10 with a cut of 3 gives 7, so positions 8 to 10 go.
		int new_length = snake_length - scissors_cut_amount;
		is_scissors = false;
		GameObject[] followers = GameObject.FindGameObjectsWithTag ("Follower");
		foreach (GameObject go in followers) {
			if (go.GetComponent<FollowerController> ().follow && go.GetComponent<FollowerController>().pos_in_queue > new_length) {
				Destroy (go);
			}
		}
		snake_length = snake_length - scissors_cut_amount;
		SoundManager.Play ("snd_cut");
	}

	public void CloseShop() {
		// Destroys the displayed Character model and rebuilds it from the saved selection, so a
		// shop choice shows at once.
		Destroy (GameObject.FindGameObjectWithTag ("Character"));
		SetCharacter ();
		pnl_shop.SetActive (false);
	}

	public void GoShop() {
		pnl_shop.SetActive (true);
		GameObject.Find ("img_chosen").GetComponent<Image> ().sprite = shop_images [character - 1];
	}

	public void RestoreButton() {

	}




	void PopulateShop() {
		// Buttons stack downward from y -300 in steps of 270, so items sit at -300, -570, -840 and
		// so on. Ids and save names are 1-based.
		shop_buttons = new List<GameObject> ();
		Vector2 pos = Vector2.zero;
		pos.Set (0, -300);
		int item_num = 0;
		foreach (var sprite in shop_images) {
			GameObject new_item = (GameObject)UnityEngine.Object.Instantiate (shop_item_prefab, Vector3.zero, Quaternion.Euler (0.0f, 0.0f, 0.0f));
			new_item.name = "item_shop_button";
			new_item.transform.SetParent (shop_content, false);
			new_item.GetComponent<RectTransform> ().anchoredPosition = pos;
			new_item.GetComponent<ShopItemButton> ().item.GetComponent<Image> ().sprite = sprite;
			new_item.GetComponent<ShopItemButton> ().item_save_name = (item_num + 1).ToString ();
			new_item.GetComponent<ShopItemButton> ().item_id = item_num + 1;
			new_item.GetComponent<ShopItemButton> ().item_name.text = shop_names [item_num];
			// The first item is free: its buy buttons are removed, it is made clickable, and it is
			// saved as owned on every call, so it always counts as unlocked.
			if (item_num == 0) {
				Destroy (new_item.GetComponent<ShopItemButton> ().button);
				Destroy (new_item.GetComponent<ShopItemButton> ().iap_button);
				new_item.GetComponent<Button> ().enabled = true;
				PlayerPrefs.SetInt ("item" + 1, 1);
			} else {
				// The purchase name is the display name with spaces turned into underscores, so
				// "Red Car" becomes "Red_Car".
				new_item.GetComponent<ShopItemButton> ().iap_name = shop_names [item_num].Replace (' ', '_');
			}
			shop_buttons.Add (new_item);
			// An item counts as owned only when its key item<n> holds 1.
			int item_exists = PlayerPrefs.HasKey ("item" + new_item.GetComponent<ShopItemButton> ().item_save_name) ? PlayerPrefs.GetInt ("item" + new_item.GetComponent<ShopItemButton> ().item_save_name) : 0;
			if (item_exists == 1) {
				unlocked_cars++;
			}

			pos.y += -270;

			item_num++;
		}
	}

	public void RepopulateShop() {
		// Every button, the free one included, is replaced. The pressed item is saved as owned
		// first, so the count and the locked list start afresh with it.
		price_tags_set = false;
		foreach (GameObject go in shop_buttons) {
			Destroy (go);
		}
		unlocked_cars = 0;
		FindObjectOfType<ShopManager> ().locked_items.Clear ();

		if (pressed_shop_button != null) {
			pressed_shop_button.GetComponent<ShopItemButton> ().SelectButtonAfterIAP ();
			pressed_shop_button = null;
		}
		PopulateShop ();
	}

	public void OpenNewCarPanel() {

		rot_speed = 0.0f;
		img_question_mark.sprite = spr_question_mark;

		btn_win_new_car.SetActive (true);
		btn_back_new_car.SetActive (true);
		btn_play_new_car.SetActive (false);
		btn_send_new_car.SetActive (false);

		pnl_start.SetActive (true);
		pnl_shop.SetActive (true);
		pnl_getnewcar.SetActive (true);
	}

	public void CloseNewCarPanel() {
		pnl_start.SetActive (false);
		pnl_shop.SetActive (false);
		pnl_getnewcar.SetActive (false);
	}

	public void DrawACar() {
		// The 100 coins are taken and saved before the spin starts.
		money -= 100;
		UpdateMoney ();
		SaveMoney ();
		rot_speed = 0.0f;
		btn_win_new_car.SetActive (false);
		btn_back_new_car.SetActive (false);
		btn_play_new_car.SetActive (false);

		img_question_mark.sprite = spr_question_mark;

		snd_a = 0;
		draw_timer = 0.0f;
		StartCoroutine ("RotateImg");
	}

	IEnumerator RotateImg() {
		// Spins for two seconds. The turn applied each frame grows by 100 degrees for every second
		// elapsed, so the spin speeds up.
		while (draw_timer < 2.0f) {
			draw_timer += Time.deltaTime;
			rot_speed += 100.0f * Time.deltaTime;
			img_question_mark.GetComponent<RectTransform> ().Rotate (0.0f, 0.0f, rot_speed);
			yield return null;
		}
		SoundManager.Play("snd_fail");
		Debug.Log ("Unlocked Capacity" + FindObjectOfType<ShopManager> ().locked_items.Count);
		// Draws uniformly from ShopManager.locked_items, which must not be empty.
		int random_result = UnityEngine.Random.Range (0, FindObjectOfType<ShopManager> ().locked_items.Count);
		GameObject random_shop_object = FindObjectOfType<ShopManager>().locked_items [random_result];
		img_question_mark.GetComponent<RectTransform> ().rotation = Quaternion.Euler(0,0,0);
		img_question_mark.sprite = random_shop_object.GetComponent<ShopItemButton> ().item.GetComponent<Image> ().sprite;
		img_question_mark.GetComponent<Animator> ().SetTrigger ("go");
		// SelectButton on the drawn item awards the prize. The image and buttons only reveal the
		// result.
		random_shop_object.GetComponent<ShopItemButton> ().SelectButton ();
		btn_win_new_car.SetActive (false);
		btn_back_new_car.SetActive (false);
		btn_play_new_car.SetActive (true);
	}

	public void GameBackToMain() {
		// timeScale is static and survives a scene load, so it has to be restored before the
		// reload.
		Time.timeScale = 1;
		RestartGame ();
	}

	public void GameExit() {
		Application.Quit ();
	}

	public void GameExitPopUp(){
		pnl_exit.SetActive (true);
	}

	public void GamePause(){
		pnl_pause.SetActive (true);
		Time.timeScale = 0;
	}

	public void GameResume(){
		Time.timeScale = 1;
	}

	public void ShowLeaderboard() {
		SocialManager.instance.ShowLeaderboard ();
	}

	public void ShowAchievements() {
		SocialManager.instance.ShowAchievements ();
	}

	public void GoScene(string scene) {
		SceneManager.LoadScene (scene);
	}

	public void ShowVideoAdButton() {
		// Without an Admob instance, the button is left as it is.
		if (Admob.instance != null) {
			if (Admob.instance.rewardBasedVideo.IsLoaded())
				btn_video.SetActive(true);
			else
				btn_video.SetActive(false);
		}
	}

	public void ShowVideoAd() {
		btn_video.SetActive (false);
		pnl_loading_video_ad.SetActive (true);
		Admob.instance.ShowVideo ();
	}

	public void HideVideoAdLoadingPanel() {
		pnl_loading_video_ad.SetActive (false);
	}
}
