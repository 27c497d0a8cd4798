/*
 * Sets a forward velocity at start with a random speed.
 */
using System;
using UnityEngine;

public class MoverMeteroite : MonoBehaviour {
    public Vector2 speed;

    private Rigidbody rb;

    // Use this for initialization
    void Start() {
        rb = GetComponent<Rigidbody>();
        // Qualified because System also defines Random; the float overload includes both ends.
        rb.velocity = transform.forward * UnityEngine.Random.Range(speed.x, speed.y);
    }
}
