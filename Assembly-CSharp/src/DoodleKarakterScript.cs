/*
 * Bounces this body when it falls into a trigger named "0", "1" or "2", adding an upward force of
 * 400, or 700 for "2"; rising through a trigger does nothing. For "1" the touched body is also
 * released from kinematic and pushed sideways by -50 to 49.
 */
using UnityEngine;

public class DoodleKarakterScript : MonoBehaviour
{
    void Start()
{
}

void OnTriggerEnter(Collider c)
{
    if (c.name == "0")
    {
        if (this.GetComponent<Rigidbody>().velocity.y<0)
        {
            // Zeroing the vertical speed first gives the same bounce whatever the fall speed.
            this.GetComponent<Rigidbody>().velocity = new Vector3(this.GetComponent<Rigidbody>().velocity.x, 0, this.GetComponent<Rigidbody>().velocity.z);
            this.GetComponent<Rigidbody>().AddForce(0, 400, 0);
        }
    }
    if (c.name == "1")
    {
        if (this.GetComponent<Rigidbody>().velocity.y < 0)
        {
            this.GetComponent<Rigidbody>().velocity = new Vector3(this.GetComponent<Rigidbody>().velocity.x, 0, this.GetComponent<Rigidbody>().velocity.z);
            this.GetComponent<Rigidbody>().AddForce(0, 400, 0);
            c.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            c.gameObject.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(-50, 50), 0, 0);
        }
    }
    if (c.name == "2")
    {
        if (this.GetComponent<Rigidbody>().velocity.y < 0)
        {
            this.GetComponent<Rigidbody>().velocity = new Vector3(this.GetComponent<Rigidbody>().velocity.x, 0, this.GetComponent<Rigidbody>().velocity.z);
            this.GetComponent<Rigidbody>().AddForce(0, 700, 0);
        }
    }
}
    void Update()
{
}
}
