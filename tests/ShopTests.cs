using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void Purchase_owns_and_selects_the_pressed_car_and_counts_each_car_once()
	{
		GameCore core = Play.Launch();
		core.GoShop();
		Host.Frame();
		core.shop_buttons[1].GetComponent<ShopItemButton>().BuyIAP();
		core.RepopulateShop();
		Host.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("selected_item"));
		Assert.False(core.shop_buttons[1].GetComponent<ShopItemButton>().button);
		Assert.Equal(1, core.unlocked_cars);
		ShopManager shop = core.GetComponent<ShopManager>();
		Assert.Equal(new[] { "2", "4" }, shop.locked_items.Where(i => i).Select(i => i.GetComponent<ShopItemButton>().item_save_name));
		Assert.Equal(2, shop.locked_items.Count);
	}
}
