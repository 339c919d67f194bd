/*
 * Destroys itself after destroyTimer seconds, counting down only while timeScale is above zero.
 */
using UnityEngine;

public class FishItem : MonoBehaviour {
	public float destroyTimer =10f;
	void Update () {
        if (destroyTimer <= 0)
        {
            Destroy(gameObject);
        }
		if(Time.timeScale > 0){
        	destroyTimer -= Time.deltaTime;
		}
	}
}
