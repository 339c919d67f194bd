/*
 * While the player is inside, crafting uses this area's recipe list, and entering also pauses the
 * game and opens the inventory panel. Leaving resets the list to RecipeList.Main but leaves the
 * panel as it is.
 */
using UnityEngine;

public class CraftArea : MonoBehaviour {

    public RecipeList recList;

    void OnTriggerEnter(Collider col)
    {

        if (col.CompareTag("Player"))
        {
            GameController.Instance.playerData.recList = recList;

            GameController.Instance.SetPause(true);
            GameController.Instance.plaingpanel.SetActive(false);
            GameController.Instance.inventorypanel.SetActive(true);
        }
    }

    void OnTriggerExit(Collider col)
    {

        if (col.CompareTag("Player"))
        {
            GameController.Instance.playerData.recList = RecipeList.Main;
        }
    }
}
