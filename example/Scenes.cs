// Builds in code the objects that the scenes "init", "game" and "language" held, with the values
// the inspector would have set. Art is blank.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Fields are assigned straight after each AddComponent. The loader runs Build from its sceneLoaded
/// event before any Awake or OnEnable, so components see these values when they wake, as they would
/// see inspector values.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// This is a shared key: Admob's video ids take this value and unit_rewards is keyed by it. The
	/// ad stub's Show therefore finds a reward of 20 for this unit, while a unit without an entry
	/// pays 0.
	/// </summary>
	public const string video_unit = "video_unit";

	/// <summary>Subscribed to SceneManager.sceneLoaded.</summary>
	public static void Build(Scene scene, LoadSceneMode mode)
	{
		// Any other scene name builds nothing. A scene loaded twice is built afresh, since the
		// loader removes the root objects that are not kept before calling here.
		if (scene.name == "init")
			BuildInit();
		else if (scene.name == "game")
			BuildGame();
		else if (scene.name == "language")
			Add<GameLanguage>(Obj("GameLanguage"));
	}

	/// <summary>
	/// A UI object gets a RectTransform in place of a plain Transform. SetParent with false keeps
	/// the new object's local pose, so a child starts at its parent's origin. With active false, as
	/// for the prefabs root, the object and everything under it stays out of the frame loop.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool ui = false, bool active = true)
	{
		var go = new GameObject(name, ui ? new[] { typeof(RectTransform) } : new Type[0]);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	static GameObject Ui(string name, GameObject parent, bool active = true) => Obj(name, parent, true, active);

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Add<Text>(Ui(name, parent));
		t.text = text;
		return t;
	}

	/// <summary>
	/// A blank Sprite is set so that code reading the sprite, as spr_question_mark does below, gets
	/// an object rather than null.
	/// </summary>
	static Image Picture(string name, GameObject parent)
	{
		Image i = Add<Image>(Ui(name, parent));
		i.sprite = new Sprite();
		return i;
	}

	/// <summary>
	/// These are the init scene's values. The same unit ids serve both platforms, and each ad kind
	/// has the game scene as its only level.
	/// </summary>
	static void BuildInit()
	{
		Add<Init>(Obj("Init")).ios_app_id = "1000000000";
		Admob admob = Add<Admob>(Obj("Admob"));
		admob.ad_banner_id = admob.ad_banner_ios_id = "banner_unit";
		admob.ad_interstitial_id = admob.ad_interstitial_ios_id = "interstitial_unit";
		admob.ad_video_id = admob.ad_video_ios_id = video_unit;
		admob.banner_levels = new[] { "game" };
		admob.interstitial_levels = new[] { "game" };
		admob.request_video_levels = new[] { "game" };
		admob.use_banners = true;
		admob.first_after = 1;
		admob.then_every = 2;
		// Without this entry a watched video would reward 0.
		RewardBasedVideoAd.unit_rewards[video_unit] = new Reward { Amount = 20 };
		Add<SocialInit>(Obj("SocialInit")).social_enabled = true;
	}

	static void BuildGame()
	{
		// This inactive root holds the templates. Its children keep activeSelf true, so a Host
		// clone of one comes out active and wakes, while the template itself never gets Start or
		// Update.
		GameObject prefabs = Obj("prefabs", active: false);

		GameObject tile = Obj("tile", prefabs);
		// The two variant children sit under tile, so cloning tile copies them, and the clone's
		// tiles array is remapped to point at those copies.
		Add<Tile>(tile).tiles = new[] { Obj("plain", tile), Obj("variant", tile) };

		GameObject follower = Obj("follower", prefabs);
		// Likewise, each clone gets its own cars list, pointing at that clone's car1 to car3.
		Add<FollowerController>(follower).cars = Enumerable.Range(1, 3).Select(i => Obj("car" + i, follower)).ToList();
		Add<BoxCollider>(follower);

		GameObject banknote = Obj("banknote", prefabs);
		Add<Money>(banknote);
		Add<BoxCollider>(banknote);
		GameObject scissors = Obj("scissors", prefabs);
		Add<Scissors>(scissors);
		Add<BoxCollider>(scissors);

		GameObject item = Ui("shop_item", prefabs);
		ShopItemButton sib = Add<ShopItemButton>(item);
		sib.button = Ui("btn_buy", item);
		sib.iap_button = Ui("btn_iap", item);
		sib.in_game_sell_info = Ui("sell_info", item);
		sib.item = Picture("item", item).gameObject;
		sib.item_name = Label("item_name", item);
		sib.iap_price_text = Label("iap_price", item, "0.99");
		sib.price = 50;
		Add<Button>(item).enabled = false;

		// Program reaches this object through core.player. It reads its PlayerController, and
		// sends its Collider as the contact in its OnTriggerEnter messages.
		GameObject player = Obj("Player");
		player.tag = "Player";
		Add<Rigidbody>(player);
		Add<BoxCollider>(player);
		PlayerController pc = Add<PlayerController>(player);
		pc.buffer_size = 5000;
		pc.forward_force = 3f;
		pc.up_force = 4f;
		pc.turn_speed = 2f;
		// There are four models; only the first carries TypicalCar and a passenger.
		pc.models = Enumerable.Range(1, 4).Select(i => Obj("model" + i, player)).ToArray();
		Add<TypicalCar>(pc.models[0]);
		GameObject passenger = Obj("passenger", pc.models[0]);
		// The passenger is kinematic, so Host's motion step leaves it alone, and its collider is
		// switched off.
		Add<Rigidbody>(passenger).isKinematic = true;
		Add<BoxCollider>(passenger).enabled = false;

		CameraControl cam = Add<CameraControl>(Obj("Main Camera"));
		cam.target = player.transform;
		cam.offset_pos = new Vector3(0f, 8f, -6f);
		Add<CreateScenery>(Obj("Scenery")).tile = tile;
		GameObject sensor = Obj("FallingSensor");
		// No gravity or collision is simulated, so this sensor below the track is reached only by
		// messages sent to it.
		sensor.transform.position = new Vector3(0f, -5f, 0f);
		Add<BoxCollider>(sensor);
		Add<FallingSensor>(sensor);

		GameObject sounds = Obj("Sounds");
		Add<SoundManager>(sounds);
		// Each sound gets its own child object, named as listed, holding one AudioSource.
		foreach (string s in new[] { "snd_music_main", "snd_point", "snd_coin", "snd_fail", "snd_cut", "snd_jump" })
			Add<AudioSource>(Obj(s, sounds));

		GameObject canvas = Ui("Canvas", null);
		// All managers share one GameObject, so a SendMessage to it reaches each of them.
		GameObject core_object = Obj("GameCore");
		GameCore core = Add<GameCore>(core_object);
		FreeGiftManager gifts = Add<FreeGiftManager>(core_object);
		Add<NotificationsManager>(core_object);
		SocialManager social = Add<SocialManager>(core_object);
		social.achievements = new string[5];
		social.leaderboard = "";
		social.social_enabled = true;
		Awards awards = Add<Awards>(core_object);
		Add<ShopManager>(core_object);
		Share share = Add<Share>(core_object);
		share.subject_text = "Car chain";
		share.message_text1 = "I scored";
		share.message_text2 = "in the car chain game!";
		share.gameurl = "https://play.example.com/carchain";
		share.gameurl_ios = "https://apps.example.com/carchain";
		Rating rating = Add<Rating>(core_object);

		core.player = player;
		core.follower = follower;
		core.banknote = banknote;
		core.scissors = scissors;
		core.scissors_if_longer_than = 3;
		core.scissors_probability = 0.3f;
		core.scissors_cut_amount = 2;
		core.items_for_ingame_money = true;
		core.shop_item_prefab = item;
		// These are four blank images, one for each of the four shop names.
		core.shop_images = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
		core.shop_names = new[] { "Red Car", "Bus", "Fire Truck", "Tractor" };

		GameObject start = core.pnl_start = Ui("pnl_start", canvas);
		Picture("img_active_car", start);
		core.btn_restore = Ui("btn_restore", start);
		Add<MyLocale>(Label("lbl_play", start, "play").gameObject).text_id = "play";
		Add<MyLocale>(Label("lbl_best", start, "best score").gameObject).text_id = "best score";

		GameObject running = core.pnl_running = Ui("pnl_running", canvas);
		core.t_score = Label("t_score", running, "0");
		core.pnl_how_to_play = Ui("pnl_how_to_play", running);
		Text hint = Label("hint", running, "tap to start");
		Add<FadeTextAlpha>(hint.gameObject).fade_time = 2f;
		Add<HideObject>(hint.gameObject);
		Add<FadeColorAlpha>(Picture("hint_arrow", running).gameObject).fade_time = 2f;

		GameObject over = core.pnl_gameover = Ui("pnl_gameover", canvas);
		core.t_final_score = Label("t_final_score", over);
		core.t_best_score = Label("t_best_score", over);
		core.btn_video = Ui("btn_video", over);
		core.btn_get_new_car = Ui("btn_get_new_car", over);
		core.pnl_to_go = Ui("pnl_to_go", over);
		core.t_money_to_go = Label("t_money_to_go", core.pnl_to_go);
		gifts.btn_show_free_gift = Ui("btn_show_free_gift", over);
		gifts.t_next_free_gift_in = Label("t_next_free_gift_in", over).gameObject;

		GameObject shop = core.pnl_shop = Ui("pnl_shop", canvas);
		Picture("img_chosen", shop);
		core.shop_content = Ui("content", shop).transform;

		GameObject newcar = core.pnl_getnewcar = Ui("pnl_getnewcar", canvas);
		core.img_question_mark = Picture("img_question_mark", newcar);
		Add<Animator>(core.img_question_mark.gameObject);
		core.spr_question_mark = core.img_question_mark.sprite;
		core.btn_win_new_car = Ui("btn_win_new_car", newcar);
		core.btn_back_new_car = Ui("btn_back_new_car", newcar);
		core.btn_play_new_car = Ui("btn_play_new_car", newcar);
		core.btn_send_new_car = Ui("btn_send_new_car", newcar);

		// These three panels start hidden.
		core.pnl_loading_video_ad = Ui("pnl_loading_video_ad", canvas, false);
		core.pnl_exit = Ui("pnl_exit", canvas, false);
		core.pnl_pause = Ui("pnl_pause", canvas, false);

		GameObject gift = gifts.pnl_free_gift = Ui("pnl_free_gift", canvas, false);
		gifts.img_free_gift = Picture("img_free_gift", gift).gameObject;
		Add<Animator>(gifts.img_free_gift);
		AnimEvent anim_end = Add<AnimEvent>(gifts.img_free_gift);
		// Nothing else fills AnimEndCallback, so it is created here before FreeGiftAnimEnd is
		// added as its listener.
		anim_end.AnimEndCallback = new UnityEngine.Events.UnityEvent();
		anim_end.AnimEndCallback.AddListener(gifts.FreeGiftAnimEnd);
		gifts.img_free_gift_money = Picture("img_free_gift_money", gift).gameObject;
		gifts.t_free_gift_money = Label("t_free_gift_money", gift);
		gifts.btn_free_gift_get = Ui("btn_free_gift_get", gift);
		gifts.btn_free_gift_continue = Ui("btn_free_gift_continue", gift);
		gifts.free_gift_time_seq = new[] { 5, 30, 120 };

		// This makes three awards on the start panel, each with its name and money (award_rate is
		// worth 20, for example) and a t_text label as its child.
		foreach (var (award_name, money) in new[] { ("award_rate", 20), ("award_share", 15), ("award_link", 10) })
		{
			Award award = Add<Award>(Ui(award_name, start));
			award.award_name = award_name;
			award.money = money;
			award.t_text = Label("t_text", award.gameObject);
		}
		// This shares the name award_rate with the award above, but it is a separate, hidden
		// object on the canvas.
		GameObject confirm = Ui("award_rate", canvas, false);
		Add<AwardConfirm>(confirm).t_award = Label("t_award", confirm);
		awards.pnl_confirm = Ui("pnl_confirm", canvas, false);
		awards.t_award = Label("t_award", awards.pnl_confirm);

		core.t_money = Label("t_money", canvas, "0");
		Add<Animator>(Ui("img_money", canvas));
		rating.grp_rate = Ui("grp_rate", canvas, false);

		GameObject options = Ui("sound_options", canvas);
		Add<Animator>(options);
		SoundOptions so = Add<SoundOptions>(options);
		// This makes three toggles, for off, sfx_only and music. Each is labelled with its option
		// and is coloured yellow when pressed and white when released.
		SteeringButtonToggle[] toggles = new[] { "off", "sfx_only", "music" }.Select(s =>
		{
			SteeringButtonToggle t = Add<SteeringButtonToggle>(Ui("opt_" + s, options));
			Label("label", t.gameObject, s);
			t.color_pressed = new Color(1f, 0.8f, 0f, 1f);
			t.color_released = Color.white;
			return t;
		}).ToArray();
		// Each toggle lists the other two to untoggle; for example, opt_off gets sfx_only and
		// music. option1 to option3 then follow that order.
		foreach (SteeringButtonToggle t in toggles)
			t.untoggle = toggles.Where(o => o != t).ToArray();
		so.option1 = toggles[0];
		so.option2 = toggles[1];
		so.option3 = toggles[2];
	}
}
