using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene object "GameController": the player's data and scores, pausing, the bot limit and the
/// panels that other scripts switch.
/// </summary>
public class GameController : MonoBehaviour {

    public static GameController Instance;

    public int scores;
    public int maxBots = 10;
    public List<BotController> bots = new List<BotController>();
    public float fTempedReg = 0.1f;
    public float fbGridSize = 1;
    public PlayerData playerData = new PlayerData();
    public GameObject plaingpanel;
    public GameObject inventorypanel;
    public GameObject btnCreator;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Counts live bots only: a destroyed bot compares equal to null and is dropped first.
    /// </summary>
    public bool CanMakeBot()
    {
        bots.RemoveAll(b => b == null);
        return bots.Count < maxBots;
    }

    public void LootTheItem(ItemType it)
    {
        playerData.items[(int)it]++;
    }

    public void ConsumeItem(ItemType it)
    {
        if (playerData.items[(int)it] > 0)
        {
            playerData.items[(int)it]--;
        }
    }

    public void SetPause(bool pause)
    {
        Time.timeScale = pause ? 0 : 1;
    }
}
