/*
 * Spawns bot prefabs at random points in a square around this object. It spawns once at Start, or
 * every botTimeDelay seconds when makeNewBots is set, and each spawn first asks GameController
 * whether another bot is allowed.
 */
using UnityEngine;

public class BotAdder : MonoBehaviour {

    public float radius;
    public float botTimeDelay;
    public GameObject bot;
    public bool makeNewBots;
    GameController gc;
    
    float _timeToNextBot;

    void Start()
    {
        gc = GameController.Instance;
        if (makeNewBots)
        {
            _timeToNextBot = botTimeDelay;
        }
        else
        {
            MakeBot();
        }
    }

	void Update () {
        if(makeNewBots)
        {
            _timeToNextBot -= Time.deltaTime;
            if(_timeToNextBot <= 0)
            {
                // The delay resets even when CanMakeBot refuses, so a refused spawn waits one full
                // interval.
                _timeToNextBot = botTimeDelay;
                MakeBot();
            }
        }
	}

    void MakeBot()
    {
        if (gc.CanMakeBot())
        {
            // With radius 5, x and z offsets fall in [-5, 5] at the spawner's height.
            Vector3 offset = new Vector3(Random.Range(-radius, radius), 0, Random.Range(-radius, radius));
            Instantiate(bot, transform.position + offset, Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0)));
            
         
        }
    }
}
