/*
 * Relays an animation event so the weapon controller turns its melee trigger off.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationEventsHelper : MonoBehaviour {

	public WeaponController weaponController;


    public void MeleeTriggerOff()
    {
		weaponController.SwitchMeleeTrigger(false);
    }
}
