using UnityEngine;

/// <summary>
/// A bot's health; each bot counts towards the GameController's bot limit while it lives.
/// </summary>
public class BotController : MonoBehaviour {

    public int healthCurrent = 100;
    public int healthMax = 100;

    void Awake()
    {
        GameController.Instance.bots.Add(this);
    }
}
