/*
 * Checks what Platform's messages do to the menu: a purchase credits PlayerPrefs and forwards
 * calls to the console, a rewarded video pays the ad reward and shows the ads button, and the
 * Android hide message closes only an open exit screen. Each test quits its Platform.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void PurchaseGivesItsPackAndMarksTheGameAdsFree()
    {
        Platform platform = Platform.Instance;
        BuildMenu();
        void Buy(string sku, int money, int diamonds, string forwarded)
        {
            // Clearing first limits the console check to this purchase; money and diamonds stay
            // running totals.
            console.GetStringBuilder().Clear();
            platform.gameObject.SendMessage("OnPurchaseSuccess", sku);
            Assert.Equal(money, PlayerPrefs.GetInt("Money", 0));
            Assert.Equal(diamonds, PlayerPrefs.GetInt("Diamond", 0));
            Assert.Equal(forwarded, console.ToString());
        }
        string nl = Environment.NewLine;
        Buy("coin_499", 13000, 0, "setAdsFree(True)" + nl + "flurryEvent_onCharge(1)" + nl);
        Buy("gold_999", 13000, 300, "setAdsFree(True)" + nl + "flurryEvent_onCharge(8)" + nl);
        // The sale adds coin_499's 13000 coins and gold_499's diamonds, 130 by the totals (430
        // minus 300).
        Buy("sale_499", 26000, 430, "setAdsFree(True)" + nl + "flurryEvent_onCharge(12)" + nl);
        // An unknown sku or null changes nothing and forwards nothing.
        Buy("coin_123", 26000, 430, "");
        Buy(null, 26000, 430, "");
        platform.OnApplicationQuit();
    }

    [Fact]
    public void RewardedVideoGivesCoinsAndShowsTheAdsButton()
    {
        Platform platform = Platform.Instance;
        BuildMenu();
        Assert.False(MenuUIController.instance.uplineui.adsbtn.activeSelf);
        Assert.True(Platform.ShowRewardVideoUnityAds());
        Assert.Equal(500, PlayerPrefs.GetInt("Money", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("AdTimes", 0));
        Assert.Contains("showToastShort(+500 coins)", console.ToString());
        Assert.True(MenuUIController.instance.uplineui.adsbtn.activeSelf);

        // A second menu brings a new hidden button, so the ready message has to show it.
        BuildMenu();
        platform.gameObject.SendMessage("UnityAdsReadyBack");
        Assert.True(MenuUIController.instance.uplineui.adsbtn.activeSelf);
        platform.OnApplicationQuit();
    }

    [Fact]
    public void HideFullScreenSmallClosesOnlyTheExitScreen()
    {
        Platform platform = Platform.Instance;
        BuildMenu();
        ExitUI exitui = MenuUIController.instance.exitui;
        exitui.closepos = new Vector3(0, -800, 0);
        platform.gameObject.SendMessage("HideFullScreenSmallFromAndroid");
        // curstate is still its default, so the screen stays at the origin.
        Assert.Equal(new Vector3(), exitui.transform.localPosition);
        MenuBackController.instance.curstate = MenuUIState.exitui;
        platform.gameObject.SendMessage("HideFullScreenSmallFromAndroid");
        Assert.Equal(exitui.closepos, exitui.transform.localPosition);
        platform.OnApplicationQuit();
    }
}
