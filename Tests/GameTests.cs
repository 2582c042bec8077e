using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Tests on scene "game", opened from the main menu.</summary>
public class GameTests : PlayerTest
{
    public GameTests()
    {
        Run("call MainMenu StartGame", "wait 0.4");
    }

    private static CategoryData Category(string name) { return ItemDatabase.Instance[name]; }

    private static int Painted(string name)
    {
        return ((Texture2D)Get<UITexture>(name).mainTexture).GetPixels().Count(c => c.a > 0f);
    }

    [Fact]
    public void BackUnwindsTheScreensThatRegisteredBack()
    {
        Run("call Main OpenPhotoScreen", "call Photo OpenBackgroundSelection", "key Escape");
        Assert.Equal(UIGameScreenID.Photo, UI.CurrentVisibleScreenID);
        Run("key Escape");
        Assert.Equal(UIGameScreenID.Main, UI.CurrentVisibleScreenID);
        Run("call Main OpenPhotoScreen", "call Photo OpenBackgroundSelection");
        UI.SwitchScreen(UIGameScreenID.Main, true);
        Run("key Escape");
        Assert.Equal(UIGameScreenID.Main, UI.CurrentVisibleScreenID);
    }

    [Fact]
    public void AHandlerReturningFalseCancelsBack()
    {
        Run("call Main OpenPhotoScreen");
        UI.OnBeforeBackHandled += () => false;
        UI.OnBeforeBackHandled += () => true;
        Run("key Escape");
        Assert.Equal(UIGameScreenID.Photo, UI.CurrentVisibleScreenID);
    }

    [Fact]
    public void PopupsShowOneAtATimeAndTheWaitingWindowClosesAfterItsTime()
    {
        UI.ShowPopup(UIPopupWindowID.VIPWindow);
        UI.ShowPopup(UIPopupWindowID.MessageWindow, "Hello");
        Assert.False(Shown("VIPWindow"));
        Assert.Equal("Hello", Get<UILabel>("MessageLabel").text);
        UI.ShowPopup(UIPopupWindowID.RateWindow);
        Assert.Contains("Popup with ID RateWindow is not registered!", Log);
        UI.ShowPopup(UIPopupWindowID.WaitingWindow, 8f);
        Run("key Escape", "wait 7.8");
        Assert.Equal(UIPopupWindowID.WaitingWindow, UI.CurrentVisiblePopupID);
        Run("wait 0.2");
        Assert.Equal(UIPopupWindowID.None, UI.CurrentVisiblePopupID);
    }

    [Fact]
    public void DressingUpWearsTheItemAndHidesConflicts()
    {
        Run("call DressUpController OpenCategory Top", "call DressUpController ChooseTool 1");
        Assert.True(Shown("Top1"));
        Assert.False(Shown("Dress"));
        Run("call DressUpController ChooseTool 2");
        Assert.False(Shown("Top1"));
        Assert.True(Shown("Top2"));
        Assert.Contains("Sound wear", Log);
        Assert.Contains("Particles WearParticles", Log);
        Assert.Contains("AppMetrica event WearTool: Platform=LinuxPlayer, ToolName=Top1", Log);
        Run("call DressUpController ChooseTool 0");
        Assert.False(Shown("Top"));
        Assert.Contains("Sound remove", Log);
    }

    [Fact]
    public void MakeUpModeZoomsAndDressUpModeZoomsBack()
    {
        var parallax = Get<TrueParallax>("Background");
        Run("call Main ToggleGameMode true", "call MakeUpController OpenCategory Lipstick");
        Assert.False(Shown("DressUpCategories"));
        Assert.True(Shown("MakeUpCategories"));
        Assert.Equal(AnimationOrTween.Direction.Forward, Get<ActiveAnimation>("Doll").direction);
        Assert.False(parallax.enabled);
        Assert.True(Shown("IngameTool"));
        Run("call Main ToggleGameMode false");
        Assert.Equal(AnimationOrTween.Direction.Reverse, Get<ActiveAnimation>("Doll").direction);
        Assert.False(Shown("IngameTool"));
        Assert.False(parallax.enabled);
        Run("wait 0.5");
        Assert.True(parallax.enabled);
    }

    [Fact]
    public void ATapOutsideTheMenuButtonsClosesTheMenu()
    {
        Run("call MenuToggle Set true", "tap HomeButton", "tap");
        Assert.True(Get<UIToggle>("MenuToggle").value);
        Run("tap Background");
        Assert.False(Get<UIToggle>("MenuToggle").value);
    }

    [Fact]
    public void MusicOffIsKeptAcrossARestart()
    {
        Run("call Main ToggleMusic true");
        Assert.True(Get<AudioSource>("AudioHandler").mute);
        Run("call Main ToggleMusic false");
        Assert.False(Get<AudioSource>("AudioHandler").mute);
        Run("call Main ToggleMusic true");
        Restart(RuntimePlatform.LinuxPlayer, Application.persistentDataPath);
        Assert.True(Get<AudioSource>("AudioHandler").mute);
    }

    [Fact]
    public void TheBrushPaintsInTheChosenColourAndACleanerClears()
    {
        Run("call Main ToggleGameMode true", "call MakeUpController OpenCategory Lipstick");
        Assert.Equal("brush_lipstick", Get<UISprite>("IngameTool").spriteName);
        Assert.True(Get<Collider>("Lips").enabled);
        Assert.False(Get<Collider>("Cheeks").enabled);
        Run("call ColorSwitch PickColor 0", "call ColorSwitch SetColorValue 0.5", "drag 400 320");
        Assert.Equal(0.5f, Category("Lipstick").CurColorValue);
        var painted = ((Texture2D)Get<UITexture>("Lips").mainTexture).GetPixel(20, 10);
        Assert.Equal(new Color(0.8f, 0.1f, 0.2f, 0.5f), painted);
        var cleaner = new GameObject("Cleaner") { tag = "Cleaner" };
        cleaner.AddComponent<Collider>().size = new Vector3(10f, 10f);
        cleaner.transform.position = new Vector3(400f, 320f);
        Run("wait 0.1");
        Assert.Equal(0, Painted("Lips"));
    }

    [Fact]
    public void OnlyACategoryThatResetsOnSwitchStartsCleanWhenShownAgain()
    {
        Run("call Main ToggleGameMode true", "call MakeUpController OpenCategory Lipstick", "drag 400 320");
        Run("call MakeUpController OpenCategory Blush", "drag 400 360");
        foreach (var category in new[] { "Lipstick", "Blush" })
        {
            Run("call MakeUpController OpenCategory " + category, "call MakeUpController ChooseTool 0", "call MakeUpController ChooseTool 1");
        }
        Assert.True(Painted("Lips") > 0);
        Assert.Equal(0, Painted("Cheeks"));
    }

    [Theory]
    [InlineData(UIScrollView.Movement.Horizontal, 100f, 0f, 0f, 0f)]
    [InlineData(UIScrollView.Movement.Vertical, 0f, -100f, 0f, 0f)]
    [InlineData(UIScrollView.Movement.Unrestricted, -100f, -100f, 100f, 100f)]
    public void ScrollArrowsMoveTheToolsPanel(UIScrollView.Movement movement, float forwardX, float forwardY, float backX, float backY)
    {
        Run("call DressUpController OpenCategory Dress");
        Get<UIScrollView>("DressUpTools").movement = movement;
        Run("call DressUpArrowForward MoveForward");
        Assert.Equal(new Vector3(forwardX, forwardY), Program.Find("DressUpTools").transform.localPosition);
        Run("call DressUpArrowBack MoveBackward");
        Assert.Equal(new Vector3(backX, backY), Program.Find("DressUpTools").transform.localPosition);
    }
}
