/*
 * Adds coins, diamonds and ad views to running PlayerPrefs totals, toasting coin and diamond gains
 * when asked; the last awakened object is reachable through instance.
 */
using UnityEngine;
using System;

public class MenuPlayerprefs : MonoBehaviour
{
    public static MenuPlayerprefs instance;

    void Awake()
    {
        instance = this;
    }

    public void AddMoney(int count, bool show)
    {
        Save("Money", count);
        if (show)
        {
            Platform.ToastShort("+" + count + " coins");
        }
    }

    public void AddDiamod(int count, bool show)
    {
        Save("Diamond", count);
        if (show)
        {
            Platform.ToastShort("+" + count + " diamonds");
        }
    }

    //a special offer gives the coins and the diamonds sold alone at its price
    public void ForSaleGive(int id)
    {
        // Strips "sale_", so "sale_499" gives "499", and the next two lines credit the packs
        // listed as "coin_499" and "gold_499"; an id shorter than "sale_" throws here.
        string price = Platform.coinSkus[id].Substring("sale_".Length);
        AddMoney(Platform.coinCount[Array.IndexOf(Platform.coinSkus, "coin_" + price)], false);
        AddDiamod(Platform.coinCount[Array.IndexOf(Platform.coinSkus, "gold_" + price)], false);
    }

    public static void SaveAdTimes()
    {
        Save("AdTimes", 1);
    }

    private static void Save(string key, int count)
    {
        // A missing key counts as 0, so Save adds to the total rather than replacing it.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + count);
    }
}
