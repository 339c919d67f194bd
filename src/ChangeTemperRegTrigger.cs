/*
 * Invisible zone that removes its own mesh. While the player is inside, it sets
 * GameController.fTempedReg to fTemperReg, and on exit sets it back to 0.1.
 */
using UnityEngine;

public class ChangeTemperRegTrigger : MonoBehaviour {
    public float fTemperReg;
    void Awake()
    {
        Destroy(GetComponent<MeshRenderer>());
        Destroy(GetComponent<MeshFilter>());
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            GameController.Instance.fTempedReg = fTemperReg;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            GameController.Instance.fTempedReg = 0.1f;
        }
    }
}
