// Stand-in for the ad networks: it logs each request and never grants a reward.
using UnityEngine;

public class AdsHandler : MonoBehaviour
{
    public enum InterstitialProvider { Default, Video }

    public static AdsHandler Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ShowBanner() { Debug.Log("Ad: banner"); }
    public void ShowInterstitial(InterstitialProvider provider, string location) { Debug.Log("Ad: interstitial " + provider + " at " + (location ?? "no location")); }
    public void ShowMoreGames() { Debug.Log("Ad: more games"); }
    public void ShowRewarded() { Debug.Log("Ad: rewarded video requested, no reward"); }
}
