// Stand-in for the Batch push service: it logs what it is given.
using UnityEngine;

namespace Batch
{
    public class Config
    {
        public string AndroidAPIKey;
        public string IOSAPIKey;
    }

    public class PushModule
    {
        public string GCMSenderID;

        public void Setup() { Debug.Log("Batch push setup, GCM sender " + GCMSenderID); }
        public void RegisterForRemoteNotifications() { Debug.Log("Batch registered for notifications"); }
    }

    public class BatchPlugin : MonoBehaviour
    {
        public PushModule Push = new PushModule();

        public void StartPlugin(Config config) { Debug.Log("Batch started, Android key " + config.AndroidAPIKey + ", iOS key " + config.IOSAPIKey); }
    }
}
