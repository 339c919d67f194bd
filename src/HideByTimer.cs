/*
 * Deactivates its object timer seconds after each enable, counted in unscaled time so the
 * countdown runs even while paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideByTimer : MonoBehaviour {
	float timeLeft=0;
	public float timer = 1;
	void OnEnable(){
		timeLeft = timer;
	}
	void Update () {
		if(timeLeft>=0){
			timeLeft-=Time.unscaledDeltaTime;
		}else{
			gameObject.SetActive(false);
		}
	}
}
