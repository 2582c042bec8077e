using UnityEngine;

/// <summary>
/// WaitingWindow class.
/// Popup for showing waiting indicator.
/// </summary>
public class WaitingWindow : UIPopupWindow
{
    /// <summary>
    /// Pops waiting view. Invoke close after time
    /// </summary>
    /// <param name="payload">Timeout for window.</param>
    public override void Init(object payload)
    {
        if (payload != null)
        {
            Debug.Log(payload.GetType());
            // The payload must be a boxed float; an int or double throws on the unboxing cast.
            Invoke("Close", (float)payload);
        }
    }
}
