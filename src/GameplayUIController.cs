using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the run's figures in the gameplay and game-over UI.
/// </summary>
public class GameplayUIController : MonoBehaviour {
    public Text scoreText;
    public Text darkMatterText;
    public Text siliconText;
    public Text symbolText;
    public Text missionText;

    public void setUIScore(int score) {
        scoreText.text = score.ToString();
    }

    public void setUIDarkMatter(int darkMatter) {
        darkMatterText.text = darkMatter.ToString();
    }

    public void setUISilicon(int silicon) {
        siliconText.text = silicon.ToString();
    }

    public void setUISymbol(int symbols) {
        symbolText.text = symbols.ToString();
    }

    public void setUIMission(int missions) {
        missionText.text = missions.ToString();
    }

    //riceve il punteggio prima del raddoppio
    public void setUIDoubleScore(int score) {
        scoreText.text = (score * 2).ToString();
    }
}
