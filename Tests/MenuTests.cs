using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
    [Fact]
    public void StartShowsTheMainMenuWithTheHandlersAwake()
    {
        Assert.Equal(UIGameScreenID.MainMenu, UI.CurrentVisibleScreenID);
        Assert.True(Shown("MainMenu"));
        Assert.Contains("AppMetrica event ShowScreen: Platform=LinuxPlayer, ScreenName=MainMenu", Log);
        Assert.Contains("Playing music", Log);
        Assert.NotNull(RateHandler.Instance);
        Assert.NotNull(PiracyDetector.Instance);
    }

    [Fact]
    public void BackOnTheMainMenuQuits()
    {
        Run("key Escape");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void BackClosesTheRatePopupFirst()
    {
        Run("call MainMenu Rate");
        Assert.Equal(UIPopupWindowID.RateWindow, UI.CurrentVisiblePopupID);
        Assert.Contains("AppMetrica event ShowPopup: Platform=LinuxPlayer, PopupName=RateWindow", Log);
        Run("key Escape");
        Assert.False(Shown("RateWindow"));
        Assert.False(Application.isQuitting);
    }

    [Theory]
    [InlineData("Star3", true)]
    [InlineData("Star2", false)]
    public void RatingOpensTheReviewPromptFromThreeStars(string lastStar, bool prompted)
    {
        Run("call MainMenu Rate", "call RateWindow SetStars " + lastStar, "call RateWindow Rate");
        Assert.Equal(prompted, Log.Contains("Review prompt shown"));
        Assert.False(Shown("RateWindow"));
    }

    [Fact]
    public void PlayLoadsTheGameSceneAndHomeKeepsTheHandlersSingle()
    {
        Run("call MainMenu StartGame", "wait 0.1");
        Assert.Equal(UIGameScreenID.Loading, UI.CurrentVisibleScreenID);
        Assert.Equal(0.3f, Get<UIProgressBar>("ProgressBar").value, 3);
        Run("wait 0.3");
        Assert.Equal(UIGameScreenID.Main, UI.CurrentVisibleScreenID);
        Run("call Main GoToMainMenu", "wait 0.1");
        Assert.Equal(UIGameScreenID.MainMenu, UI.CurrentVisibleScreenID);
        foreach (var handler in new[] { "AnalyticsHandler", "PushHandler", "AudioHandler", "AdsHandler" })
        {
            Assert.Single(Engine.Objects, o => o.name == handler);
        }
    }

    [Fact]
    public void AdsShowOnStartAfterTheDelayAndOnRequest()
    {
        Assert.Contains("Ad: banner", Log);
        Assert.DoesNotContain("Ad: interstitial", Log);
        Run("wait 2");
        Assert.Contains("Ad: interstitial Default at MainMenu", Log);
        Run("call CustomAd ShowAd", "call MainMenu MoreGames", "call UIRoot ShowPopup VIPWindow", "call VIPWindow WatchVideo");
        Assert.Contains("Ad: interstitial Video at no location", Log);
        Assert.Contains("Ad: more games", Log);
        Assert.Contains("Ad: rewarded video requested, no reward", Log);
        Assert.Contains("AppMetrica event Rewarded: Event=Request, Platform=LinuxPlayer", Log);
    }

    [Fact]
    public void TheAnalyticsKeyIsHandedOn()
    {
        AnalyticsHandler.Instance.AppMetricaAPIKey = "new-key";
        Assert.Contains("AppMetrica API key new-key", Log);
    }

    [Fact]
    public void TheInstallIsReportedOnTheFirstLaunchOnly()
    {
        Assert.Contains("AppMetrica event Install: Installer=This platform is not supported, Status=WrongPlatform", Log);
        Restart(RuntimePlatform.LinuxPlayer, Application.persistentDataPath);
        Assert.Single(Log.Split('\n'), line => line.Contains("event Install"));
    }

    [Fact]
    public void AnAndroidInstallFromNoStoreIsPirated()
    {
        Restart(RuntimePlatform.Android, System.IO.Directory.CreateTempSubdirectory("dressup").FullName);
        Assert.Equal(PiracyDetector.Status.Pirated, PiracyDetector.Instance.AppStatus);
        Assert.Contains("AppMetrica event Install: Installer=, Status=Pirated", Log);
    }

    [Fact]
    public void PushIsConfiguredStartedAndRegistered()
    {
        Assert.Contains("Batch push setup, GCM sender gcm-sender-id", Log);
        Assert.Contains("Batch started, Android key batch-android-key, iOS key batch-ios-key", Log);
        Assert.Contains("Batch registered for notifications", Log);
    }

    [Fact]
    public void TermsComeFromTheTable()
    {
        Assert.Equal("Done! Your photo is ready.", I2.Loc.ScriptLocalization.MessageWindow.SuccessfulText);
        Assert.Equal("Dressed up, made up and photographed by me.", I2.Loc.ScriptLocalization.SharingHandler.ShareLinkFBDesc);
    }

    [Fact]
    public void TheSpinnerTurnsBySpeedTimesTime()
    {
        Run("call MainMenu StartGame", "wait 0.2");
        Assert.Equal(-180f * 0.3f, Program.Find("Spinner").transform.eulerAngles.z, 3);
    }

    [Fact]
    public void MoreGamesIsHiddenOnPlatformsItDoesNotList()
    {
        Assert.False(Program.Find("MoreGamesButton").activeSelf);
        Restart(RuntimePlatform.Android, Application.persistentDataPath);
        Assert.True(Shown("MoreGamesButton"));
    }
}
