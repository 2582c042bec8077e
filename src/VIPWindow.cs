using System.Collections;
using UnityEngine;

/// <summary>
/// VIPWindow class.
/// Popup for showing VIP window view
/// </summary>
public class VIPWindow : UIPopupWindow
{
    /// <summary>
    /// Inits popup.
    /// </summary>
    /// <param name="payload">Init param.</param>
    public override void Init(object payload)
    {

    }

    /// <summary>
    /// Watch video.
    /// </summary>
    public void WatchVideo()
    {
        // The request is reported as soon as the ad is asked for, whether or not it plays.
        AdsHandler.Instance.ShowRewarded();
        AnalyticsHandler.Instance.ReportEvent("Rewarded", new Hashtable()
        {
            {"Platform",Application.platform.ToString()},
            {"Event","Request"}
        });
    }
}
