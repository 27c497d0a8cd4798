/*
 * Drives the rigidbody with velocities taken from a curve built from the start position.
 */
using UnityEngine;

public class MoverBezier : MonoBehaviour {
    private Bezier myBezier;
    private float t;
    //Movement
    private Rigidbody rb;

    // Use this for initialization
    void Start() {
        myBezier = new Bezier(transform.position, new Vector3(0, transform.position.y, transform.position.x), new Vector3(0, transform.position.y, 10), new Vector3(0, transform.position.y, 10));
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update() {
        Vector3 myPoint = myBezier.GetPointAtTime(t);

        // The velocity is the negated point returned for t, not a step toward it.
        rb.velocity = -myPoint;


        // t advances per frame, not per second, so one pass takes about a thousand frames.
        t += 0.001f;

        if (t > 1) {
            t = 0;
        }
    }
}
