using UnityEngine;

/// <summary>
/// ScreenPhoto class.
/// Screen witch consist menu for capturing photo.
/// </summary>
public class ScreenPhoto : UIGameScreen
{
    [SerializeField]
    private AudioClip snapshotSound;

    /// <summary>
    /// Ignoring init data. Setting photo background.
    /// </summary>
    /// <param name="payload"></param>
    public override void Init(object payload)
    {
        IngameController.Instance.PhotoBackground.gameObject.SetActive(true);
    }

    /// <summary>
    /// Handles take photo button press. Captures screenshot of the doll. Switch screen to share photo.
    /// </summary>
    public void TakePhoto()
    {
        if(AudioHandler.MusicEnabled)
        {
            // The shutter sound follows the music setting; no separate sound switch is checked.
            NGUITools.PlaySound(snapshotSound);
        }
        var bmp = PhotoHandler.Instance.TakePhoto();
        // registerBack is true, so the hardware back press returns to this screen from the share
        // screen.
        UIController.Instance.SwitchScreen(UIGameScreenID.PhotoShare, true, bmp);
    }

    /// <summary>
    /// Switchs screen for selecting background for taking photo.
    /// </summary>
    public void OpenBackgroundSelection()
    {
        UIController.Instance.SwitchScreen(UIGameScreenID.BGSelect, true);
    }

    /// <summary>
    /// Switch to back game screen. Clicked close button.
    /// </summary>
    public void Back()
    {
        // Switching to Main, which is already on the back stack, unwinds the stack down to it.
        UIController.Instance.SwitchScreen(UIGameScreenID.Main, false);
    }
}
