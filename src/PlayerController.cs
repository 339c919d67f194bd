using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On FPSController. money is the GameController's scores under another name, so what coins bring
/// the shop can spend.
/// </summary>
public class PlayerController : MonoBehaviour {

    public Text txtScore;

    public int money
    {
        get { return GameController.Instance.scores; }
        set { GameController.Instance.scores = value; }
    }

    public void UpdateScore()
    {
        txtScore.text = money.ToString();
    }
}
