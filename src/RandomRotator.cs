/*
 * Gives the rigidbody a random spin at start, with magnitude at most tumble.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour {
    public float tumble;

    // Use this for initialization
    void Start() {
        GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * tumble;
    }
}
