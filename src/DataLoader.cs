/*
 * Builds the recipes array from a tab-separated text resource, one recipe per line: the result
 * type first, then ingredient type and count pairs. Parsing waits for a warm-up, then each stage
 * runs when frame reaches its fixed count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class DataLoader : MonoBehaviour 
{

	public CraftingRecipe[] recipes;
	
	string[] strLines;
	string[] strLine;
	int frame;
	int warmUpFrames=0;
	bool warmedUp;

	
	void Awake () 
    {
	}

	/// <summary>
	/// Parses Resources/Data/CraftData in stages spread over frames: first ten frames of warm-up,
	/// then array allocation at frame 10, ingredient arrays at 50, results at 100 and ingredient
	/// values at 200.
	/// </summary>
	void Update()
	{
		if(!warmedUp){
			warmUpFrames++;
			// The warm-up ends on the 11th Update, which also sets frame to 1, so the frame-10
			// stage runs on the 20th Update.
			if(warmUpFrames>10){
				warmedUp = true;
			}
		}
		if(warmedUp){
			frame++;
			if(frame == 10){
				TextAsset textAsset = Resources.Load("Data/CraftData") as TextAsset;
				strLines = textAsset.text.Split('\n');
				recipes = new CraftingRecipe[strLines.Length];
	            for (int i = 0; i < recipes.Length; i++)
	            {
	                strLine = strLines[i].Split('\t');
	            }
			}
			if(frame == 50){
	            for (int i = 0; i < strLines.Length; i++)
	            {
	                strLine = strLines[i].Split('\t');
	                // A line "Axe\tWood\t3\tStone\t2" has 5 fields, giving (5-1)/2 = 2
	                // ingredients.
	                recipes[i].ingredients = new CraftingIngredient[(strLine.Length - 1) / 2];
	            }
			}
			if(frame == 100){
	            for (int i = 0; i < strLines.Length; i++)
	            {
	                strLine = strLines[i].Split('\t');
	                recipes[i].result = (ItemType)System.Enum.Parse(typeof(ItemType), strLine[0]);
	            }
			}
			if(frame == 200)
			{
	            for (int i = 0; i < strLines.Length; i++)
	            {
	                strLine = strLines[i].Split('\t');
	                for (int j = 0; j < (strLine.Length - 1) / 2; j++)
	                {
	                    // Ingredient j reads its type from field j*2+1 and its count from field
	                    // j*2+2; for j = 1 that is "Stone" and 2.
	                    recipes[i].ingredients[j].type = (ItemType)System.Enum.Parse(typeof(ItemType), strLine[j * 2 + 1]);
	                    recipes[i].ingredients[j].count = int.Parse(strLine[j * 2 + 2]);
	                }
	            }
			}
		}
	}
}
