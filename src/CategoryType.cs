/// <summary>
/// The game mode whose panel lists a category.
/// </summary>
public enum CategoryType
{
    DressUp,
    MakeUp
}
