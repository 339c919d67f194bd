/*
 * Grows and then wilts, one step per second, over about 200 seconds. Each step scales its width by
 * age, sets the tree's first loot count (2 at full size, 1 otherwise) and updates gethealthcur. If
 * the tree is gone, it applies gethealthcur to the player's stats and destroys itself.
 */
using UnityEngine;

public class Flower : MonoBehaviour {

	public TreeController treec;
	public float tlife=0;
	public float gethealthmax;
	public float gethealthcur;
	public int ilife=0;
	// Use this for initialization

	void Awake () {
		tlife = 0;
		ilife =  0;
		transform.localScale = new Vector3(0,1,1);
	}
	
	// Update is called once per frame
	void Update () {
		tlife+= Time.deltaTime;
		if(tlife>1){
			tlife = 0;
			ilife++;
			if(treec==null){
				GameController.Instance.playerData.ChangeStats(gethealthcur,gethealthcur,gethealthcur,gethealthcur,gethealthcur);
				Destroy(gameObject);
				return;
			}
			
			if(ilife<50){
				treec.loot.ingredients[0].count = 1;
				// Grows over the first 50 steps: at ilife 25, x is 0.5.
				transform.localScale = new Vector3(ilife/50f,1,1);
			}else if(ilife>150){
				treec.loot.ingredients[0].count = 1;
				// Shrinks after step 150: at ilife 175, x is 0.5; at 200 it reaches 0.
				transform.localScale = new Vector3(1-(ilife-150)/50f,1,1);
			}else{
				// From step 50 to 150, x keeps its last growth value, 0.98.
				treec.loot.ingredients[0].count = 2;
			}
			// y and z follow x from 0.5 up to 1: x 0.5 gives 0.75.
			transform.localScale = new Vector3(transform.localScale.x,transform.localScale.x*0.5f+0.5f,transform.localScale.x*0.5f+0.5f);
			
			// Truncated to an integer: x 0.5 with gethealthmax 30 gives 15.
			gethealthcur = (int)(transform.localScale.x*gethealthmax);



			if(ilife>200){
				Destroy(gameObject);				
			}


		}
	}
}
