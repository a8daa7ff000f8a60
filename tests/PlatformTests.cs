/*
 * Tests Platform as one engine object through its lifetime, the loading screen, notifications,
 * screenshots and quitting, judged by what reaches the console or PlayerPrefs. Each test quits its
 * Platform, so the next Platform.Instance is new.
 */
using System;
using System.Buffers.Binary;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class PlatformTests : EngineTest
{
    [Fact]
    public void InstanceIsOneObjectThatCreatesBillingAndASecondPlatformDestroysItself()
    {
        Platform platform = Platform.Instance;
        Assert.Same(platform, Platform.Instance);
        Assert.Contains("internalCreateBilling()", console.ToString());
        console.GetStringBuilder().Clear();
        // A second Platform writes nothing, so billing is not created again.
        new GameObject("Platform").AddComponent<Platform>();
        Assert.Equal("", console.ToString());
        platform.OnApplicationQuit();
        Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(Platform)));
    }

    private string RunLoadingScreen()
    {
        console.GetStringBuilder().Clear();
        // Reset so each run starts with the loading screen up.
        Platform.IsHaveshowFakeLoadingover = false;
        Platform platform = Platform.Instance;
        // Thirty Updates leave it up; the 31st hides it.
        for (int frame = 0; frame < 30; frame++)
        {
            platform.gameObject.SendMessage("Update");
        }
        Assert.False(Platform.IsHaveshowFakeLoadingover);
        Assert.DoesNotContain("internalHideFakeLoading", console.ToString());
        platform.gameObject.SendMessage("Update");
        Assert.True(Platform.IsHaveshowFakeLoadingover);
        platform.OnApplicationQuit();
        return console.ToString();
    }

    [Fact]
    public void LoadingScreenHidesAfter30FramesAndTheInterstitialShowsFromTheSecondStart()
    {
        string first = RunLoadingScreen();
        Assert.Contains("internalHideFakeLoading()", first);
        Assert.DoesNotContain("interstitial", first);
        Assert.Contains("internalHideFakeLoading()", RunLoadingScreen());
        // Each run clears the console first, so the interstitial found here comes from the second
        // start.
        Assert.Contains("interstitial", console.ToString());

        // In a debug build the screen still closes, but no internal call is forwarded and
        // GetTimeLeft gives -1.
        Debug.isDebugBuild = true;
        Assert.DoesNotContain("internal", RunLoadingScreen());
        Assert.Equal(-1, Platform.GetTimeLeft());
    }

    [Fact]
    public void NotificationsReachTheActivity()
    {
        Platform platform = Platform.Instance;
        Platform.setNotification(2, 1, 3600, Platform.notification[2]);
        Platform.cancleAllNotification();
        platform.OnApplicationQuit();
        string output = console.ToString();
        Assert.Contains("internalSetNotification(2, 1, 3600, ", output);
        Assert.Contains(", " + Platform.notification[2] + ")", output);
        // Ids 0 to 6 are cancelled, and none at 7.
        for (int id = 0; id < 7; id++)
        {
            Assert.Contains("internalCancelNotification(" + id + ")", output);
        }
        Assert.DoesNotContain("internalCancelNotification(7)", output);
    }

    [Fact]
    public void TakeScreenshotWritesAPngOfTheScreen()
    {
        Platform platform = Platform.Instance;
        bool started = false;
        string path = null;
        // No engine runs coroutines here, so this one is stepped to its end by hand; the callbacks
        // give the start and the file path.
        IEnumerator shot = platform.TakeScreenshot(() => started = true, finished => path = finished);
        while (shot.MoveNext())
        {
        }
        platform.OnApplicationQuit();
        Assert.True(started);
        byte[] png = File.ReadAllBytes(path);
        // The PNG signature, then width and height read big-endian at bytes 16 and 20, inside the
        // IHDR chunk.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
        Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
    }

    [Fact]
    public void QuitEndsThePlatformAndItsRewardedVideos()
    {
        Platform platform = Platform.Instance;
        BuildMenu();
        platform.OnApplicationQuit();
        // After quit a rewarded video pays nothing, and Instance makes a new Platform.
        Platform.ShowRewardVideoUnityAds();
        Assert.Equal(0, PlayerPrefs.GetInt("Money", 0));
        Platform next = Platform.Instance;
        Assert.NotSame(platform, next);
        next.OnApplicationQuit();
    }
}
