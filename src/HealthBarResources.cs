/*
 * Shows a resource's health bar for timer seconds after ActivateBar. The bar is filled each frame
 * from treeHealth / treeHealthMax and labelled by loot type, or "Wood" when the object's name
 * starts with 'B'.
 */
using UnityEngine;

using UnityEngine.UI;
public class HealthBarResources : MonoBehaviour {

    public GameObject bar;
    public Image ind;
    public TreeController res;
    public Text text;
    float timeLeft = 0;
    public float timer = 4f;

    void Update()
    {
        timeLeft -= Time.deltaTime;
        // Hides the bar once the countdown passes zero; after that, the else branches still run
        // while the bar is hidden.
        if(timeLeft < 0 && bar.activeSelf)
        {
            bar.SetActive(false);
        }
        else if (res != null)
        {
            ind.fillAmount = (float)res.treeHealth / res.treeHealthMax;
        }
        else
        {
            // When the resource is gone, zeroing the countdown hides the bar on the next frame.
            timeLeft = 0;   
        }
    }

    /// <summary>
    /// Only Wood and Stone have labels; every other type gives a blank.
    /// </summary>
    string GetNameOfRes(ItemType it)
    {
        switch (it)
        {
            case ItemType.Wood:
                return "Tree";
            case ItemType.Stone:
                return "Stone";
            default:
                return " ";
        }
    }

    public void ActivateBar(TreeController tc)
    {
        bar.SetActive(true);
        timeLeft = timer;
        res = tc;
        if(tc.gameObject.name[0] != 'B')
        {
            text.text = GetNameOfRes(res.loot.ingredients[0].type);
        }
        else
        {
            text.text = "Wood";
        }
    }
}
