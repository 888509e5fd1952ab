/*
 * Drives the game scene through Play and Host frames to check the core loop. It covers the start
 * screen built from saved prefs, a waiting car placed by the road, and the player's car moving and
 * steering while its poses fill follow_data, which is read modulo 5000. Touched cars join the
 * chain and replay those poses, and coins, scissors, the crash and its saved results, Escape on
 * each screen, pause and exit follow. Running() hands tests a round already in motion.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
	/// <summary>
	/// Launch, ready and start, then 1.5 seconds of frames, so the car is already driving when a
	/// test begins.
	/// </summary>
	static GameCore Running()
	{
		GameCore core = Play.Launch();
		core.GameReady();
		core.GameStart();
		Host.Run(1.5f);
		return core;
	}

	[Fact]
	public void Game_screen_starts_from_saved_state()
	{
		GameCore core = Play.Launch();
		Assert.Equal(Application.systemLanguage.ToString(), PlayerPrefs.GetString("language"));
		PlayerPrefs.SetString("language", "German");
		PlayerPrefs.SetInt("money", 42);
		PlayerPrefs.SetInt("best_score", 7);
		PlayerPrefs.SetInt("selected_item", 2);
		core = Play.Relaunch();
		Assert.Equal("German", GlobalVars.language);
		Assert.Equal((42, 7, "42"), (core.money, core.best_score, core.t_money.text));
		Assert.Equal(new[] { true, false, false, false, false },
			new[] { core.pnl_start, core.pnl_running, core.pnl_gameover, core.pnl_shop, core.pnl_getnewcar }.Select(p => p.activeSelf));
		core.GoShop();
		Assert.Equal(4, core.shop_content.GetComponentsInChildren<ShopItemButton>().Length);
		Assert.Equal(1, PlayerPrefs.GetInt("item1"));
		// selected_item 2 shows models[1] and shop_images[1], so item numbers start at 1 while
		// these arrays start at 0.
		Assert.Equal(new[] { false, true, false, false }, core.player.GetComponent<PlayerController>().models.Select(m => m.activeSelf));
		Assert.Same(core.shop_images[1], Play.Find<Image>("img_active_car").sprite);
		Assert.True(core.btn_video.activeSelf);
	}

	[Fact]
	public void Play_places_a_waiting_car_and_tap_starts_the_car()
	{
		GameCore core = Play.Launch();
		core.GameReady();
		Host.Frame();
		Assert.True(core.pnl_running.activeSelf && !core.pnl_start.activeSelf);
		FollowerController waiting = Play.Waiting;
		Assert.Single(Object.FindObjectsOfType<FollowerController>());
		// The waiting car stands at an Asphalt tile's position moved by (-1, 0, 1), within 1e-3
		// units.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Asphalt"), t => (t.transform.position + new Vector3(-1f, 0f, 1f) - waiting.transform.position).magnitude < 1e-3f);
		Assert.True(Play.Find<AudioSource>("snd_music_main").isPlaying);
		Vector3 before = core.player.transform.position;
		Host.Run(0.5f);
		// Before GameStart the car holds still through half a second of frames.
		Assert.Equal(before, core.player.transform.position);
		core.GameStart();
		Host.Run(1f);
		Assert.False(core.pnl_how_to_play.activeSelf);
		// One second after GameStart, the car is expected to be 3 units further along world
		// forward.
		Is.Near(before + Vector3.forward * 3f, core.player.transform.position);
	}

	[Fact]
	public void Steering_turns_the_car_and_its_poses_are_recorded()
	{
		GameCore core = Running();
		PlayerController car = core.player.GetComponent<PlayerController>();
		// The later numbers rest on last_fps being near 50; 100 s then gives about 5000 records,
		// one lap of follow_data.
		Assert.InRange(car.last_fps, 49, 51);
		car.TurnLeft(true);
		Host.Run(0.5f);
		float left = car.transform.rotation.eulerAngles.y;
		// Half a second of left turn gives a yaw of 300 to 305 degrees, which is 55 to 60 degrees
		// to the left, because eulerAngles reports 0..360.
		Assert.InRange(left, 300f, 305f);
		car.TurnRight(true);
		Host.Run(0.5f);
		// Adding 180 moves the wrap point away from zero. A yaw of 359.5 gives 539.5 % 360 =
		// 179.5, and 0.5 gives 180.5, so any heading within 1 degree of straight ahead passes.
		Assert.InRange((car.transform.rotation.eulerAngles.y + 180f) % 360f, 179f, 181f);
		int index = car.index;
		Host.Run(100f);
		// About 5000 records in 100 s bring index round to where it was, give or take one.
		Assert.InRange(car.index, index - 1, index + 1);
		Assert.Equal(5000, car.follow_data.Length);
		// (index + 4999) % 5000 is the entry before index, wrapping 0 to 4999. A gap of 0.05 to
		// 0.07 fits 3 units a second over about 50 records a second, which is 0.06 each.
		Assert.InRange((car.transform.position - car.follow_data[(car.index + 4999) % 5000].pos).magnitude, 0.05f, 0.07f);
	}

	[Fact]
	public void Touched_cars_join_the_chain_and_replay_the_players_path()
	{
		GameCore core = Running();
		PlayerController car = core.player.GetComponent<PlayerController>();
		FollowerController first = Play.Waiting;
		Assert.Equal(2, first.GetComponentsInChildren<Transform>().Length);
		Play.Touch(first);
		FollowerController second = Play.Waiting;
		Play.Touch(second);
		Assert.Equal((1, 2, 2, "2"), (first.pos_in_queue, second.pos_in_queue, core.score, core.t_score.text));
		Assert.True(Play.Waiting && Play.Find<AudioSource>("snd_point").isPlaying);
		Host.Run(1f);
		// With last_fps 50, the second car lags 50 / 2 * 2 = 50 records, which is half a second of
		// path per place in the queue.
		Assert.Equal(car.last_fps / 2 * 2, second.my_offset);
		Assert.Equal(car.follow_data[second.my_index].pos, second.transform.position);
		// The first car lags last_fps / 2 records; adding 5000 keeps the index positive before the
		// modulo.
		Assert.Equal(car.follow_data[(car.index - car.last_fps / 2 + 5000) % 5000].pos, first.transform.position);
		Play.Touch(first);
		// Touching a car already in the chain stops the player's car.
		Assert.True(car.stopped);
	}

	[Fact]
	public void Coins_lie_by_the_road_and_pay_one_each()
	{
		GameCore core = Play.Launch();
		while (Object.FindObjectsOfType<Money>().Length < 5)
			core.SpawnMoney();
		Vector3[] spots = GameObject.FindGameObjectsWithTag("Asphalt").Select(t => t.transform.position + new Vector3(-1f, 0f, 1f)).ToArray();
		Assert.All(Object.FindObjectsOfType<Money>(), m => Assert.Contains(spots, s => (s - m.transform.position).magnitude < 1e-3f));
		Money coin = Object.FindObjectOfType<Money>();
		// A trigger from the FallingSensor's collider must not pay; only the player's touch does.
		coin.SendMessage("OnTriggerEnter", Object.FindObjectOfType<FallingSensor>().GetComponent<Collider>());
		Assert.Equal(0, core.money);
		Play.Touch(coin);
		Host.Frame();
		Assert.False(coin);
		// One coin takes money to 1 and leaves 99 on t_money_to_go.
		Assert.Equal((1, "1", "99"), (core.money, core.t_money.text, core.t_money_to_go.text));
		Assert.True(Play.Find<AudioSource>("snd_coin").isPlaying);
	}

	[Fact]
	public void Scissors_come_past_the_threshold_and_cut_the_chain()
	{
		GameCore core = Running();
		// Zero probability keeps scissors away while five cars are added, and 1 makes the next
		// spawn certain.
		core.scissors_probability = 0f;
		for (int i = 0; i < 5; i++)
			Play.Touch(Play.Waiting);
		core.scissors_probability = 1f;
		core.SpawnScissors();
		core.SpawnScissors();
		// Two spawns still leave only one pair of scissors on the field.
		Scissors scissors = Assert.Single(Object.FindObjectsOfType<Scissors>());
		Play.Touch(scissors);
		Host.Frame();
		Assert.False(scissors);
		Assert.Equal(3, core.snake_length);
		// The cut leaves 3 of the 5 cars following, in queue places 1 to 3.
		Assert.Equal(new[] { 1, 2, 3 }, Object.FindObjectsOfType<FollowerController>().Where(f => f.follow).Select(f => f.pos_in_queue).OrderBy(p => p));
		Assert.True(Play.Find<AudioSource>("snd_cut").isPlaying);
		core.SpawnScissors();
		// With 3 cars in the chain nothing spawns; after a fourth joins, a pair does.
		Assert.Empty(Object.FindObjectsOfType<Scissors>());
		Play.Touch(Play.Waiting);
		core.SpawnScissors();
		Assert.Single(Object.FindObjectsOfType<Scissors>());
	}

	[Fact]
	public void First_crash_ends_the_round_and_saves_it()
	{
		GameCore core = Running();
		// The best score is set to 1 so that the round's score of 2 beats it.
		PlayerPrefs.SetInt("best_score", 1);
		Play.Touch(Play.Waiting);
		Play.Touch(Play.Waiting);
		core.AddMoney(5);
		GameObject passenger = GameObject.Find("passenger");
		core.GameOver();
		Assert.Null(passenger.transform.parent);
		Rigidbody body = passenger.GetComponent<Rigidbody>();
		// The crash frees the passenger from the car and throws it upward with a physics velocity
		// of 5.
		Assert.True(!body.isKinematic && passenger.GetComponent<BoxCollider>().enabled && body.velocity.y == 5f);
		AudioSource fail = Play.Find<AudioSource>("snd_fail");
		fail.Stop();
		core.GameOver();
		// A second GameOver in the same round does not play the fail sound again.
		Assert.False(fail.isPlaying);
		Host.Run(1.5f);
		// At 1.5 s the music is near half volume and the game-over panel is still hidden; by 3.1 s
		// the panel is shown and the music has stopped.
		Assert.InRange(Play.Find<AudioSource>("snd_music_main").volume, 0.48f, 0.52f);
		Assert.False(core.pnl_gameover.activeSelf);
		Host.Run(1.6f);
		Assert.True(core.pnl_gameover.activeSelf && !core.pnl_running.activeSelf);
		Assert.False(GameObject.Find("snd_music_main").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(("2", "2"), (core.t_final_score.text, core.t_best_score.text));
		Assert.Equal((2, 5), (PlayerPrefs.GetInt("best_score"), PlayerPrefs.GetInt("money")));
		Assert.True(core.GetComponent<FreeGiftManager>().btn_show_free_gift.activeSelf);
		// The round's score reaches the Play Games leaderboard.
		Assert.Equal(2, PlayGamesPlatform.Instance.scores[GPGSids.leaderboard_high_score]);
	}

	[Fact]
	public void Restart_and_escape_follow_the_screen_shown()
	{
		GameCore core = Play.Launch();
		Host.Press(KeyCode.Escape);
		Host.Frame();
		// Escape on the start screen asks to exit, while during play it pauses and sets the time
		// scale to 0.
		Assert.True(core.pnl_exit.activeSelf);
		core.GameReady();
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(core.pnl_pause.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		core.AddMoney(3);
		core.SaveMoney();
		// Going back to the main screen restores time and reloads the scene a frame later, as the
		// new GameCore.instance shows, with the saved money of 3 kept.
		core.GameBackToMain();
		Assert.Equal(1f, Time.timeScale);
		Host.Frame();
		Assert.NotSame(core, GameCore.instance);
		core = GameCore.instance;
		Assert.Equal(3, core.money);
		core.pnl_gameover.SetActive(true);
		Host.Press(KeyCode.Escape);
		// From the game-over screen, Escape restarts after a short delay; 0.05 s of frames is
		// enough for a new instance in the game scene.
		Host.Run(0.05f);
		Assert.NotSame(core, GameCore.instance);
		Assert.Equal("game", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Pause_stops_time_and_resume_runs_it()
	{
		GameCore core = Running();
		core.GamePause();
		Vector3 at = core.player.transform.position;
		Host.Run(0.5f);
		Assert.True(core.pnl_pause.activeSelf);
		// While paused the car stays put; after resuming it moves again.
		Assert.Equal(at, core.player.transform.position);
		core.GameResume();
		Host.Run(0.5f);
		Assert.NotEqual(at, core.player.transform.position);
	}

	[Fact]
	public void Exit_popup_then_exit_quits()
	{
		GameCore core = Play.Launch();
		core.GameExitPopUp();
		Assert.True(core.pnl_exit.activeSelf);
		core.GameExit();
		Assert.True(Host.quit);
		// Exiting also destroys the last ad banner.
		Assert.True(GoogleMobileAds.Api.BannerView.last.destroyed);
	}
}
