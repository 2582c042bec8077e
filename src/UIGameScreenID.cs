/// <summary>
/// IDs of the screens registered at UIController.
/// </summary>
public enum UIGameScreenID
{
    None,
    MainMenu,
    Loading,
    Main,
    Photo,
    PhotoShare,
    BGSelect
}
