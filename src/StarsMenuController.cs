/*
 * Fills a menu background with stars. Start scatters 20 random star prefabs over the whole spawn
 * area as children of this object. A coroutine then keeps adding single stars at random intervals
 * whenever a chance roll passes.
 */
using UnityEngine;
using System.Collections;

public class StarsMenuController : MonoBehaviour {
	public GameObject[] stars;
	public float chanceStars;
	public Vector2 starsWait;
	public Vector3 spawnValues;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < 20; i++) {
			var star = stars[Random.Range(0, stars.Length)];
			Instantiate(star, 
				new Vector3(
					Random.Range(-spawnValues.x, spawnValues.x), 
					Random.Range(-spawnValues.y, spawnValues.y), 
					spawnValues.z), 
				star.transform.rotation, transform);
		}
		StartCoroutine(SpawnStars());
	}

	IEnumerator SpawnStars(){
		while (true){
			yield return new WaitForSeconds(Random.Range(starsWait.x, starsWait.y));
			if (Random.value <= chanceStars){
				var star = stars[Random.Range(0, stars.Length)];
				Instantiate(
					star, 
					GetSpawnPosition(), 
					star.transform.rotation, transform);
			}
		}
	}
	
	Vector3 GetSpawnPosition(){
		// New stars appear at the fixed x of spawnValues.x, at a random height.
		return new Vector3(
			spawnValues.x, 
			Random.Range(-spawnValues.y, spawnValues.y), 
			spawnValues.z);
	}
}
