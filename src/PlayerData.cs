/// <summary>
/// The player's recipe list, inventory (a count for each ItemType) and five stats.
/// </summary>
[System.Serializable]
public class PlayerData {
    public RecipeList recList;
    public int[] items = new int[System.Enum.GetValues(typeof(ItemType)).Length];

    public float health = 100;
    public float food = 100;
    public float water = 100;
    public float energy = 100;
    public float warmth = 100;

    public void ChangeStats(float dHealth, float dFood, float dWater, float dEnergy, float dWarmth)
    {
        health += dHealth;
        food += dFood;
        water += dWater;
        energy += dEnergy;
        warmth += dWarmth;
    }
}
