/*
 * Covers the car shop: which cars show as owned or locked, selection, buying with coins, the
 * 100-coin draw and in-app purchases. Results are read back from PlayerPrefs, the shop buttons and
 * the player's models. Item maps a 1-based car number to its button, so car 3 is shop_buttons[2];
 * shop_images and models use the same offset.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static ShopItemButton Item(GameCore core, int id) => core.shop_buttons[id - 1].GetComponent<ShopItemButton>();

	[Fact]
	public void Shop_lists_owned_and_locked_cars_and_selection_reaches_the_player()
	{
		// Only car 3 is saved as owned. Car 1 counts as owned without a key, since locked_items
		// lists only cars 2 and 4.
		GameCore core = Play.Launch(("item3", 1));
		core.GoShop();
		Host.Frame();
		ShopItemButton owned = Item(core, 3);
		Assert.False(owned.button || owned.iap_button);
		Assert.True(owned.GetComponent<Button>().enabled);
		Assert.True(Item(core, 2).button && !Item(core, 2).GetComponent<Button>().enabled);
		Assert.Equal(new[] { "2", "4" }, core.GetComponent<ShopManager>().locked_items.Select(i => i.GetComponent<ShopItemButton>().item_save_name));
		owned.SelectButton();
		Assert.Equal(3, PlayerPrefs.GetInt("selected_item"));
		Assert.Same(core.shop_images[2], Play.Find<Image>("img_chosen").sprite);
		core.CloseShop();
		Assert.False(core.pnl_shop.activeSelf);
		// Closing the shop leaves only model index 2, car 3, active on the player.
		Assert.Equal(new[] { false, false, true, false }, core.player.GetComponent<PlayerController>().models.Select(m => m.activeSelf));
	}

	[Fact]
	public void Coins_buy_a_car_only_when_enough()
	{
		GameCore core = Play.Launch(("money", 60));
		core.GoShop();
		Host.Frame();
		// With 60 coins, car 2 costs 50. Money and the pref drop to 10, the car becomes owned and
		// selected, and the unlock-a-character achievement fires.
		Item(core, 2).UnlockButton();
		Host.Frame();
		Assert.Equal((10, 10, 1, 2), (core.money, PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("item2"), PlayerPrefs.GetInt("selected_item")));
		Assert.False(Item(core, 2).button);
		Assert.Contains(GPGSids.achievement_unlock_a_character, PlayGamesPlatform.Instance.unlocked);
		Assert.Same(core.shop_images[1], Play.Find<Image>("img_active_car").sprite);
		// With 10 coins, car 3 is refused. No pref is written, money and the selection stay as
		// they were, and its unlock button remains.
		Item(core, 3).UnlockButton();
		Assert.Equal((10, false, 2), (core.money, PlayerPrefs.HasKey("item3"), PlayerPrefs.GetInt("selected_item")));
		Assert.True(Item(core, 3).button);
	}

	[Fact]
	public void Draw_needs_100_coins_and_a_locked_car_and_wins_one()
	{
		GameCore core = Play.Launch();
		core.money = 73;
		// Below 100 coins, the shortfall panel shows 100 minus 73, that is 27, in place of the
		// draw button.
		core.ResolveGetNewCar();
		Assert.Equal("27", core.t_money_to_go.text);
		Assert.True(core.pnl_to_go.activeSelf && !core.btn_get_new_car.activeSelf);
		core.money = 100;
		core.ResolveGetNewCar();
		Assert.True(core.btn_get_new_car.activeSelf && !core.pnl_to_go.activeSelf);
		core.OpenNewCarPanel();
		Host.Frame();
		core.DrawACar();
		Assert.Equal((0, 0), (core.money, PlayerPrefs.GetInt("money")));
		// The play button stays hidden 1.5 seconds into the draw and appears by 2.1 seconds. The
		// won car, numbered 2 to 4, is saved as owned, selected and shown in place of the question
		// mark.
		Host.Run(1.5f);
		Assert.False(core.btn_play_new_car.activeSelf);
		Host.Run(0.6f);
		Assert.True(core.btn_play_new_car.activeSelf);
		int won = PlayerPrefs.GetInt("selected_item");
		Assert.InRange(won, 2, 4);
		Assert.Equal(1, PlayerPrefs.GetInt("item" + won));
		Assert.Same(core.shop_images[won - 1], core.img_question_mark.sprite);

		// With every car owned, 100 coins still leave the draw button hidden.
		core = Play.Launch(("item2", 1), ("item3", 1), ("item4", 1));
		core.money = 100;
		core.ResolveGetNewCar();
		Assert.False(core.btn_get_new_car.activeSelf);
	}
	[Fact]
	public void Purchase_owns_and_selects_the_pressed_car_and_counts_each_car_once()
	{
		GameCore core = Play.Launch(("money", 150));
		core.GoShop();
		Host.Frame();
		Item(core, 3).BuyIAP();
		core.RepopulateShop();
		Host.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("selected_item"));
		Assert.False(Item(core, 3).button);
		Item(core, 2).BuyIAP();
		core.RepopulateShop();
		Host.Frame();
		// Repopulating after purchases lists each car exactly once. Owning cars 1, 2 and 3 gives
		// unlocked_cars a value of 3.
		Assert.Equal(new[] { "1", "2", "3", "4" }, core.shop_content.GetComponentsInChildren<ShopItemButton>().Select(i => i.item_save_name).OrderBy(n => n));
		Assert.Equal(3, core.unlocked_cars);
		ShopManager shop = core.GetComponent<ShopManager>();
		Assert.Equal(new[] { "4" }, shop.locked_items.Select(i => i.GetComponent<ShopItemButton>().item_save_name));
		Item(core, 4).BuyIAP();
		core.RepopulateShop();
		core.CloseShop();
		core.GameReady();
		core.GameStart();
		Host.Run(0.5f);
		core.GameOver();
		// The game-over panel appears within 3.2 seconds of GameOver. With all four cars owned,
		// the draw button stays hidden despite 150 coins.
		Host.Run(3.2f);
		Assert.True(core.pnl_gameover.activeSelf);
		Assert.False(core.btn_get_new_car.activeSelf);
	}
}
