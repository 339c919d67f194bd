using UnityEngine;

public class Coin : MonoBehaviour {

	/// <summary>
	/// _y is the base height it bobs around; _a is the phase of the bob.
	/// </summary>
	float _a, _y;
	public int addMoney;
	
	void Start () {
		_y = transform.position.y;
		// Tilted on its side; the spin is then applied on local z.
		transform.Rotate(90, 0, 0);
	}
	
	void OnTriggerEnter (Collider coll) {
		// Only the object named FPSController collects the coin, and it needs a PlayerController.
		if(coll.name == "FPSController") {
			coll.gameObject.GetComponent<PlayerController>().money += addMoney;
            coll.GetComponent<PlayerController>().UpdateScore();
            GameObject.Find("sndCoin").GetComponent<AudioSource>().Play();
			Destroy(gameObject);
		}
	}
	
	void Update () {
		_a += Time.deltaTime * 2;
      	// Bobs 0.125 units above and below the base height, with a period of pi seconds.
      	transform.position = new Vector3 (transform.position.x, _y + Mathf.Sin(_a) * 0.125f, transform.position.z);
      	transform.Rotate(new Vector3(0, 0, 150) * Time.deltaTime);
	}
}
