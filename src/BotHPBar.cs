/*
 * Draws a bot's health as a red bar plus a white remainder that face the camera. Any unset
 * reference is filled in from the parent, the main camera or the children.
 */
using UnityEngine;

public class BotHPBar : MonoBehaviour {
    public BotController bot;
    public Transform camTrf;
    public Renderer rend;
    public Transform redBar;
    public Transform whiteBar;
    public float percentage;

	void Start () {
	    if(bot == null) 
        {
            bot = GetComponentInParent<BotController>();
        }
        if (camTrf == null)
        {
            camTrf = Camera.main.transform;
        }
        if(rend == null) {
            rend = GetComponentInChildren<Renderer>();
        }
	}
	
	void Update () {
	    // Work is skipped while the bar's renderer is off screen.
	    if(rend.isVisible) {

            // The float cast avoids integer division: 30 of 100 gives 0.3, not 0, so red scales to
            // 0.3 and white to 0.7.
            percentage = (float)bot.healthCurrent / bot.healthMax;
            redBar.localScale = new Vector3(percentage, redBar.localScale.y, redBar.localScale.z);
            whiteBar.localScale = new Vector3(1 - percentage, redBar.localScale.y, redBar.localScale.z);

            transform.rotation = camTrf.rotation;
        }
	}
}
