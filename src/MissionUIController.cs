/*
 * Fills the missions screen's title, subtitle and category labels with localized strings, fetched
 * by key from LanguageManager.Instance when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionUIController : MonoBehaviour {

	public Text TitleText;
	public Text SubTitleText;

	public Text DestroyerText;
	public Text PacifistText;
	public Text PilotText;

	// Use this for initialization
	void Start () {
		TitleText.text = LanguageManager.Instance.getString("missions");
		SubTitleText.text = LanguageManager.Instance.getString("subtitle_missions");
		DestroyerText.text = LanguageManager.Instance.getString("destroyer");
		PacifistText.text = LanguageManager.Instance.getString("pacifist");
		PilotText.text = LanguageManager.Instance.getString("pilot");
	}
}
