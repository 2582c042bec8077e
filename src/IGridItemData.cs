/// <summary>
/// Data of an item shown in a panel's grid.
/// </summary>
public interface IGridItemData
{
    string IconSpriteName { get; }
}
