// Stand-in for the AppMetrica analytics service: it logs what it is given.
using System.Collections;
using System.Linq;
using UnityEngine;

public class AppMetrica : MonoBehaviour
{
    public static AppMetrica Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null) Instance = this;
    }

    public void SetApiKey(string apiKey) { Debug.Log("AppMetrica API key " + apiKey); }

    public void ReportEvent(string message, Hashtable parameters)
    {
        Debug.Log("AppMetrica event " + message + ": " + string.Join(", ", parameters.Keys.Cast<object>().Select(k => k + "=" + parameters[k]).OrderBy(p => p)));
    }
}
