using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// MainMenu class.
/// Main screen of the game.
/// Consist of logo and buttons which perform some actions.
/// </summary>
public class ScreenMainMenu : UIGameScreen
{
	void Update()
	{

	}

    /// <summary>
    /// Not using init with this screen.
    /// </summary>
    /// <param name="payload"></param>
    public override void Init(object payload)
	{        
    }

    /// <summary>
    /// Starts the async loading of ingame screen.
    /// Set loading view as current.
    /// </summary>
    public void StartGame()
	{
		// Loading starts before the switch so the loading screen gets a live operation to track.
		AsyncOperation aop = SceneManager.LoadSceneAsync("game");
		UIController.Instance.SwitchScreen(UIGameScreenID.Loading, false, aop);
	}

	/// <summary>
	/// Shows the rate popup view.
	/// </summary>
	public void Rate()
	{
		UIController.Instance.ShowPopup(UIPopupWindowID.RateWindow);
	}

	/// <summary>
	/// Shows more games.
	/// </summary>
	public void MoreGames()
	{
		AdsHandler.Instance.ShowMoreGames();
	}
}
