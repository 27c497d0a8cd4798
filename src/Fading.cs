using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image to opaque or clear.
/// </summary>
public class Fading : MonoBehaviour {
    public Image fadeImage;
    public float fadeTime;

    private int fadeDir;

    void Update() {
        if (fadeDir != 0) {
            ImageUtils.setAlpha(fadeImage, Mathf.Clamp(fadeImage.color.a + fadeDir * Time.deltaTime / fadeTime, 0, 1));
        }
    }

    //direction 1 verso opaco, -1 verso trasparente; ritorna la durata del fade
    public float BeginFade(int direction) {
        fadeDir = direction;
        return fadeTime;
    }
}
