/*
 * Scene navigation helpers: move to the next or previous scene by build index, or load a scene by
 * name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MySceneManager : MonoBehaviour {
    public void nextLevel(bool fade) {
        if (fade) {
            // The string form requires this name to match the coroutine method exactly.
            StartCoroutine("fade");
        } else {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    //effettua il fade prima di cambiare scena
    IEnumerator fade() {
        // Waits the duration returned by Fading before loading.
        float fadeTime = GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void previousLevel() {
        // Build index minus one; the active scene must not be at index 0.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void loadLevel(string name) {
        SceneManager.LoadScene(name);
    }

    public void loadLevelWithVibration(string name) {
        // Vibrates for 300 before loading.
        Vibration.Vibrate(300);
        SceneManager.LoadScene(name);
    }
}
