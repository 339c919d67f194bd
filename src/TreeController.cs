using UnityEngine;

/// <summary>
/// A resource (tree or stone) with its health and what hitting it yields.
/// </summary>
public class TreeController : MonoBehaviour {

    public int treeHealth = 100;
    public int treeHealthMax = 100;
    public CraftingRecipe loot;
}
