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
        // Reads payload.GetType() before the null check, so a null payload throws here.
        Debug.Log(payload.GetType());
        if (payload != null)
        {
            // The payload must be a boxed float; an int or double throws on the unboxing cast.
            Invoke("Close", (float)payload);
        }
    }
}
