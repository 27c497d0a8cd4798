using System.Collections.Generic;

/// <summary>
/// The symbols of the game, one for each sprite in Resources/Symbol.
/// </summary>
public static class SymbolGenerator {
    private static readonly string[] names = { "Orion", "Andromeda", "Pegasus", "Cassiopeia", "Lyra", "Draco" };

    public static List<Symbol> getAllSymbols() {
        List<Symbol> symbols = new List<Symbol>();
        for (int i = 0; i < names.Length; i++) {
            symbols.Add(new Symbol { name = names[i], type = i });
        }
        return symbols;
    }
}
