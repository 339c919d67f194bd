/*
 * Shop entry. Awake fills the UI from inspector values. When scores cover the cost, BuyR grants
 * count items one at a time, deducts the cost, unpauses the game, closes the "Mag" object and
 * reports the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class BuyRes : MonoBehaviour {

    public GameController gc;
    public Image imgRes;
    public Text txtRes;
    public Text txtCount;
    public Text txtCost;

    public ItemType itemt;
    public int count;
    public int cost;
    public string txt;
    public Sprite sp;
    void Awake()
    {
        imgRes.sprite = sp;
        txtRes.text = txt;
        txtCost.text = cost.ToString();
        txtCount.text = "x"+count.ToString();
    }
    public void BuyR()
    {
        // When the score is short, nothing is granted or deducted.
        if(gc.scores >= cost)
        {
            for(int i = 0; i < count; i++)
            {
                gc.LootTheItem(itemt);
            }
            gc.scores -= cost;

            GameController.Instance.SetPause(false);
            GameObject.Find("Mag").SetActive(false);
            
            GBNHZshow.Instance.Show("buyitem");
            // Logs a "Buy Item" event whose value is the entry's display text.
            GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventKeyVal("Buy Item", txt);
        }
    }

}
