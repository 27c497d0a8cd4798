/*
 * Sets the symbols screen's title and subtitle from LanguageManager strings when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class SymbolUIController : MonoBehaviour {
	public Text TitleText;
	public Text SubTitleText;

	// Use this for initialization
	void Start () {
		TitleText.text = LanguageManager.Instance.getString("symbols");
		SubTitleText.text = LanguageManager.Instance.getString("subtitle_symbols");
	}
}
