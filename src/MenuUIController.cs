/*
 * Holds the menu's screens, creating ChargeUI and ExitUI on its own object and UplineUI on a new
 * one, and pays the ad reward through an already awakened MenuPlayerprefs.
 */
using UnityEngine;

public class MenuUIController : MonoBehaviour
{
    public static MenuUIController instance;
    public ChargeUI chargeui;
    public ExitUI exitui;
    public UplineUI uplineui;
    public int adreward = 500;

    void Awake()
    {
        instance = this;
        //no scene holds the screens here, so the menu makes them
        chargeui = gameObject.AddComponent<ChargeUI>();
        exitui = gameObject.AddComponent<ExitUI>();
        uplineui = new GameObject("uplineui").AddComponent<UplineUI>();
    }

    public void enable_adreward()
    {
        MenuPlayerprefs.instance.AddMoney(adreward, true);
    }
}
