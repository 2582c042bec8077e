/*
 * Shows one ad of a type chosen in the Inspector through the shared AdsHandler, either in Start,
 * once a delay has counted down in Update, or whenever ShowAd is called from outside (the Custom
 * event). The started flag stops the automatic paths from showing the ad twice. Unless stayAlive
 * is set, the object destroys itself after an automatic show.
 */
using UnityEngine;

public class AdsPresenter : MonoBehaviour
{
    private enum AdType
    {
        Banner,
        Interstitial,
        MoreGames
    }

    private enum ShowEvent
    {
        OnStart,
        OnStartDelayed,
        Custom
    }

    [SerializeField]
    private ShowEvent handledEvent;

    [SerializeField]
    private AdType adsType;

    [SerializeField]
    AdsHandler.InterstitialProvider interstitialProvider;

    [SerializeField]
    private string cbLocationName;

    [SerializeField]
    private bool stayAlive;

    [SerializeField]
    float delay;

    bool started = false;

	private void Start()
    {
        // The started check keeps Update from showing the ad a second time, because the OnStart
        // event is handled only here.
        if (!started && handledEvent == ShowEvent.OnStart)
        {
            started = true;
            ShowAd();
        }

        // An OnStart presenter without stayAlive has no later work, so it removes itself right
        // after showing.
        if (!stayAlive && handledEvent == ShowEvent.OnStart)
        {
            Debug.Log("Destroy Ad");
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (!started)
        {
            if (handledEvent == ShowEvent.OnStartDelayed)
            {
                // The delay counts down by frame time, so a delay of 2 at 50 fps reaches zero
                // after about 100 frames, and ShowAd then runs once.
                if (delay <= 0)
                {
                    started = true;
                    ShowAd();

                    if (!stayAlive)
                    {
                        Destroy(gameObject);
                    }

                }
                else
                {
                    delay -= Time.deltaTime;
                }
            }
        }
	}

    private void OnDestroy()
    {
        Debug.Log("Destroying AdsPresenter. Cancel all invokes");
        // Stops any Invoke calls still scheduled on this behaviour so none of them runs after it
        // is gone.
        CancelInvoke();
    }

    public void ShowAd()
    {
        switch (adsType)
        {
            case AdType.Banner:
                Debug.Log("Show Banner");
                AdsHandler.Instance.ShowBanner();
                break;
            case AdType.Interstitial:
                Debug.Log("Show Interstitial");
                // An empty location name is passed as null rather than as an empty string.
                AdsHandler.Instance.ShowInterstitial(interstitialProvider, string.IsNullOrEmpty(cbLocationName) ? null : cbLocationName);
                break;
            case AdType.MoreGames:
                AdsHandler.Instance.ShowMoreGames();
                break;
        }
    }

}
