using UnityEngine;

/// <summary>
/// ScreenBackgroundSelect class.
/// UI screen for selecting background for taking photo
/// </summary>
public class ScreenBackgroundSelect : UIGameScreen
{
    /// <summary>
    /// Not using init on this screen
    /// </summary>
    /// <param name="payload"></param>
    public override void Init(object payload)
    {
    }

    /// <summary>
    /// Handles Back button click. Go back to taking photo screen.
    /// </summary>
    public void Back()
    {
        UIController.Instance.SwitchScreen(UIGameScreenID.Photo, false);
    }
}
