/*
 * Spawns meteorite clusters on a menu background from an endless coroutine started in Start. After
 * each random wait it rolls a chance, then places a chain of meteorites, each offset from the one
 * before.
 */
using UnityEngine;
using System.Collections;
public class MeteoriteMenuController : MonoBehaviour {
	public GameObject meteorite;
	public float chanceMeteorite;
	public Vector2 meteoriteWait;
	public Vector3 spawnValues;
	public Vector2 count;
	public int maxDistance;

	// Use this for initialization
	void Start () {
		StartCoroutine(SpawnMeteorite());
	}

	IEnumerator SpawnMeteorite(){
		while (true){
			yield return new WaitForSeconds(Random.Range(meteoriteWait.x, meteoriteWait.y));
			if (Random.value <= chanceMeteorite){
				float meteoriteCount = Random.Range(count.x, count.y);
				Vector3 spawnPosition = GetSpawnPosition();
				for (int i = 0; i < meteoriteCount; i++) {
					float dist = Random.Range(1, maxDistance);
					float distX = Random.Range(-maxDistance, maxDistance);
					// The offsets add up, so the chain wanders sideways. It always climbs, because
					// dist is at least 1.
					spawnPosition.x += distX;
					spawnPosition.y += dist;
					Instantiate(meteorite, spawnPosition, meteorite.transform.rotation);
				}
			}
		}
	}

	Vector3 GetSpawnPosition(){
		return new Vector3(
			Random.Range(-spawnValues.x, spawnValues.x), 
			spawnValues.y, 
			spawnValues.z);
	}
}
