/*
 * A scene singleton that drives dressing the doll. It puts on or removes tools through
 * ItemDatabase and switches the in-game tool sprite and tool colliders when the category changes.
 * It also zooms the doll while pausing background parallax, sets the photo background, and
 * forwards colour-switch changes to one registered listener. Awake sets Instance and caches the
 * TrueParallax on the background, so the other calls rely on Awake having run.
 */
using System;
using System.Collections;
using UnityEngine;

public class IngameController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; if several instances wake, the last one wins.
    /// </summary>
    public static IngameController Instance { get; private set; }

    [SerializeField]
    private IngameToolController ingameTool;

    [SerializeField]
    private GameObject dollRoot;
    public GameObject DollRoot
    {
        get
        {
            return dollRoot;
        }
    }

    [SerializeField]
    private Animation zoomAnimation;
    public UI2DSprite Background
    {
        get
        {
            return background;
        }
        set
        {
            background = value;
        }
    }

    public Animation ZoomAnimation
    {
        get
        {
            return zoomAnimation;
        }
        set
        {
            zoomAnimation = value;
        }
    }
    /// <summary>
    /// The most recent zoom request; the animation-end callback in SetDollZoom reads it.
    /// </summary>
    private bool dollZoomed;

    [SerializeField]
    private UI2DSprite background;
    private CategoryData currentCategory;
    public CategoryData CurrentCategory
    {
        get
        {
            return currentCategory;
        }
    }

    public UI2DSprite PhotoBackground
    {
        get
        {
            return photoBackground;
        }
    }
    [SerializeField]
    private UI2DSprite photoBackground;

    [SerializeField]
    private ParticleSystem wearParticles;

    [SerializeField]
    [Header("Sounds")]
    private AudioClip wearItemSound;

    [SerializeField]
    private AudioClip removeItemSound;

    [SerializeField]
    private AudioClip[] randomWearSounds;

    /// <summary>
    /// Holds a single listener; RegisterColorListener replaces it rather than adding to it.
    /// </summary>
    private Action<Color, float> onColorChange;
    private TrueParallax parallax;

    void Awake()
    {
        Instance = this;
        parallax = background.GetComponent<TrueParallax>();
    }

    /// <summary>
    /// A null sprite falls back to the main background's sprite.
    /// </summary>
    public void SetPhotoBackground(Sprite newSprite)
    {
        photoBackground.sprite2D = newSprite ?? background.sprite2D;
    }

    public void SetupIngameTool(CategoryData catData)
    {
        if (catData != null && !string.IsNullOrEmpty(catData.IngameToolSpriteName))
        {
            ingameTool.SetActive(true);
            ingameTool.SetSprite(catData.IngameToolSpriteName);
        }
        else
        {
            ingameTool.SetActive(false);
        }

        // Colliders of the outgoing category are disabled before currentCategory is overwritten,
        // because the old reference is lost after the assignment. Passing the same category
        // disables its colliders and then enables them again.
        if (currentCategory != null && !string.IsNullOrEmpty(currentCategory.IngameToolSpriteName))
        {
            currentCategory.SetToolsColliderEnabled(false);
        }

        currentCategory = catData;
        if (currentCategory != null && !string.IsNullOrEmpty(currentCategory.IngameToolSpriteName))
        {
            currentCategory.SetToolsColliderEnabled(true);
        }
    }

    public void SetDollZoom(bool zoomed)
    {
        // The callback reads dollZoomed when the animation ends, which is after it is set below.
        // So parallax comes back only after a Reverse play, unzooming, finishes.
        ActiveAnimation.Play(zoomAnimation, null, zoomed ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse, AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DoNotDisable, () =>
        {
            if (!dollZoomed)
            {
                parallax.enabled = true;
            }
        });

        // Zooming in turns parallax off at once, without waiting for the animation to finish.
        if (zoomed)
        {
            parallax.enabled = false;
        }

        dollZoomed = zoomed;
    }

    public void WearObject(ToolData toolData)
    {
        Debug.Log("Wear object. ToolData " + toolData);
        // An empty Name means removal: the whole category is hidden and the remove sound plays.
        if (string.IsNullOrEmpty(toolData.Name))
        {
            ItemDatabase.Instance[toolData.CategoryName].SetCategoryActive(false);

            NGUITools.PlaySound(removeItemSound);
        }
        else
        {
            var conflictingCategories = ItemDatabase.Instance.GetConflictingCategories(toolData.CategoryName);
            foreach (var category in conflictingCategories)
            {
                category.SetCategoryActive(false);
            }

            // This also reactivates the category root, since SetCurrentToolData shows it.
            ItemDatabase.Instance[toolData.CategoryName].SetCurrentToolData(toolData);

            NGUITools.PlaySound(wearItemSound);

            // The integer Range returns 0 to 99, so values 0 to 29 pass, giving a 30 in 100 chance
            // of an extra sound. The integer Range in the next line also excludes its maximum,
            // which keeps the index inside the array.
            if (UnityEngine.Random.Range(0, 100) < 30)
            {
                NGUITools.PlaySound(randomWearSounds[UnityEngine.Random.Range(0, randomWearSounds.Length)]);
            }
        }

        // Checking isPlaying avoids restarting the effect when items are worn in quick succession.
        if (!wearParticles.isPlaying)
        {
            wearParticles.Play();
        }

        // The event is reported for removals too, in which case ToolName is empty.
        AnalyticsHandler.Instance.ReportEvent("WearTool", new Hashtable { { "ToolName", toolData.Name }, { "Platform", Application.platform.ToString() } });
    }

    public void RegisterColorListener(Action<Color, float> onColorChangeDelegate)
    {
        onColorChange = onColorChangeDelegate;
    }

    /// <summary>
    /// The colour is read from the colour switch of the main screen's active game mode. Nothing
    /// happens if no listener is registered.
    /// </summary>
    public void OnColorSwitchChangedValue()
    {
        if (onColorChange != null)
        {
            var gameModeController = UIController.Instance.GetScreen<ScreenMain>(UIGameScreenID.Main).ActiveGameModeController;
            onColorChange.Invoke(gameModeController.ToolsColorSwitch.SelectedColor, gameModeController.ToolsColorSwitch.SelectedColorValue);
        }
    }
}
