/*
 * Holds the list of locked shop entries; it is created in Awake, before the Start methods of
 * ShopItemButton objects in the loaded scene add to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour
{

    public List<GameObject> locked_items;

    void Awake ()
	{
        locked_items = new List<GameObject>();
    }

    // Update is called once per frame
    void Update ()
    {
	}

    public void ChooseItem()
    {
        
    }
}
