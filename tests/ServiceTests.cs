/*
 * Drives the video ads, banner and interstitial, free gift, notifications, Play Games, rating and
 * share flows through a launched game. Each test checks money, saved prefs, panels and the calls
 * recorded on the ad, notification, Play Games and Android objects. Every test starts with
 * Play.Launch, which wipes PlayerPrefs, saves only the given keys and loads the init scene, so no
 * saved state carries over between tests. Tests share the static GameCore.instance and
 * PlayerPrefs, so they depend on the assembly-wide setting that runs them one at a time.
 * Host.Frame is called wherever a result appears only after the next frame's updates.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void Rewarded_video_pays_its_floored_reward()
	{
		GameCore core = Play.Launch();
		// Asking for a video hides the loading panel and the video button at once. The 20-coin
		// reward reaches memory and the money pref only after the next frame.
		core.ShowVideoAd();
		Assert.False(core.pnl_loading_video_ad.activeSelf || core.btn_video.activeSelf);
		Host.Frame();
		Assert.Equal((20, 20), (core.money, PlayerPrefs.GetInt("money")));
		Awards awards = core.GetComponent<Awards>();
		Assert.True(awards.pnl_confirm.activeSelf);
		Assert.Equal("+ 20", awards.t_award.text);
		// A reward amount of 2.9 adds 2, not 3, taking money from 20 to 22, so the amount is
		// floored.
		Admob.instance.HandleRewardBasedVideoRewarded(null, new Reward { Amount = 2.9 });
		Host.Frame();
		Assert.Equal(22, core.money);
		// TestEarn adds another 20 and saves it, so the pref reads 42.
		core.TestEarn();
		Host.Frame();
		Assert.Equal(42, PlayerPrefs.GetInt("money"));
		// The panel is switched on first so that the failed-load handler has something to hide.
		core.pnl_loading_video_ad.SetActive(true);
		Admob.instance.HandleRewardBasedVideoFailedToLoad(null, EventArgs.Empty);
		Assert.False(core.pnl_loading_video_ad.activeSelf);
	}

	[Fact]
	public void Ads_follow_the_scene_lists_and_the_interstitial_pacing()
	{
		Play.Launch();
		Assert.True(BannerView.last.showing);
		InterstitialAd interstitial = InterstitialAd.last;
		// Records the interstitial show count after each of seven restarts. The sequence
		// 1,1,1,2,2,2,3 means a show on the first restart and then on every third one.
		int[] shown = Enumerable.Range(0, 7).Select(i =>
		{
			GameCore.instance.RestartGame();
			Host.Frame();
			return interstitial.shows;
		}).ToArray();
		Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 3 }, shown);
		Assert.True(interstitial.IsLoaded());
		// Once shown, the video stays unloaded through the language scene. That scene also hides
		// the banner and triggers no interstitial. Returning to the game scene shows the banner
		// and loads a video again.
		Admob.instance.ShowVideo();
		Assert.False(RewardBasedVideoAd.Instance.IsLoaded());
		SceneManager.LoadScene("language");
		Host.Frame();
		Assert.False(BannerView.last.showing);
		Assert.False(RewardBasedVideoAd.Instance.IsLoaded());
		Assert.Equal(3, interstitial.shows);
		SceneManager.LoadScene("game");
		Host.Frame();
		Assert.True(BannerView.last.showing && RewardBasedVideoAd.Instance.IsLoaded());
	}

	[Fact]
	public void Free_gift_pays_and_waits_5_30_then_120_minutes()
	{
		GameCore core = Play.Launch();
		FreeGiftManager gifts = core.GetComponent<FreeGiftManager>();
		// The gift button appears only when the game-over panel is active and a frame has run.
		core.pnl_gameover.SetActive(true);
		Host.Frame();
		Assert.True(gifts.btn_show_free_gift.activeSelf);
		gifts.OpenFreeGiftPanel();
		gifts.FreeGiftButton();
		Assert.Contains("go", gifts.img_free_gift.GetComponent<Animator>().triggers);
		// Ending the box animation pays 50 to 89 coins, saves them and shows them as "+amount".
		gifts.img_free_gift.GetComponent<AnimEvent>().AnimEnd();
		Assert.InRange(core.money, 50, 89);
		Assert.Equal(core.money, PlayerPrefs.GetInt("money"));
		Assert.Equal("+" + core.money, gifts.t_free_gift_money.text);
		Assert.True(gifts.btn_free_gift_continue.activeSelf && !gifts.img_free_gift.activeSelf);
		Host.Frame();
		Assert.False(gifts.btn_show_free_gift.activeSelf);
		// After the first gift, the countdown reads four to five minutes and notification 1 is
		// scheduled 300 seconds ahead.
		Assert.Matches("^00:0[45]:[0-5][0-9]$", gifts.t_next_free_gift_in.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal((300L, Application.productName, "Your free gift is ready!"), MyLocalNotification.scheduled[1]);
		// Three more gift endings schedule 1800, 7200 and 7200 seconds. The wait therefore grows
		// from 5 to 30 minutes and then stays at 120, and the gift counter reads 4 after four
		// gifts.
		long[] delays = Enumerable.Range(0, 3).Select(i =>
		{
			gifts.FreeGiftAnimEnd();
			return MyLocalNotification.scheduled[1].delay;
		}).ToArray();
		Assert.Equal(new[] { 1800L, 7200L, 7200L }, delays);
		Assert.Equal(4, PlayerPrefs.GetInt("free_gift_no"));
	}

	[Fact]
	public void Notification_is_scheduled_under_id_1_with_the_set_text()
	{
		Play.Launch();
		NotificationsManager notes = UnityEngine.Object.FindObjectOfType<NotificationsManager>();
		notes.SetNotificationText("Title", "Text");
		notes.SendNotification(90);
		Assert.Equal((90L, "Title", "Text"), MyLocalNotification.scheduled[1]);
	}

	[Fact]
	public void Play_games_gets_scores_tiers_and_screens_when_signed_in()
	{
		Play.Launch();
		SocialManager social = SocialManager.instance;
		PlayGamesPlatform games = PlayGamesPlatform.Instance;
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(new[] { GPGSids.achievement_unlock_a_character, GPGSids.achievement_beginner, GPGSids.achievement_veteran,
			GPGSids.achievement_champion, GPGSids.achievement_unbelievable }, social.achievements);
		// Scores 9, 10, 20, 50, 99 and 100 unlock, in turn: nothing, beginner, veteran, champion,
		// champion and unbelievable. Each score unlocks at most one tier, the highest it reaches,
		// and the leaderboard ends up holding 100.
		int[] tiers = { 9, 10, 20, 50, 99, 100 };
		string[] unlocked = tiers.Select(score =>
		{
			games.unlocked.Clear();
			GameCore.instance.score = score;
			social.ManageGameOver();
			return games.unlocked.SingleOrDefault();
		}).ToArray();
		Assert.Equal(new[] { null, social.achievements[1], social.achievements[2], social.achievements[3], social.achievements[3], social.achievements[4] }, unlocked);
		Assert.Equal(100, games.scores[social.leaderboard]);
		social.IncrementAchievement(social.achievements[2]);
		Assert.Equal(1, games.steps[social.achievements[2]]);
		// The leaderboard and achievement screens report to the console. Output is therefore
		// captured in a StringWriter, and standard output is restored before the asserts.
		var log = new StringWriter();
		Console.SetOut(log);
		GameCore.instance.ShowLeaderboard();
		GameCore.instance.ShowAchievements();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("leaderboard " + social.leaderboard, log.ToString());
		Assert.Contains("achievements shown", log.ToString());
		// With the social platform switched away from Play Games, posting 500 leaves the recorded
		// leaderboard score at 100.
		Social.Active = new UnityEngine.SocialPlatforms.Impl.Local();
		social.PostScore(500);
		Assert.Equal(100, games.scores[social.leaderboard]);
	}

	[Fact]
	public void Rate_prompt_shows_at_launch_3_and_5_until_rated()
	{
		Play.Launch();
		// The first Launch counts as launch 1, so the five relaunches are launches 2 to 6. The
		// prompt shows at launches 3 and 5.
		bool[] shown = Enumerable.Range(0, 5).Select(i =>
		{
			Play.Relaunch();
			return GameObject.Find("grp_rate") != null;
		}).ToArray();
		Assert.Equal(new[] { false, true, false, true, false }, shown);
		Rating rating = UnityEngine.Object.FindObjectOfType<Rating>();
		rating.GoURL("https://example.com/more");
		Assert.Equal("https://example.com/more", Application.last_url);
		rating.Rate();
		Assert.Equal("market://details?id=" + Application.bundleIdentifier, Application.last_url);
		// With a saved rating, the prompt stays hidden at launch 5. Closing the dialog at launch 3
		// saves the rating.
		Play.Launch(("launches", 4), ("rated", 1));
		Assert.Null(GameObject.Find("grp_rate"));
		Play.Launch(("launches", 2));
		UnityEngine.Object.FindObjectOfType<Rating>().CloseDialog();
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
	}

	[Fact]
	public void Share_sends_the_screenshot_with_score_and_link()
	{
		GameCore core = Play.Launch();
		core.score = 7;
		core.GetComponent<Awards>().ShareForMoney();
		AndroidJavaObject intent = AndroidJavaObject.started;
		Assert.Contains(intent.calls, c => c[0].Equals("setAction") && c[1].Equals("android.content.Intent.ACTION_SEND"));
		Assert.Contains(intent.calls, c => c[0].Equals("putExtra") && c[1].Equals("android.content.Intent.EXTRA_TEXT")
			&& c[2].Equals("I scored 7 in the car chain game! Get it from: https://play.example.com/carchain"));
		// The stream extra holds a URI object whose first argument is the file URI of the
		// screenshot in persistent data.
		object[] stream = intent.calls.Single(c => c.Length > 1 && c[1].Equals("android.content.Intent.EXTRA_STREAM"));
		Assert.Equal("file://" + Path.Combine(Application.persistentDataPath, "carsnakescreenshot.png"), ((AndroidJavaObject)stream[2]).args[0]);
	}
}
