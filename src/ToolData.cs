using System;
using UnityEngine;

/// <summary>
/// Serialized data for one tool of a category: an item worn on the doll or a make-up tool, with
/// the doll objects it shows. An empty name stands for "remove". Make-up tools paint a mask on
/// their first object.
/// </summary>
[Serializable]
public class ToolData : IGridItemData
{
    /// <summary>
    /// Radius of a painted spot, as a part of the mask's shorter side.
    /// </summary>
    private const float SpotRadius = 0.15f;

    [SerializeField]
    private string name = default;
    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    [SerializeField]
    private string categoryName = default;
    public string CategoryName
    {
        get
        {
            return categoryName;
        }
        set
        {
            categoryName = value;
        }
    }

    [SerializeField]
    private string iconSpriteName = default;
    public string IconSpriteName
    {
        get
        {
            return iconSpriteName;
        }
        set
        {
            iconSpriteName = value;
        }
    }

    [SerializeField]
    private GameObject[] ingameObjects = new GameObject[0];

    private Texture2D mask;

    public void SetIngameObjectsActive(bool isActive)
    {
        foreach (var ingameObject in ingameObjects)
        {
            ingameObject.SetActive(isActive);
        }
    }

    public void SetIngameObjectColliderEnabled(bool isEnabled)
    {
        foreach (var ingameObject in ingameObjects)
        {
            var objectCollider = ingameObject.GetComponent<Collider>();
            if (objectCollider != null)
            {
                objectCollider.enabled = isEnabled;
            }
        }
    }

    /// <summary>
    /// Makes a clear mask, the object's collider size times scale, and shows it on the object.
    /// </summary>
    public void InitMask(float scale)
    {
        var size = ingameObjects[0].GetComponent<Collider>().size;
        mask = new Texture2D(Math.Max(1, (int)(size.x * scale)), Math.Max(1, (int)(size.y * scale)));
        ingameObjects[0].GetComponent<UITexture>().mainTexture = mask;
    }

    /// <summary>
    /// Paints a spot at the world point in the category's colour, its value as alpha, or clears it.
    /// </summary>
    public void UpdateMask(Vector2 point, bool clean)
    {
        var bounds = ingameObjects[0].GetComponent<Collider>().bounds;
        var category = ItemDatabase.Instance[categoryName];
        var color = clean ? Color.clear : new Color(category.CurOverlayColor.r, category.CurOverlayColor.g, category.CurOverlayColor.b, category.CurColorValue);
        float centerX = (point.x - bounds.min.x) / bounds.size.x * mask.width;
        float centerY = (point.y - bounds.min.y) / bounds.size.y * mask.height;
        float radius = Math.Max(1f, Math.Min(mask.width, mask.height) * SpotRadius);
        for (int y = 0; y < mask.height; y++)
        {
            for (int x = 0; x < mask.width; x++)
            {
                if ((x - centerX) * (x - centerX) + (y - centerY) * (y - centerY) <= radius * radius)
                {
                    mask.SetPixel(x, y, color);
                }
            }
        }
        mask.Apply();
    }
}
