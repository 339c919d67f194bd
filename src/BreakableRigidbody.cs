using UnityEngine;

public class BreakableRigidbody : MonoBehaviour
{
    public float force;

    void OnCollisionEnter(Collision coll)
    {
        if (coll.relativeVelocity.magnitude > 1)
			{
            // The pieces that carry a Rigidbody are released and pushed along the hit; the rest goes.
            foreach (Rigidbody rb in GetComponentsInChildren<Rigidbody>())
            {
                rb.transform.parent = null;
                rb.AddForce(coll.relativeVelocity.normalized * force);
            }
            Destroy(gameObject);
        }
    }
}
