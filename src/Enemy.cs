/*
 * Holds an enemy's stats; TakeDamage subtracts the given amount from hp.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    public int hp;
    public int level;
    public int score;
    public float chanceSpawn;
    public float prm;

    public void TakeDamage(int amount) {
        hp -= amount;
    }
}
