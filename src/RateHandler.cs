/*
 * Holds the app's store ids for the Sdkbox review plugin and shows the review prompt when a rating
 * is high enough.
 */
using UnityEngine;
using Sdkbox;

public class RateHandler : MonoBehaviour {
    public static RateHandler Instance { get; private set; }
    [SerializeField]
    private Review reviewPlugin;

    [SerializeField]
    private string iOSAppID;
    public string WinAppID
    {
        get { return winAppID; }
        set { winAppID = value; }
    }

    [SerializeField]
    private string winAppID;
    public string IOSAppID {
        get { return iOSAppID; }
        set {
            iOSAppID = value;
            reviewPlugin.settings.IOSAppId = iOSAppID;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    public void Rate(int starsRate)
    {
        // Only ratings of 3 or more open the prompt, so Rate(2) does nothing and Rate(3) calls
        // Show(true).
        if (starsRate > 2)
            Review.Instance.Show(true);
    }
}
