/*
 * Lets the player ride a boat. Entering the boat's trigger while timer is 0 attaches the player:
 * gravity and head bob are turned off, step sound is muted, and the skip button is shown with this
 * boat as its target. While inBoat is set, FixedUpdate turns the vertical and horizontal axes into
 * force and torque on the boat's Rigidbody, and Update keeps the player 0.3 above the boat.
 * SetInBoatFalse, reached through the button, undoes each change and starts a 5-second timer that
 * blocks boarding again at once.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

public class Boat : MonoBehaviour {

    public float timer;

    public float speed;
    public float speedRot;
    private Rigidbody rb;

    public Transform pltr;
    public bool inBoat;
    public GameObject btn;
    AudioSource sndSteps;

    public void SetInBoatFalse()
    {
        // Boarding checks timer == 0, so leaving makes the boat ignore the player for 5 seconds.
        timer = 5f;
        inBoat = false;
        pltr.GetComponent<Rigidbody>().useGravity = true;
        pltr.GetComponent<FirstPersonController>().m_UseHeadBob = true;
        btn.transform.localScale = new Vector3(0, 0, 0);
        sndSteps.volume = 1f;
    }

	void Awake () {
        btn = GameObject.Find("btnBoatSkip");
        pltr = GameObject.Find("FPSController").transform;
        sndSteps = GameObject.Find("FPSController").GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
	}

    void OnTriggerEnter(Collider col)
    {
        // The exact comparison with 0 works because Update sets timer to exactly 0 once the
        // countdown goes negative.
        if ((col.CompareTag("Player") && timer == 0))
        {
            inBoat = true;
            sndSteps.volume = 0;
            pltr.GetComponent<Rigidbody>().useGravity = false;
            pltr.GetComponent<FirstPersonController>().m_UseHeadBob = false;
            btn.transform.localScale = new Vector3(1, 1, 1);
            // Turns the player to the boat's yaw but keeps the player's own pitch and roll.
            pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
            btn.GetComponent<BoatBtn>().boat = gameObject;
        }
    }

    void FixedUpdate()
    {
        if (inBoat)
        {

            // Axis values of 0.3 or less in magnitude are ignored as a dead zone.
            if (Mathf.Abs(CrossPlatformInputManager.GetAxis("Vertical")) > 0.3f)
            {
                pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
                rb.AddForce(transform.forward * speed * CrossPlatformInputManager.GetAxis("Vertical"));
            }

            if (Mathf.Abs(CrossPlatformInputManager.GetAxis("Horizontal")) > 0.3f)
            {
                pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);

                rb.AddTorque(transform.up * speedRot * CrossPlatformInputManager.GetAxis("Horizontal"));
            }
        }
    }

	// Update is called once per frame
	void Update () {

        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            timer = 0;
        }



        if (inBoat)
        {
            pltr.position = transform.position + new Vector3(0, 0.3f, 0);
        }
	}
}
