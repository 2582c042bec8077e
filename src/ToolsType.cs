/// <summary>
/// What the tools of a category are: clothes worn on the doll, or a make-up brush.
/// </summary>
public enum ToolsType
{
    Clothes,
    Brush
}
