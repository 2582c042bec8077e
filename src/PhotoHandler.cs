/*
 * A singleton that renders a dedicated camera into a screen-sized Texture2D and can blend a
 * watermark into such an image. TakePhoto activates the camera, renders into a temporary
 * RenderTexture and reads it back. It then restores the previously active render target, releases
 * the temporary texture and deactivates the camera again.
 */
using UnityEngine;
using System.Collections;

public class PhotoHandler : MonoBehaviour
{
    public static PhotoHandler Instance { get; private set; }

    [SerializeField]
    private Camera photoCamera;
    [SerializeField]
    private Texture2D watermark;

    void Awake()
    {
        Instance = this;
    }

    public Texture2D TakePhoto()
    {
        AnalyticsHandler.Instance.ReportEvent("TakePhoto", new Hashtable { { "Platform", Application.platform.ToString() } });

        int height = Screen.height;
        int width = Screen.width;

        photoCamera.gameObject.SetActive(true);
        photoCamera.targetTexture = RenderTexture.GetTemporary(width, height, 24);
        photoCamera.Render();
        // Saved so that ReadPixels can read from the camera target, after which the earlier active
        // target is put back.
        RenderTexture previousActiveRender = RenderTexture.active;
        RenderTexture.active = photoCamera.targetTexture;
        Texture2D result = new Texture2D(width, height);
        result.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        result.Apply();
        RenderTexture.active = previousActiveRender;
        RenderTexture.ReleaseTemporary(photoCamera.targetTexture);
        photoCamera.gameObject.SetActive(false);
        return result;
    }

    public void AddWatermark(Texture2D orig)
    {
        var watermarkPixels = watermark.GetPixels();
        // The watermark block sits 5 pixels from the right edge and is centred vertically. For
        // example, a 1920x1080 image with a 200x100 watermark gives x=1715 and y=490. Both pixel
        // arrays are watermark-sized, so index i refers to the same spot in each.
        var origPixels = orig.GetPixels(orig.width - watermark.width - 5, (orig.height - watermark.height) / 2, watermark.width, watermark.height);
        for (int i = 0; i < origPixels.Length; i++)
        {
            // Any pixel with nonzero alpha is averaged half and half, whatever its alpha value;
            // the image's alpha channel is left unchanged.
            if (watermarkPixels[i].a > 0)
            {
                origPixels[i].r = (origPixels[i].r + watermarkPixels[i].r) / 2;
                origPixels[i].g = (origPixels[i].g + watermarkPixels[i].g) / 2;
                origPixels[i].b = (origPixels[i].b + watermarkPixels[i].b) / 2;
            }
        }

        orig.SetPixels(orig.width - watermark.width - 5, (orig.height - watermark.height) / 2, watermark.width, watermark.height, origPixels);
        orig.Apply();
    }
}
