/*
 * Fills a UI2DSprite from a Resources path, but only when it has no sprite yet. Setup strips a
 * leading "Resources/" because Resources.Load expects paths relative to a Resources folder.
 */
using UnityEngine;

[RequireComponent(typeof(UI2DSprite))]
public class SpriteLoader : MonoBehaviour
{
    [SerializeField]
    private UI2DSprite uiSprite;

    [SerializeField]
    private string pathToSprite;

    private void OnEnable()
    {
        // A loader added from code has no sprite widget until Setup; LoadSprite is called after it.
        if (uiSprite != null)
        {
            LoadSprite();
        }
    }

    public void LoadSprite()
    {
        // A sprite that is already assigned is kept, so enabling the object again does not reload
        // it.
        if (uiSprite.sprite2D == null)
        {
            uiSprite.sprite2D = UnityEngine.Resources.Load<Sprite>(pathToSprite);
        }
    }

    public void Setup(string pathToSprite)
    {
        if (pathToSprite.StartsWith("Resources/"))
        {
            pathToSprite = pathToSprite.Substring("Resources/".Length);
        }

        this.pathToSprite = pathToSprite;
        uiSprite = GetComponent<UI2DSprite>();
    }
}
