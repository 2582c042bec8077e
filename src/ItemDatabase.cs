using System;
using UnityEngine;

/// <summary>
/// Scene singleton holding the categories of the doll's items.
/// </summary>
public class ItemDatabase : MonoBehaviour
{
    public static ItemDatabase Instance { get; private set; }

    [SerializeField]
    private CategoryData[] categories;
    public CategoryData[] Categories
    {
        get
        {
            return categories;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The category with the given name, or null.
    /// </summary>
    public CategoryData this[string categoryName]
    {
        get
        {
            return Array.Find(categories, category => category.Name == categoryName);
        }
    }

    /// <summary>
    /// The categories named in the given category's ConflictingCategories.
    /// </summary>
    public CategoryData[] GetConflictingCategories(string categoryName)
    {
        return Array.ConvertAll(this[categoryName].ConflictingCategories ?? new string[0], name => this[name]);
    }
}
