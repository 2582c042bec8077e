using UnityEngine;

/// <summary>
/// ScreenPhotoShare class.
/// Photo screen of the game.
/// Consist photo taken on previouse screen, and sharing ways.
/// </summary>
public class ScreenPhotoShare : UIGameScreen
{
    [System.Serializable]
    private struct PhotoRatingData
    {
        public int stars;
        public string labelText;
        public string stampSpriteName;
        public AudioClip speechSound;
    }

    [Header("Photo settings")]
    [SerializeField]
    private UITexture photoTexture;
    [SerializeField]
    [Header("Raiting settings")]
    private UILabel label;
    [SerializeField]
    private UISprite stampSprite;
    [SerializeField]
    private GameObject[] stars;
    [SerializeField]
    private PhotoRatingData[] ratingsData;

    /// <summary>
    /// Subscribe on sharing result.
    /// Success or close waiting view if needed.
    /// </summary>
    void Start()
    {
        // The handlers are removed in OnDestroy, so a screen created again subscribes only once.
        SharingHandler.OnSuccessEvent += OnShareSuccess;
        SharingHandler.OnFailEvent += OnShareFail;
    }

    private void OnShareSuccess()
    {
        UIController.Instance.ShowPopup(UIPopupWindowID.MessageWindow, I2.Loc.ScriptLocalization.MessageWindow.SuccessfulText);
    }

    private void OnShareFail()
    {
        // Only the waiting popup is closed on failure so that any other popup stays open.
        if(UIController.Instance.CurrentVisiblePopupID == UIPopupWindowID.WaitingWindow)
        {
            UIController.Instance.HideCurrentPopup();
        }
    }

    private void OnDestroy()
    {
        SharingHandler.OnSuccessEvent -= OnShareSuccess;
        SharingHandler.OnFailEvent -= OnShareFail;
    }

    private void OnEnable()
    {
        // Closes the share waiting popup when the screen becomes active again, as when returning
        // from a share.
        if (UIController.Instance.CurrentVisiblePopupID == UIPopupWindowID.WaitingWindow)
        {
            Debug.Log("Hiding opened waiting view");
            UIController.Instance.HideCurrentPopup();
        }
    }

    /// <summary>
    /// Init screen with photo and random rate.
    /// </summary>
    /// <param name="payload">Photo to share</param>
    public override void Init(object payload)
    {
        var texture = (Texture2D)payload;
		photoTexture.mainTexture = texture;
        // Example: a 1920 by 1080 photo gives an aspect of about 1.78, and its width is then set
        // to 1920.
        photoTexture.aspectRatio = (float)texture.width / texture.height;
        photoTexture.SetDimensions(texture.width, photoTexture.height);
        
        // Random.Range with ints excludes the upper bound, so any entry can be picked; an empty
        // array throws.
        var randomRate = Random.Range(0, ratingsData.Length);
        label.text = I2.Loc.ScriptLocalization.Get(ratingsData[randomRate].labelText);
        // The sprite name goes through localization, so each language can show its own stamp.
        stampSprite.spriteName = I2.Loc.ScriptLocalization.Get(ratingsData[randomRate].stampSpriteName);
        stampSprite.MakePixelPerfect();
        for (int i = 0; i < stars.Length; i++)
        {
            // Lights the first stars entries. Example: stars 3 shows indexes 0 to 2.
            stars[i].SetActive(i < ratingsData[randomRate].stars);
        }

        if (AudioHandler.MusicEnabled)
        {
            NGUITools.PlaySound(ratingsData[randomRate].speechSound);
        }
    }

    /// <summary>
    /// Share photo to selected social with received name
    /// </summary>
    /// <param name="spriteName"></param>
    public void SharePhoto(string spriteName)
    {
        // The waiting popup closes itself after 8 seconds if no share result arrives.
        UIController.Instance.ShowPopup(UIPopupWindowID.WaitingWindow, 8f);

        switch (spriteName)
        {
            case "facebook_share_button":
                Debug.Log("Facebook share");
                SharingHandler.Instance.SharePhotoFacebook((Texture2D)photoTexture.mainTexture);
                break;
            case "twitter_share_button":
                Debug.Log("Twitter share");
                SharingHandler.Instance.SharePhotoTwitter((Texture2D)photoTexture.mainTexture);
                break;
            case "instagram_share_button":
                Debug.Log("Insta share");
                SharingHandler.Instance.SharePhotoInstagram((Texture2D)photoTexture.mainTexture);
                break;
            case "download_button":
                Debug.Log("Save share");
                SharingHandler.Instance.SavePhoto((Texture2D)photoTexture.mainTexture);
                break;
            default:
                // Unknown names close the waiting popup at once, since no share was started.
                UIController.Instance.HideCurrentPopup();
                break;
        }
    }

    /// <summary>
    /// Close view and switch to TakePhoto screen
    /// </summary>
    public void Back()
    {
        UIController.Instance.SwitchScreen(UIGameScreenID.Photo, false);
    }
}
