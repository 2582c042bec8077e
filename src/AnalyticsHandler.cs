/*
 * Keeps one AppMetrica analytics object alive across scenes and forwards named events with their
 * parameters to AppMetrica.
 */
using UnityEngine;
using System.Collections;

public class AnalyticsHandler : MonoBehaviour
{
    public static AnalyticsHandler Instance { get; private set; }
    [SerializeField]
    private AppMetrica appMetrica;

    [SerializeField]
    private string appMetricaApiKey;
    public string AppMetricaAPIKey { 
        get { return appMetricaApiKey; } 
        set{
            appMetricaApiKey = value;
            // Setting the key also pushes it to the serialized AppMetrica component.
            appMetrica.SetApiKey(appMetricaApiKey);
        }
    }

    private bool destroyed;
    void Awake()
    {
        // The first instance becomes the persistent singleton, and later copies destroy
        // themselves.
        if(Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            destroyed = true;
            Destroy(gameObject);
        }

        if(destroyed)
        {
            return;
        }
    }

    void Start()
    {
        if(destroyed)
        {
            return;
        }
    }

    public void ReportEvent(string eventName, Hashtable eventParameters)
    {
        AppMetrica.Instance.ReportEvent(eventName, eventParameters);
    }

}
