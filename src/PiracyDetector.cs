/*
 * Works out on first launch whether the app came from an allowed store by asking Android's package
 * manager for the installer package name. It then reports the result once as an "Install"
 * analytics event. Editor and other platforms get WrongPlatform without any check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PiracyDetector : MonoBehaviour {
    public enum Status
    {
        Unknown,
        Legal,
        Pirated,
        WrongPlatform
    }
    
    public static PiracyDetector Instance { get; private set; }
    public Status AppStatus { get; private set; }

    string installerName;
    public string InstallerName
    {
        get { return installerName; }
    }

    void Awake()
    {
        // Instance is overwritten by each Awake, so the last one created wins.
        Instance = this;
    }

    List<string> allowedInstallers;

    void Start()
    {
        // The "installed" key is written only after the event is reported, so later launches skip
        // both detection and reporting.
        bool alreadyInstalled = PlayerPrefs.HasKey("installed");
        if(!alreadyInstalled)
        {
            DetectAppStatus();
            Hashtable eventParameters = new Hashtable();
            eventParameters.Add("Installer", InstallerName);
            eventParameters.Add("Status", AppStatus.ToString());
            AnalyticsHandler.Instance.ReportEvent("Install", eventParameters);
            PlayerPrefs.SetInt("installed", 1);
        }
    }

    public Status DetectAppStatus()
    {
        switch(Application.platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                installerName = "UnityEditor";
                AppStatus = Status.WrongPlatform;
                return AppStatus;
            case RuntimePlatform.Android:
                // Only these store or installer package names count as Legal.
                allowedInstallers = new List<string> { "com.android.vending", "com.amazon.venezia", "com.google.android.feedback" };
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");
                // This goes through JNI: UnityPlayer.currentActivity, then getPackageManager(),
                // then getInstallerPackageName for this app's bundle id.
                installerName = pm.Call<string>("getInstallerPackageName", Application.bundleIdentifier);

                // A null or empty installer name counts as Pirated, the same as an unlisted one.
                if (!string.IsNullOrEmpty(installerName) && allowedInstallers.Contains(installerName))
                {
                    AppStatus = Status.Legal;
                }
                else
                {
                    AppStatus = Status.Pirated;
                }
                return AppStatus;
            default:
                installerName = "This platform is not supported";
                AppStatus = Status.WrongPlatform;
                return AppStatus;

        }

       
    }

}
