using UnityEngine;
using UnityEngine.UI;

public class HideByTimer : MonoBehaviour {
	float t=0;
	public float timer = 1;
	void OnEnable(){
		t = timer;
	}
	void Update () {
		if(t>=0){
			// Unscaled time lets it hide even while the game is paused.
			t-=Time.unscaledDeltaTime;
		}else{
			gameObject.SetActive(false);
		}
	}
}
