/*
 * Holds the text and image that SymbolManager fills for each symbol button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SymbolButton : MonoBehaviour {

	public Text SymbolText;
	public Image SymbolImage;
}
