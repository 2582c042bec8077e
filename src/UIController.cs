using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UIController class.
/// UIController provides api for switching screens forward and back and showing/closing popups.
/// </summary>
public class UIController : MonoBehaviour
{
	[SerializeField]
	private UIGameScreenID defaultScreen;
	[SerializeField]
	private UIGameScreenID closeOnBackScene;
    [SerializeField]
    private UIGameScreen[] screens;
    [SerializeField]
    private UIPopupWindow[] popupWindows;

    private UIPopupWindow currentVisiblePopup;
    private UIGameScreen currentVisibleScreen;
    private Dictionary<UIGameScreenID, UIGameScreen> runtimeScreens;
    private Stack<UIGameScreenID> opennedScreensStack;

	//Called before Back button pressed. Returns true to proceed, false to cancel back button press
	public event Func<bool> OnBeforeBackHandled;
	//Instance of UIController
	public static UIController Instance{ get; private set;}
    //Public getter for currently visible popup ID
    public UIPopupWindowID CurrentVisiblePopupID { get { return currentVisiblePopup == null ? UIPopupWindowID.None : currentVisiblePopup.ID; } }
    //Public getter for currently visible screen ID
    public UIGameScreenID CurrentVisibleScreenID { get { return currentVisibleScreen == null ? UIGameScreenID.None : currentVisibleScreen.ID; } }
	
    /// <summary>
    /// Sets UIController Instance. Put screens in dictionary.
    /// </summary>
    private void Awake()
    {
        // The last UIController to wake becomes Instance; popups and screens reach it through this
        // static.
        Instance = this;
        runtimeScreens = new Dictionary<UIGameScreenID, UIGameScreen>();

        for (var i = 0; i < screens.Length; i++)
        {
            // Dictionary.Add throws on a repeated ID, so each screen in the array needs a distinct
            // ID.
            runtimeScreens.Add(screens[i].ID, screens[i]);
        }

        opennedScreensStack = new Stack<UIGameScreenID>();
    }

    /// <summary>
    /// Show default screen
    /// </summary>
    private void Start()
    {
        // registerBack is false so the default screen leaves nothing on the back stack.
        SwitchScreen(defaultScreen, false);
    }

    /// <summary>
    /// Handles Back button pressed behavior
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			Debug.Log ("Back was pressed");
			// Any handler returning false cancels the whole back press, before popups or screens
			// are touched.
			if(OnBeforeBackHandled == null || Array.TrueForAll(OnBeforeBackHandled.GetInvocationList(), handler => ((Func<bool>)handler)()))
			{
	            // A visible popup takes the back press; the screen stack is left alone even when
	            // the popup refuses to close.
	            if (currentVisiblePopup != null)
	            {
					Debug.Log("Back pressed. Popup visible. Can be closed: " + currentVisiblePopup.CanBeClosedbyBack);
	                if (currentVisiblePopup.CanBeClosedbyBack)
	                {
	                    HideCurrentPopup();
	                }
	            }
	            else
	            {
					Debug.Log("Back pressed. Trying switch back screen. Registered screens count: " + opennedScreensStack.Count);
	                if (opennedScreensStack.Count != 0)
	                {
	                    // Popping here and passing registerBack false keeps the stack from growing
	                    // on every back press.
	                    SwitchScreen(opennedScreensStack.Pop(), false);
	                }

					// The quit check runs after the switch, so the app quits when the back press
					// lands on, or already is on, this screen.
					if(closeOnBackScene != UIGameScreenID.None && closeOnBackScene == CurrentVisibleScreenID)
					{
						Debug.Log("Quit");
						Application.Quit();
					}
	            }
			}
        }
    }

    /// <summary>
    /// Returns screen with given ID registered at UIController
    /// </summary>
    /// <param name="screenID">Screen to get</param>
    public T GetScreen<T>(UIGameScreenID screenID) where T : UIGameScreen
    {
        // Throws KeyNotFoundException for an unregistered ID and InvalidCastException if T does
        // not match the screen's type.
        return (T)runtimeScreens[screenID];
    }

    /// <summary>
    /// Switches screen.
    /// </summary>
    /// <param name="toScreen">Screen to switch.</param>
    /// <param name="registerBack">Register currently visible screen to back stack.</param>
    /// <param name="payload">Init data.</param>
    public void SwitchScreen(UIGameScreenID toScreen, bool registerBack, object payload = null)
    {
        Debug.Log("Switching to " + toScreen);
        if (currentVisibleScreen != null)
        {
            // The old screen is hidden first; its out animation and the new screen's Init both run
            // in this same call.
            currentVisibleScreen.OnSwitch(false);
        }

        for (int i = 0; i < screens.Length; i++)
        {
            if (screens[i].ID == toScreen)
            {
                screens[i].Init(payload);
				// Checked before any push, so returning to a screen already in the history unwinds
				// back to it instead of adding a loop.
				var screenStackContainsToScreen = opennedScreensStack.Contains(toScreen);
				if(registerBack && !screenStackContainsToScreen)
				{
					opennedScreensStack.Push(currentVisibleScreen.ID);
				}

				if(screenStackContainsToScreen)
				{
					// Pops entries up to and including toScreen. Example: stack Main, Photo;
					// switching to Main leaves it empty.
					while(opennedScreensStack.Pop() != toScreen){}
				}

                currentVisibleScreen = screens[i];
                currentVisibleScreen.OnSwitch(true);
            }
        }

        AnalyticsHandler.Instance.ReportEvent("ShowScreen", new Hashtable()
        {
            {"ScreenName", toScreen.ToString()},
            {"Platform",Application.platform.ToString()}
        });
    }

    /// <summary>
    /// Shows the popup.
    /// </summary>
    /// <param name="popupID">Popup to show.</param>
    /// <param name="payload">Init data.</param>
    public void ShowPopup(UIPopupWindowID popupID, object payload = null)
    {
		// Only one popup is visible at a time; the previous one is closed before the new one is
		// shown.
		if (currentVisiblePopup != null)
		{
			HideCurrentPopup();
		}

		var foundMathcingPopup = false;
        for (int i = 0; i < popupWindows.Length; i++)
        {
            if(popupWindows[i].ID == popupID)
            {
                currentVisiblePopup = popupWindows [i];
                currentVisiblePopup.gameObject.SetActive(true);
                // Init is skipped for a null payload, so popups that need data keep whatever they
                // held from the last showing.
                if(payload != null)
                {
                    currentVisiblePopup.Init(payload);
                }
                foundMathcingPopup = true;
                break;
            }
        }

        if(!foundMathcingPopup)
        {
            Debug.LogErrorFormat("Popup with ID {0} is not registered!", popupID);
        }

        // The event is reported even when no popup matched the ID.
        AnalyticsHandler.Instance.ReportEvent("ShowPopup", new Hashtable()
        {
            {"PopupName", popupID.ToString()},
            {"Platform",Application.platform.ToString()}
        });
    }

    /// <summary>
    /// Hides the current popup.
    /// </summary>
    public void HideCurrentPopup()
    {
        if (currentVisiblePopup != null)
        {
            // Close already clears currentVisiblePopup through ResetCurrentPopup; the second reset
            // has no further effect.
            currentVisiblePopup.Close();
            ResetCurrentPopup();
        }
    }

    /// <summary>
    /// Resets the current popup.
    /// </summary>
    public void ResetCurrentPopup()
    {
        currentVisiblePopup = null;
    }
}
