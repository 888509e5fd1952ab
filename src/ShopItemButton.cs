/*
 * Represents one shop entry whose ownership is stored in PlayerPrefs under "item" followed by
 * item_save_name. At start, an owned entry loses its buy buttons and its own Button is enabled; an
 * unowned entry registers with ShopManager as locked, unless its save name is 999. Unlocking with
 * in-game money deducts the price, saves the money and ownership, reports the first achievement
 * and selects the item. Selecting copies the item's sprite to two named images and stores
 * selected_item.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

public class ShopItemButton : MonoBehaviour
{

    public GameObject button;
    public GameObject iap_button;
    public GameObject in_game_sell_info;
    public GameObject item;
    public Text item_name;
    public string item_save_name;
    public string iap_name;
    public int item_id;
    public int price;

    public Text iap_price_text;


    void Awake ()
    {
	
	}

    // Use this for initialization
    void Start()
    {

        // The in-game price info is hidden when items are not sold for in-game money.
        if (!GameCore.instance.items_for_ingame_money)
        {
            if (in_game_sell_info != null)
                in_game_sell_info.SetActive(false);
        }

        int owned = PlayerPrefs.HasKey("item" + item_save_name) ? PlayerPrefs.GetInt("item" + item_save_name) : 0;
        if (owned == 1)
        {
            Destroy(button);
            Destroy(iap_button);

            gameObject.GetComponent<Button>().enabled = true;
        }
        else
        {
            // Entries saved as 999 are never added to locked_items.
            if (item_save_name != "999")
                FindObjectOfType<ShopManager>().locked_items.Add(this.gameObject);
        }
    }

    public void UnlockButton()
    {
        // Both conditions must hold; for example, with money at 150 and a price of 200 nothing
        // changes.
        if (GameCore.instance.items_for_ingame_money && GameCore.instance.money >= price)
        {
            // subtract money
            GameCore.instance.money -= price;
            GameCore.instance.UpdateMoney();
            PlayerPrefs.SetInt("money", GameCore.instance.money);

            // save unlock
            PlayerPrefs.SetInt("item" + item_save_name, 1);
            PlayerPrefs.Save();

            // social
            FindObjectOfType<SocialManager>().UnlockAchievement(FindObjectOfType<SocialManager>().achievements[0]);

            // remove button
            Destroy(button);
            Destroy(iap_button);
            gameObject.GetComponent<Button>().enabled = true;

            // update main image
            GameObject.Find("img_chosen").GetComponent<Image>().sprite = item.GetComponent<Image>().sprite;
            // Objects named img_chosen and img_active_car must exist in the scene.
            GameObject.Find("img_active_car").GetComponent<Image>().sprite = item.GetComponent<Image>().sprite;

            PlayerPrefs.SetInt("selected_item", item_id);
            PlayerPrefs.Save();
        }
    }

    public void SelectButton()
    {
        // update main image
        GameObject.Find("img_chosen").GetComponent<Image>().sprite = item.GetComponent<Image>().sprite;
        GameObject.Find("img_active_car").GetComponent<Image>().sprite = item.GetComponent<Image>().sprite;

        PlayerPrefs.SetInt("selected_item", item_id);
        // This also sets the ownership flag, so any selection made here marks the item as owned.
        PlayerPrefs.SetInt("item" + item_save_name, 1);
        PlayerPrefs.Save();
    }

    public void SelectButtonAfterIAP()
    {
        if (button != null)
        {
            Destroy(button);
            // Clearing the fields makes later calls skip these Destroy calls.
            button = null;
        }
        if (iap_button != null)
        {
            Destroy(iap_button);
            iap_button = null;
        }

        SelectButton();
    }

    public void BuyIAP()
    {
        // Only records this object as GameCore's pressed shop button.
        GameCore.instance.pressed_shop_button = gameObject;
    }

    public void SetIAPPriceTag()
    {
        try
        {
        }
        catch (Exception e)
        {
            Debug.Log("SetIAPPriceTag: FAIL. " + e);
        }
    }
}
