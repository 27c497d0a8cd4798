/*
 * Sets the rigidbody moving forward at a constant speed, once at start.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
    public float speed;

    private Rigidbody rb;

    // Use this for initialization
    void Start() {
        rb = GetComponent<Rigidbody>();
        rb.velocity = transform.forward * speed;
    }
}
