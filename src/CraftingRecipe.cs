/// <summary>
/// A struct, so that DataLoader can fill recipes[i] right after allocating the array.
/// </summary>
[System.Serializable]
public struct CraftingRecipe {
    public ItemType result;
    public CraftingIngredient[] ingredients;
}
