/*
 * Turns the weapon's melee trigger collider on or off on request.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {

    public Collider meleeTrigger;

    public void SwitchMeleeTrigger(bool on)
    {
        meleeTrigger.enabled = on;
    }
}
