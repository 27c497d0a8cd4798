using UnityEngine;

public class Rotate : MonoBehaviour {

    public float speed;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // The rotation is around the local z axis, at speed degrees per second.
        transform.Rotate(Vector3.forward * Time.deltaTime * speed);
    }
}
