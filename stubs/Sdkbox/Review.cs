// Stand-in for the Sdkbox store review prompt: it logs what it is given.
using UnityEngine;

namespace Sdkbox
{
    public class ReviewSettings
    {
        public string IOSAppId;
    }

    public class Review : MonoBehaviour
    {
        public static Review Instance { get; private set; }
        public ReviewSettings settings = new ReviewSettings();

        private void Awake()
        {
            if (Instance == null) Instance = this;
        }

        public void Show(bool force) { Debug.Log("Review prompt shown"); }
    }
}
