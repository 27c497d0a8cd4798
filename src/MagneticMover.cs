using UnityEngine;

public class MagneticMover : MonoBehaviour {
    public float speed;
    public float speedMagnetic;

    private Rigidbody rb;

    // Use this for initialization
    void Start() {
        rb = GetComponent<Rigidbody>();
        setStandardMovement();
    }

    //applica la forza magnetica quando il giocatore ha il magnete attivo, altrimenti il movimento standard
    void Update() {
        // The player is looked up every frame, so when the player is destroyed the object falls
        // back to standard movement.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null && player.GetComponent<PlayerController>().hasMagnet) {
            Vector3 direction = player.transform.position - transform.position;
            // The force points from this object toward the player, and its size grows with the
            // distance between them.
            rb.AddForce(speedMagnetic * direction);
        } else {
            // Velocity is reset every frame, so once the magnet ends the object snaps back to
            // straight movement.
            setStandardMovement();
        }
    }

    private void setStandardMovement() {
        rb.velocity = transform.forward * speed;
    }
}
