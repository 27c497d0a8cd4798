using UnityEngine;

/// <summary>
/// Moves toward a target with fixed x and a y picked once in Start.
/// </summary>
public class MoveTowards : MonoBehaviour {
	public float targetX;
	public Vector2 targetY;
	public float speed;
	private Vector3 position;

    // Use this for initialization
    void Start () {
		// The y is chosen once, so the path is a straight line that never changes.
		position = new Vector3(targetX, Random.Range(targetY.x, targetY.y), 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime keeps speed in units per second regardless of frame rate.
		float step = speed * Time.deltaTime; 
		transform.position = Vector3.MoveTowards(transform.position, position, step);
    }
}
