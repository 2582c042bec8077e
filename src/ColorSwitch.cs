using UnityEngine;

/// <summary>
/// ColorSwitch class.
/// Palette of the tools panel: picking a colour or its value tells IngameController.
/// </summary>
public class ColorSwitch : MonoBehaviour
{
    [SerializeField]
    private Color[] colors;
    private Color selectedColor = Color.black;
    private float selectedColorValue = 1f;

    //Public getter for the picked colour
    public Color SelectedColor
    {
        get
        {
            return selectedColor;
        }
    }

    //Public getter for the picked colour value, from 0 to 1
    public float SelectedColorValue
    {
        get
        {
            return selectedColorValue;
        }
    }

    /// <summary>
    /// Picks a colour of the palette.
    /// </summary>
    /// <param name="colorIndex">Index of the colour.</param>
    public void PickColor(int colorIndex)
    {
        selectedColor = colors[colorIndex];
        IngameController.Instance.OnColorSwitchChangedValue();
    }

    /// <summary>
    /// Sets the value of the picked colour.
    /// </summary>
    /// <param name="colorValue">Value from 0 to 1.</param>
    public void SetColorValue(float colorValue)
    {
        selectedColorValue = colorValue;
        IngameController.Instance.OnColorSwitchChangedValue();
    }
}
