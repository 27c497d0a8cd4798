/*
 * Spawns meteorite clusters for as long as this object lives. A coroutine started in Start waits a
 * random time, then with probability chanceMeteorite instantiates a random number of meteorites as
 * children of this object.
 */
using System.Collections;
using UnityEngine;

public class MeteoriteController : MonoBehaviour {
    public GameObject meteorite;
    public float chanceMeteorite;
    public Vector2 meteoriteWait;
    public Vector3 spawnValues;
    public Vector2 count;
    public int maxDistance;

    void Start() {
        StartCoroutine(SpawnMeteorite());
    }

    IEnumerator SpawnMeteorite() {
        while (true) {
            yield return new WaitForSeconds(Random.Range(meteoriteWait.x, meteoriteWait.y));
            if (Random.value <= chanceMeteorite) {
                float xCount = Random.Range(count.x, count.y);
                Vector3 spawnPosition = GetSpawnPosition();
                // xCount is a float, so the loop runs once for each whole number below it, e.g.
                // 2.3 gives i = 0, 1, 2 and three meteorites.
                for(int i = 0; i < xCount; i++) {
                    // Both bounds are ints, so the integer Random.Range is used with an exclusive
                    // upper bound: 1 to maxDistance - 1.
                    float distance = Random.Range(1, maxDistance);
                    float distanceZ = Random.Range(-maxDistance, maxDistance);
                    // The offsets add up on spawnPosition, so each meteorite is placed relative to
                    // the previous one and the cluster climbs upward.
                    spawnPosition.y += distance;
                    spawnPosition.z += distanceZ;
                    Instantiate(meteorite, spawnPosition, meteorite.transform.rotation, transform);
                }
            }
        }
    }

    Vector3 GetSpawnPosition() {
        return new Vector3(spawnValues.x, spawnValues.y, Random.Range(-spawnValues.z, spawnValues.z));
    }
}
