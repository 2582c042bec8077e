/*
 * A serializable record for one wearable category. It holds inspector-set data: the tools, the
 * names of conflicting categories, sprite names, the mask scale, flags and the root object. It
 * also holds runtime state: the tool currently worn and the chosen overlay colour.
 * SetCurrentToolData is the main entry point: it shows the category root, hides the previous
 * tool's in-game objects (or every tool's objects on first use), then shows the new tool's
 * objects.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CategoryData : IGridItemData
{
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
    private CategoryType categoryType = default;
    public CategoryType CategoryType
    {
        get
        {
            return categoryType;
        }
        set
        {
            categoryType = value;
        }
    }

    [SerializeField]
    private ToolsType toolsType = default;
    public ToolsType ToolsType
    {
        get
        {
            return toolsType;
        }
        set
        {
            toolsType = value;
        }
    }

    [SerializeField]
    private ToolData[] tools;
    public ToolData[] Tools
    {
        get
        {
            return tools;
        }
        set
        {
            tools = value;
        }
    }

    [SerializeField]
    private string[] conflictingCategories = default;
    public string[] ConflictingCategories
    {
        get
        {
            return conflictingCategories;
        }
        set
        {
            conflictingCategories = value;
        }
    }

    [SerializeField]
    private string ingameToolSpriteName = default;
    public string IngameToolSpriteName
    {
        get
        {
            return ingameToolSpriteName;
        }
        set
        {
            ingameToolSpriteName = value;
        }
    }

    [SerializeField]
    private float maskScale = default;
    public float MaskScale
    {
        get
        {
            return maskScale;
        }
        set
        {
            maskScale = value;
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
    private bool important = default;
    public bool Important
    {
        get
        {
            return important;
        }
        set
        {
            important = value;
        }
    }

    [SerializeField]
    private bool resetToolsOnSwitch = default;
    public bool ResetToolsOnSwitch
    {
        get
        {
            return resetToolsOnSwitch;
        }
        set
        {
            resetToolsOnSwitch = value;
        }
    }

    [SerializeField]
    private GameObject rootObject = default;
    public GameObject RootObject
    {
        get
        {
            return rootObject;
        }
        set
        {
            rootObject = value;
        }
    }

    /// <summary>
    /// Not serialized, so it starts null after loading. SetCurrentToolData treats null as "no tool
    /// shown yet".
    /// </summary>
    private ToolData curToolData;
    public ToolData CurrentToolData
    {
        get
        {
            return curToolData;
        }
    }

    /// <summary>
    /// Not serialized; these start as black and 1 until UpdateSelectedColor or the setters change
    /// them.
    /// </summary>
    private Color curOverlayColor = Color.black;
    public Color CurOverlayColor
    {
        get
        {
            return curOverlayColor;
        }
        set
        {
            curOverlayColor = value;
        }
    }

    private float curColorValue = 1;
    public float CurColorValue
    {
        get
        {
            return curColorValue;
        }
        set
        {
            curColorValue = value;
        }
    }

    /// <summary>
    /// Toggles only the root object and leaves curToolData as it was, so the worn tool is still
    /// recorded after the category is hidden.
    /// </summary>
    public void SetCategoryActive(bool isActive)
    {
        rootObject.SetActive(isActive);
    }

    public void DeactivateAllObjects()
    {
        for (int i = 0; i < tools.Length; i++)
        {
            tools[i].SetIngameObjectsActive(false);
        }
    }

    /// <summary>
    /// Passing the tool that is already current hides its objects and then shows them again.
    /// </summary>
    public void SetCurrentToolData(ToolData toolData)
    {
        SetCategoryActive(true);
        // With no previous tool recorded, every tool's objects are hidden so that only the new one
        // ends up visible. After that, hiding just the previous tool is enough.
        if (curToolData == null)
        {
            DeactivateAllObjects();
        }
        else
        {
            curToolData.SetIngameObjectsActive(false);
        }

        curToolData = toolData;
        curToolData.SetIngameObjectsActive(true);
    }

    /// <summary>
    /// Needs SetCurrentToolData to have run first; while curToolData is null this call throws.
    /// </summary>
    public void SetCurrentToolDataActive(bool isActive)
    {
        curToolData.SetIngameObjectsActive(isActive);
    }

    /// <summary>
    /// Covers every tool in the category, not just the current one. IngameController enables these
    /// colliders only for categories that name an in-game tool sprite.
    /// </summary>
    public void SetToolsColliderEnabled(bool isEnabled)
    {
        for (int i = 0; i < tools.Length; i++)
        {
            tools[i].SetIngameObjectColliderEnabled(isEnabled);
        }
    }

    /// <summary>
    /// Only stores the values; nothing here applies the colour to any object.
    /// </summary>
    public void UpdateSelectedColor(Color color, float colorVal)
    {
        curOverlayColor = color;
        curColorValue = colorVal;
    }
}
