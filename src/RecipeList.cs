/// <summary>
/// The recipe lists: Main is the one the player carries, Workbench the one a craft area opens.
/// </summary>
public enum RecipeList {
    Main,
    Workbench
}
