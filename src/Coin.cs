using UnityEngine;

public class Coin : MonoBehaviour {

	/// <summary>
	/// _baseY is the height it bobs around; _phase is the phase of the bob.
	/// </summary>
	float _phase, _baseY;
	public int addMoney;
	
	void Start () {
		_baseY = transform.position.y;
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
		_phase += Time.deltaTime * 2;
      	// Bobs 0.125 units above and below the base height, with a period of pi seconds.
      	transform.position = new Vector3 (transform.position.x, _baseY + Mathf.Sin(_phase) * 0.125f, transform.position.z);
      	transform.Rotate(new Vector3(0, 0, 150) * Time.deltaTime);
	}
}
