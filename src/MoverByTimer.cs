/*
 * Gives the rigidbody a forward velocity once at start, scaled up by the game timer.
 */
using UnityEngine;

public class MoverByTimer : MonoBehaviour {

    public float speed;
    public float acceleration;

    private Rigidbody rb;

    // Use this for initialization
    void Start() {
        GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
        float speedMultiplier = 1;
        if (gameController != null) {
            int timer = (int)gameController.GetComponent<GameController>().getTimer();
            // Timer is truncated first; e.g. timer 30, acceleration 0.02 gives 1.6. Without a
            // GameController the multiplier stays 1.
            speedMultiplier += timer * acceleration;
        }
        rb = GetComponent<Rigidbody>();
        rb.velocity = transform.forward * speed * speedMultiplier;
    }
}
