using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ScreenMain class.
/// Main screen of the game. Consist ingame menu and switch game modes.
/// </summary>
public class ScreenMain : UIGameScreen
{
	[SerializeField]
	private GameModeController dressUpController;
	[SerializeField]
	private GameModeController makeUpController;
	[SerializeField]
	private UIToggle mainMenuToggle;
	[SerializeField]
	private Transform btnMenuRoot;
	//Current using game controller
	private GameModeController activeGameModeController;
	//Current used game mode controller
	public GameModeController ActiveGameModeController
	{ 
		get
		{
			return activeGameModeController;
		}
	}
	//Public getter for dress up game mode controller
	public GameModeController DressUpGameModeController
	{
		get
		{
			return dressUpController;
		}
	}
	//Public getter for make up game mode controller
	public GameModeController MakeUpGameModeController
	{
		get
		{
			return makeUpController;
		}
	}

	/// <summary>
	/// Handles click to outside to close main menu
	/// Checks if clicked handled is not child of main menu 
	/// </summary>
	void Update()
	{
		// Clicks on empty space, where hoveredObject is null, leave the menu open.
		if(Input.GetMouseButtonDown(0) && 
			UICamera.hoveredObject != null && 
			!NGUITools.IsChild(btnMenuRoot, UICamera.hoveredObject.transform))
		{
			HideMenuIfOpenned();
		}
	}

	#region implemented abstract members of UIGameScreen

	/// <summary>
	///  Inits screen. 
	///  Hide photo background if needed.
	///  Set Dress Up game mode by default.
	/// </summary>
	/// <param name="payload">Payload.</param>
	public override void Init (object payload)
	{
        // The photo background is turned on by the photo screen and hidden again when play resumes
        // here.
        IngameController.Instance.PhotoBackground.gameObject.SetActive(false);
		ToggleDressUp();
	}

	#endregion

	/// <summary>
	/// Hides the main menu if it is openned.
	/// </summary>
	public void HideMenuIfOpenned()
	{
		if(mainMenuToggle.value)
		{
			// The second argument makes the toggle raise its change notifications as a user click
			// would.
			mainMenuToggle.Set(false, true);
		}
	}

	/// <summary>
	/// Toggles the game mode. Used for UI bidning 
	/// </summary>
	/// <param name="isMakeUp">If set to <c>true</c> is make up.</param>
	public void ToggleGameMode(bool isMakeUp)
	{
		if(isMakeUp)
		{
		   ToggleMakeUp();
		}
		else
		{
		   ToggleDressUp();
		}
	}

	/// <summary>
	/// Switch to dress up game mode.
	/// Reset ingame tool and zoom
	/// Hide make up UI, show dress up UI
	/// Set current game mode controller to dress controller
	/// </summary>
	public void ToggleDressUp()
	{
		// Switching to the active mode does nothing, so the tool and zoom are not reset again.
		if(activeGameModeController != dressUpController)
		{
			// The active tool is cleared only when leaving make-up; entering make-up keeps the
			// current tool.
			IngameController.Instance.SetupIngameTool(null);
			IngameController.Instance.SetDollZoom(false);

			makeUpController.HideCategories();
			makeUpController.HideTools();

			dressUpController.ShowCategories();
			activeGameModeController = dressUpController;
		}
	}

	/// <summary>
	/// Switch to make up game mode.
	/// Zoom doll
	/// Hide dress up UI
	/// Show make up UI
	/// Set current game mode controller to make up controller
	/// </summary>
	public void ToggleMakeUp()
	{
		// Make-up zooms in on the doll; ToggleDressUp turns the zoom back off.
		if(activeGameModeController != makeUpController)
		{
			IngameController.Instance.SetDollZoom(true);

			dressUpController.HideCategories();
			dressUpController.HideTools();
			
			makeUpController.ShowCategories();
			activeGameModeController = makeUpController;
		}
	}

	/// <summary>
	/// Go to main menu.
	/// </summary>
	public void GoToMainMenu()
	{
        // Loads the menu scene outright, with no loading screen and no back history kept.
        SceneManager.LoadScene("menu");
	}

	/// <summary>
	/// Opens the photo screen.
	/// </summary>
	public void OpenPhotoScreen()
	{
		UIController.Instance.SwitchScreen(UIGameScreenID.Photo, true);
	}

    /// <summary>
    /// Toggles the music sound of the game.
    /// </summary>
    /// <param name="isDisabled">If set to <c>true</c> is disabled.</param>
    public void ToggleMusic(bool isDisabled)
    {
        AudioHandler.Instance.SetMusicEnabled(!isDisabled);
    }
}
