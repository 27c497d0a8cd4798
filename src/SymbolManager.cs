/*
 * On Start, builds the symbols grid with one button per symbol. Each button takes the sprite at
 * the same index from Resources "Symbol". Its name and full alpha show only when PlayerPrefs has
 * the symbol's key, and the reached/total count goes in TotalText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SymbolManager : MonoBehaviour {

	public GameObject button;
	public Transform grid;
	public Text TotalText;

	List<Symbol> symbolList;
	Sprite[] symbolSprites;

	// Use this for initialization
	void Start () {
		symbolList = SymbolGenerator.getAllSymbols();
		symbolSprites = Resources.LoadAll<Sprite>("Symbol");
		fillList();
	}

	private void fillList(){
		int i = 0;
		int totalReached = 0;
		foreach (Symbol symbol in symbolList) {
			GameObject symbolRow = Instantiate(button);
			SymbolButton symbolButton = symbolRow.GetComponent<SymbolButton>();

			// Sprites pair with symbols by position, so there must be at least as many sprites as
			// symbols.
			symbolButton.SymbolImage.sprite = symbolSprites[i];

			if (PlayerPrefs.HasKey(symbol.getSymbolKey())){
				symbolButton.SymbolText.text = symbol.name;
				ImageUtils.setAlpha(symbolButton.SymbolImage, 1f);   	
				ImageUtils.setAlpha(symbolButton.SymbolText, 1f);
				totalReached++;
			}

			symbolRow.transform.SetParent(grid, false);
			i++;
		}

		TotalText.text = totalReached + "/" + symbolList.Count;
	}
}
