/*
 * Adds each frame's time to timer while the game runs. Once the player's hp falls to zero or
 * below, it does the following only once: destroys the player and saves the run length through
 * GamePlayScore in whole seconds, so 59.98 s is saved as 59.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
    public PlayerController player;

    private float timer;
    private bool gameOver;
    private GamePlayScore gamePlayScore;

    void Start() {
        gamePlayScore = GetComponent<GamePlayScore>();
    }

    void Update() {
        if (gameOver) {
            return;
        }
        timer += Time.deltaTime;
        //fine partita quando il giocatore finisce la vita
        if (player.hp <= 0) {
            gameOver = true;
            player.beforeOnDestroy();
            Destroy(player.gameObject);
            gamePlayScore.setGameplayTime((int)timer);
            gamePlayScore.saveGameplayData();
        }
    }

    //durata della partita in secondi
    public float getTimer() {
        return timer;
    }
}
