/*
 * Serializable mission definition, matched by GamePlayScore against the run's counters.
 */
using System;

[Serializable]
public class Mission {
    public mType missionType;
    public tType targetType;
    public string name;
    public int value;
    public bool inSingleGameplay;
    public string description;

    public enum mType {
        Destroy,
        Evade,
        /// <summary>
        /// Pacific is 3, so the value 2 is unused; keys use the enum names, not the numbers.
        /// </summary>
        Pacific = 3
    }
    public enum tType {
        Asteroid,
        Starship,
        BoltEnemy,
        Death,
        NoBolt,
        MaterialPick,
        Look,
        BonusPick,
        GameplayTime
    }

    /**
     * Metodo che ritorna la chiave da utilizzare per salvare una missione raggiunta
     */
    public string getMissionKey() {
        // Example: Destroy, 50, Asteroid gives "Destroy50Asteroid". Missions equal in all three
        // fields share a key.
        return missionType.ToString() + value + targetType.ToString();
    }
}
