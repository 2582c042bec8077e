using System;
using System.IO;
using I2.Loc;
using Social;
using UnityEngine;

/// <summary>
/// Saves the photo with the watermark as PNG under persistentDataPath, and posts it to a social
/// network. The result raises OnSuccessEvent or OnFailEvent.
/// </summary>
public class SharingHandler : MonoBehaviour
{
    public static SharingHandler Instance { get; private set; }
    public static event Action OnSuccessEvent;
    public static event Action OnFailEvent;

    void Awake()
    {
        Instance = this;
    }

    public void SharePhotoFacebook(Texture2D photo)
    {
        Share(photo, "Facebook", ScriptLocalization.SharingHandler.ShareLinkFBTitle + ". " + ScriptLocalization.SharingHandler.ShareLinkFBDesc);
    }

    public void SharePhotoTwitter(Texture2D photo)
    {
        Share(photo, "Twitter", ScriptLocalization.SharingHandler.SharePhotoTWText);
    }

    public void SharePhotoInstagram(Texture2D photo)
    {
        Share(photo, "Instagram", ScriptLocalization.SharingHandler.SharePhotoTWText);
    }

    public void SavePhoto(Texture2D photo)
    {
        Share(photo, null, null);
    }

    /// <summary>
    /// Writes a watermarked copy of the photo, then posts it when a network is given.
    /// </summary>
    private void Share(Texture2D photo, string network, string text)
    {
        var picture = new Texture2D(photo.width, photo.height);
        picture.SetPixels(photo.GetPixels());
        PhotoHandler.Instance.AddWatermark(picture);
        var path = Path.Combine(Application.persistentDataPath, "photo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
        try
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(path, picture.EncodeToPNG());
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            Debug.LogError("Photo not saved: " + e.Message);
            OnFailEvent?.Invoke();
            return;
        }

        Debug.Log("Photo saved to " + path);
        if (network == null)
        {
            OnSuccessEvent?.Invoke();
            return;
        }
        SocialNetworks.Post(network, path, text, success => (success ? OnSuccessEvent : OnFailEvent)?.Invoke());
    }
}
