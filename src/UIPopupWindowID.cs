/// <summary>
/// IDs of the popups registered at UIController.
/// </summary>
public enum UIPopupWindowID
{
    None,
    MessageWindow,
    WaitingWindow,
    RateWindow,
    VIPWindow
}
