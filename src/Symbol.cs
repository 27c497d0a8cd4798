using System;
using UnityEngine;

[Serializable]
public class Symbol : MonoBehaviour {
    public new string name;
    public int type;

    /**
     * Metodo che ritorna la chiave con cui salvare un simbolo
     */
    public string getSymbolKey() {
        // The key depends only on type, so symbols with the same type share one key.
        return "symbol_" + type;
    }
}
