using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// GameModeController class.
/// Panels of one game mode: its categories, the opened category's tools and the colour switch.
/// </summary>
public class GameModeController : MonoBehaviour
{
    [SerializeField]
    private CategoryType categoryType;
    [SerializeField]
    private GameObject categoriesPanel;
    [SerializeField]
    private Transform categoriesGrid;
    [SerializeField]
    private GameObject toolsPanel;
    [SerializeField]
    private Transform toolsGrid;
    [SerializeField]
    private ColorSwitch toolsColorSwitch;
    //Category whose tools are listed
    private CategoryData openedCategory;

    //Public getter for the tools colour switch
    public ColorSwitch ToolsColorSwitch
    {
        get
        {
            return toolsColorSwitch;
        }
    }

    /// <summary>
    /// Shows the categories panel, filled with the categories of this mode.
    /// </summary>
    public void ShowCategories()
    {
        categoriesPanel.SetActive(true);
        FillGrid(categoriesGrid, ItemDatabase.Instance.Categories.Where(category => category.CategoryType == categoryType));
    }

    public void HideCategories()
    {
        categoriesPanel.SetActive(false);
    }

    /// <summary>
    /// Opens a category: lists its tools, sets up the ingame tool and listens to the colour switch.
    /// </summary>
    /// <param name="categoryName">Category to open.</param>
    public void OpenCategory(string categoryName)
    {
        openedCategory = ItemDatabase.Instance[categoryName];
        toolsPanel.SetActive(true);
        FillGrid(toolsGrid, openedCategory.Tools);
        IngameController.Instance.SetupIngameTool(openedCategory);
        IngameController.Instance.RegisterColorListener(openedCategory.UpdateSelectedColor);
    }

    /// <summary>
    /// Chooses a tool of the opened category by its place in the tools panel.
    /// </summary>
    /// <param name="toolIndex">Index of the tool.</param>
    public void ChooseTool(int toolIndex)
    {
        IngameController.Instance.WearObject(openedCategory.Tools[toolIndex]);
    }

    public void HideTools()
    {
        toolsPanel.SetActive(false);
    }

    /// <summary>
    /// Replaces the grid's cells with one icon for each item.
    /// </summary>
    private void FillGrid(Transform grid, IEnumerable<IGridItemData> items)
    {
        foreach (Transform cell in grid)
        {
            Destroy(cell.gameObject);
        }
        foreach (var item in items)
        {
            var cell = new GameObject(item.IconSpriteName);
            cell.transform.parent = grid;
            cell.AddComponent<UISprite>().spriteName = item.IconSpriteName;
        }
    }
}
