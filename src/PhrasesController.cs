/*
 * Picks one random quote at start and fills a text label and an author label with localized
 * strings. The phrasesType set in the inspector selects a key prefix, and the same random index
 * goes into both the phrase key and the author key, so the quote and its author come from the same
 * entry. For example, the Missions type with index 3 reads phrases_missions_3 and
 * phrases_author_missions_3.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhrasesController : MonoBehaviour {

    public type phrasesType;
    public Text phrasesText;
    public Text phrasesAuthorText;
    public int countPhrases;

    void Start() {
        // The upper bound of the integer Random.Range is exclusive, so phraseIndex runs from 1 to
        // countPhrases. The text keys must exist for every index in that range.
        int phraseIndex = UnityEngine.Random.Range(1, countPhrases + 1);
        // Each of the six enum values has a branch; a value outside the enum would leave both
        // labels unchanged.
        if (phrasesType == type.Upgrades) {
            phrasesText.text = LanguageManager.Instance.getString("phrases_upgrades_" + phraseIndex);
            phrasesAuthorText.text = LanguageManager.Instance.getString("phrases_author_upgrades_" + phraseIndex);
        } else if (phrasesType == type.Symbols) {
            phrasesText.text = LanguageManager.Instance.getString("phrases_symbols_" + phraseIndex);
            phrasesAuthorText.text = LanguageManager.Instance.getString("phrases_author_symbols_" + phraseIndex);
        } else if (phrasesType == type.Missions) {
            phrasesText.text = LanguageManager.Instance.getString("phrases_missions_" + phraseIndex);
            phrasesAuthorText.text = LanguageManager.Instance.getString("phrases_author_missions_" + phraseIndex);
        } else if (phrasesType == type.MenuPause) {
            phrasesText.text = LanguageManager.Instance.getString("phrases_menu_pause_" + phraseIndex);
            phrasesAuthorText.text = LanguageManager.Instance.getString("phrases_author_menu_pause_" + phraseIndex);
        } else if (phrasesType == type.MenuGameOver) {
            phrasesText.text = LanguageManager.Instance.getString("phrases_menu_gameover_" + phraseIndex);
            phrasesAuthorText.text = LanguageManager.Instance.getString("phrases_author_menu_gameover_" + phraseIndex);
        } else if (phrasesType == type.Leaderboards) {
            phrasesText.text = LanguageManager.Instance.getString("phrases_leaderboards_" + phraseIndex);
            phrasesAuthorText.text = LanguageManager.Instance.getString("phrases_author_leaderboards_" + phraseIndex);
        }
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Unity stores enum fields by number, so reordering these values would change which type
    /// existing inspector settings select.
    /// </summary>
    public enum type {
        Upgrades, Symbols, Missions, MenuPause, MenuGameOver, Leaderboards
    }
}
