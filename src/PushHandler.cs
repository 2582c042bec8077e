/*
 * Starts the Batch push plugin once per app run from keys set in the Inspector and registers the
 * device for remote notifications. A singleton check in Awake destroys duplicate copies, and Start
 * then returns early for them so that the plugin is set up only once.
 */
using UnityEngine;
using Batch;

[RequireComponent(typeof(BatchPlugin))]
public class PushHandler : MonoBehaviour
{
    static PushHandler instance;
    [SerializeField]
    private BatchPlugin batchPlugin;
    [SerializeField]
    private string gcmSenderID;
    [SerializeField]
    private string androidAPIKey;
    [SerializeField]
    private string iOSAPIKey;
    [SerializeField]
    private string winAPIKey;

    private bool destroyed;
    public string GcmSenderID
    {
        get { return gcmSenderID; }
        set { gcmSenderID = value; }
    }
    public string AndroidAPIKey
    {
        get { return androidAPIKey; }
        set { androidAPIKey = value; }
    }
    public string IOSAPIKey
    {
        get { return iOSAPIKey; }
        set { iOSAPIKey = value; }
    }
    public string WinAPIKey
    {
        get { return winAPIKey; }
        set { winAPIKey = value; }
    }

    void Awake()
    {
        // The first instance survives scene loads, and later ones are flagged so that their Start
        // does nothing.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            destroyed = true;
            Destroy(gameObject);
        }
    }

    void Start()
    {
        if (destroyed)
        {
            return;
        }
        // The GCM sender ID is set before Push.Setup, the plugin is started with the API keys, and
        // only after that does the device register for notifications.
        Config config = new Config();
        config.AndroidAPIKey = androidAPIKey;
        config.IOSAPIKey = iOSAPIKey;
        batchPlugin.Push.GCMSenderID = gcmSenderID;
        batchPlugin.Push.Setup();

        batchPlugin.StartPlugin(config);

        batchPlugin.Push.RegisterForRemoteNotifications();
    }


}
