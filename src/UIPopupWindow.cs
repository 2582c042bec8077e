using UnityEngine;

/// <summary>
/// Abstract UIPopupWindow class.
/// UIPopupWindow popups should be inherited from this class and implemented.
/// 
/// CanBeClosedByBack - determines if back button can close this popup
/// </summary>
public abstract class UIPopupWindow : MonoBehaviour
{
    [SerializeField]
    private UIPopupWindowID id;
    [SerializeField]
    private bool canBeClosedByBack = true;
	
    /// <summary>
    /// Gets a value indicating whether this <see cref="T:UIPopupWindow"/> can be closed by back button.
    /// </summary>
    /// <value><c>true</c> if back button can be pressed; otherwise, <c>false</c>.</value>
    public bool CanBeClosedbyBack
    {
        get
        {
            return canBeClosedByBack;
        }
    }

    /// <summary>
    /// Gets the popup ID.
    /// </summary>
    /// <value>The ID.</value>
    public UIPopupWindowID ID
    {
        get
        {
            return id;
        }
    }

    /// <summary>
    /// Called from UIController to init popup
    /// </summary>
    /// <param name="payload">Data to init popup.</param>
    public abstract void Init(object payload);
	
    /// <summary>
    /// Close the popup.
    /// Hide and reset current opened popup fro UIController
    /// </summary>
    public void Close()
    {
        // Cancels pending Invoke calls, such as WaitingWindow's timed Close, so they cannot fire
        // after a later reshow.
        this.CancelInvoke();
        gameObject.SetActive(false);
        // Keeps UIController from still pointing at this popup when Close is called directly from
        // a button.
        UIController.Instance.ResetCurrentPopup();
    }
}
