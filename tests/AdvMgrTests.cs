/*
 * Drives YFAdvMgr scenes through the simulated engine against a local ad server that knows only
 * com.example.game, and checks the ids, the end of the splash, reward callbacks and reports. The
 * server is static, so its reports pile up across tests and each check reads only the latest one.
 * xUnit builds one instance per test, so each test gets a fresh logo, but Engine, YFAdvID and
 * PlayerPrefs are static and carry over.
 */
using System;
using System.IO;
using ChangShangJia;
using UnityEngine;
using Xunit;
using YFAPI;
using YFAPI.ADV;

public class AdvMgrTests
{
    static AdServer server = new AdServer(HttpWork.serverUrl);

    GameObject logo = new GameObject("AwakeLogo");

    static AdvMgrTests()
    {
        server.apps["com.example.game"] = new[] { "5001", "9451", "8871", "77" };
    }

    /// <summary>
    /// Sets the package name before any component is added, so every Awake and Start sees it;
    /// Example shares the GameObject with the manager so that GetComponent calls between them
    /// resolve.
    /// </summary>
    YFAdvMgr Scene(string packageName)
    {
        YFAdvID.packageName = packageName;
        GameObject adv = new GameObject("YFAdvMgr");
        adv.AddComponent<Example>();
        YFAdvMgr mgr = adv.AddComponent<YFAdvMgr>();
        mgr.AwakeLogo = this.logo;
        return mgr;
    }

    /// <summary>
    /// Captures console output of the action plus 0.1 s of frames, five steps of 0.02 s, so lines
    /// logged by queued Start calls and coroutines are included.
    /// </summary>
    static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        action();
        Engine.Play(0.1f);
        Console.SetOut(console);
        return log.ToString();
    }

    [Fact]
    public void StartUpTakesTheIdsAndEndsTheSplash()
    {
        int splashOver = 0;
        Scene("com.example.game").AddSplashOverCallBack(() => splashOver++);
        Engine.Play(6);
        Assert.Equal("5001 9451 8871", YFAdvID.csj_appid + " " + YFAdvID.csj_rewardVideoPosId + " " + YFAdvID.csj_splashPosId);
        Assert.Equal(1, splashOver);
        Assert.False(this.logo.activeSelf);
        // The server answers 404 for an unknown package, so this expects the SDK to start with the
        // appid stored under CSJ_AppId.
        PlayerPrefs.stored["CSJ_AppId"] = "5002";
        string log = Log(() => Scene("com.example.unknown"));
        PlayerPrefs.stored.Clear();
        Assert.Contains("SDK started, appid 5002", log);
    }

    [Fact]
    public void UnknownPackageEndsTheSplashAfterTheTimeoutAndRewardsNothing()
    {
        int splashOver = 0, rewards = 0;
        YFAdvMgr mgr = Scene("com.example.unknown");
        mgr.AddSplashOverCallBack(() => splashOver++);
        mgr.AddRewardCloseCallBack(() => rewards++);
        // Without ids from the server the splash is expected to end after 4.4 s and by 4.6 s of
        // game time.
        Engine.Play(4.4f);
        Assert.Equal(0, splashOver);
        Engine.Play(0.2f);
        Assert.Equal(1, splashOver);
        mgr.ShowExpressRewardAd();
        Engine.Play(0.1f);
        Assert.Equal(0, rewards);
    }

    [Fact]
    public void RewardIsReportedWithTheScriptIdThenRewarded()
    {
        int rewards = 0, removed = 0;
        YFAdvMgr mgr = Scene("com.example.game");
        Engine.Play(6);
        mgr.AddRewardCloseCallBack(() => rewards++);
        Action remove = () => removed++;
        mgr.AddRewardCloseCallBack(remove);
        mgr.RemoveRewardCloseCallBack(remove);
        mgr.ShowExpressRewardAd();
        Engine.Play(0.1f);
        // The server joins the path and each query pair with spaces, so this expects script id 77
        // and reward pos id 9451 from the registry.
        Assert.Equal("AddAdvert id=77 posId=9451 manufacturer=穿山甲 type=激励", server.reports[server.reports.Count - 1]);
        Assert.Equal(1, rewards);
        mgr.CallReward("0");
        Assert.Equal(2, rewards);
        Assert.Equal(0, removed);
    }

    [Fact]
    public void CloseIsReported()
    {
        YFAdvMgr mgr = Scene("com.example.game");
        Engine.Play(6);
        mgr.CloseAdToServer();
        Engine.Play(0.1f);
        Assert.Equal("CloseAdvert id=77", server.reports[server.reports.Count - 1]);
    }

    [Fact]
    public void BannerLoadsForCsjOnly()
    {
        YFAdvMgr mgr = Scene("com.example.game");
        Engine.Play(6);
        Assert.Contains("banner ad YOUR_CSJ_BANNER_POS_ID loaded", Log(() => mgr.LoadExpressBannerAd(AdvManufacturer.CSJ)));
        Assert.Empty(Log(() => mgr.LoadExpressBannerAd(AdvManufacturer.YLH)));
    }

    [Fact]
    public void FeedShowsUntilTheAdsAreCleared()
    {
        int rewards = 0;
        YFAdvMgr mgr = Scene("com.example.game");
        Engine.Play(6);
        mgr.AddRewardCloseCallBack(() => rewards++);
        mgr.LoadExpressFeedAd();
        Assert.Contains("feed ad shown", Log(mgr.ShowExpressFeedAd));
        mgr.ClearAd();
        Assert.Contains("no feed ad to show", Log(mgr.ShowExpressFeedAd));
        // ClearAd is expected to drop the loaded reward ad too, so no reward follows.
        mgr.ShowExpressRewardAd();
        Engine.Play(0.1f);
        Assert.Equal(0, rewards);
    }
}
