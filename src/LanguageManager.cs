using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts, read from Resources/strings.txt (key=value) on first use.
/// </summary>
public class LanguageManager {
    private static LanguageManager instance;
    private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

    public static LanguageManager Instance {
        get {
            if (instance == null) {
                instance = new LanguageManager();
            }
            return instance;
        }
    }

    private LanguageManager() {
        foreach (string line in Resources.Load<TextAsset>("strings").text.Split('\n')) {
            int equals = line.IndexOf('=');
            if (equals > 0) {
                strings[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r');
            }
        }
    }

    //una chiave mancante mostra la chiave stessa
    public string getString(string key) {
        return strings.TryGetValue(key, out string value) ? value : key;
    }
}
