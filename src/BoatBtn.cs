/*
 * Hidden at start by zero scale; when pressed, it releases the player from whichever boat Boat
 * last assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatBtn : MonoBehaviour {

    public GameObject boat;

    void Awake()
    {
        GetComponent<Image>().transform.localScale = new Vector3(0, 0, 0);
    }

    public void SkipBoat()
    {
        if (boat != null)
        {
            boat.GetComponent<Boat>().SetInBoatFalse();
        }
    }
	
}
