using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Tests of the photo studio in scene "game".</summary>
public class PhotoTests : PlayerTest
{
    public PhotoTests()
    {
        Run("call MainMenu StartGame", "wait 0.4", "call Main OpenPhotoScreen");
    }

    [Fact]
    public void TakingAPhotoShowsItOnTheShareScreenAndBackReturns()
    {
        Assert.True(Shown("PhotoBackground"));
        Run("call Photo TakePhoto");
        Assert.Contains("Sound shutter", Log);
        Assert.Contains("AppMetrica event TakePhoto: Platform=LinuxPlayer", Log);
        Assert.Equal(UIGameScreenID.PhotoShare, UI.CurrentVisibleScreenID);
        var photo = Get<UITexture>("PhotoTexture");
        Assert.Equal(Screen.width, photo.mainTexture.width);
        Assert.Equal(Screen.height, photo.mainTexture.height);
        Assert.Equal((float)Screen.width / Screen.height, photo.aspectRatio);
        Run("key Escape");
        Assert.Equal(UIGameScreenID.Photo, UI.CurrentVisibleScreenID);
        Run("call Photo Back");
        Assert.Equal(UIGameScreenID.Main, UI.CurrentVisibleScreenID);
        Assert.False(Shown("PhotoBackground"));
    }

    [Fact]
    public void WithMusicOffNoShutterOrSpeechSounds()
    {
        Run("call Main ToggleMusic true", "call Photo TakePhoto");
        Assert.DoesNotContain("Sound shutter", Log);
        Assert.DoesNotContain("Sound speech", Log);
    }

    [Fact]
    public void AThumbnailSetsThePhotoBackground()
    {
        Run("call Photo OpenBackgroundSelection");
        Assert.Equal("bg2", Get<UI2DSprite>("Thumbnail2").sprite2D.name);
        Run("call Ingame SetPhotoBackground Backgrounds/bg2");
        Assert.Equal("bg2", Get<UI2DSprite>("PhotoBackground").sprite2D.name);
        Run("call Ingame SetPhotoBackground none");
        Assert.Equal("game_bg", Get<UI2DSprite>("PhotoBackground").sprite2D.name);
        Run("call BGSelect Back");
        Assert.Equal(UIGameScreenID.Photo, UI.CurrentVisibleScreenID);
    }

    [Fact]
    public void SpriteLoaderStripsResourcesAndKeepsASpriteAlreadySet()
    {
        var loader = Get<SpriteLoader>("Background");
        loader.Setup("Resources/Backgrounds/bg3");
        loader.LoadSprite();
        Assert.Equal("game_bg", Get<UI2DSprite>("Background").sprite2D.name);
        Get<UI2DSprite>("Background").sprite2D = null;
        loader.LoadSprite();
        Assert.Equal("bg3", Get<UI2DSprite>("Background").sprite2D.name);
        var added = new GameObject("Added");
        added.AddComponent<UI2DSprite>();
        loader = added.AddComponent<SpriteLoader>();
        loader.Setup("Resources/Backgrounds/bg1");
        loader.LoadSprite();
        Assert.Equal("bg1", added.GetComponent<UI2DSprite>().sprite2D.name);
    }

    [Fact]
    public void TheShareScreenShowsARandomRatingStamp()
    {
        Run("call Photo TakePhoto");
        var label = Get<UILabel>("RatingLabel").text;
        var great = label == "Great look!";
        Assert.True(great || label == "Awesome style!");
        Assert.Equal(great ? "stamp_great" : "stamp_awesome", Get<UISprite>("Stamp").spriteName);
        Assert.Equal(great ? 4 : 5, Enumerable.Range(1, 5).Count(i => Shown("RatingStar" + i)));
        Assert.Contains(great ? "Sound speech_great" : "Sound speech_awesome", Log);
    }

    [Fact]
    public void TheWatermarkIsBlendedAtTheRightEdgeMiddle()
    {
        var picture = new Texture2D(300, 100);
        PhotoHandler.Instance.AddWatermark(picture);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0f), picture.GetPixel(175, 30));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0f), picture.GetPixel(294, 69));
        Assert.Equal(Color.clear, picture.GetPixel(174, 30));
        Assert.Equal(Color.clear, picture.GetPixel(295, 30));
        Assert.Equal(Color.clear, picture.GetPixel(175, 70));
    }

    [Theory]
    [InlineData("facebook_share_button", "Post to Facebook")]
    [InlineData("twitter_share_button", "Post to Twitter")]
    [InlineData("instagram_share_button", "Post to Instagram")]
    [InlineData("download_button", "Photo saved to")]
    public void SharingSavesThePhotoAndShowsSuccess(string button, string logged)
    {
        Run("call Photo TakePhoto", "call Main GoToMainMenu", "wait 0.1", "call MainMenu StartGame", "wait 0.4", "call Main OpenPhotoScreen");
        Run("call Photo TakePhoto", "call PhotoShare SharePhoto " + button);
        Assert.Contains(logged, Log);
        Assert.Single(Log.Split('\n'), line => line.Contains("PopupName=MessageWindow"));
        Assert.Equal("Done! Your photo is ready.", Get<UILabel>("MessageLabel").text);
        Assert.Equal(UIPopupWindowID.MessageWindow, UI.CurrentVisiblePopupID);
        var saved = File.ReadAllBytes(Directory.GetFiles(Application.persistentDataPath, "photo_*.png").Single());
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, saved.Take(4));
    }

    [Fact]
    public void AFailedSaveOrAnUnknownButtonClosesTheWaitingWindow()
    {
        Run("call Photo TakePhoto");
        Application.persistentDataPath = Path.Combine(Application.persistentDataPath, "prefs.txt");
        Run("call PhotoShare SharePhoto download_button");
        Assert.Contains("Photo not saved", Log);
        Assert.Equal(UIPopupWindowID.None, UI.CurrentVisiblePopupID);
        Run("call PhotoShare SharePhoto other_button");
        Assert.Equal(UIPopupWindowID.None, UI.CurrentVisiblePopupID);
    }
}
