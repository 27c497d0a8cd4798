using System.Collections.Generic;

/// <summary>
/// The missions of the game: one for each type and target that GamePlayScore checks.
/// </summary>
public static class MissionGenerator {

    public static List<Mission> getAllMissions() {
        // Death, NoBolt and the starship mission count within one run, the others count the
        // lifetime totals (an Evade mission in one run could never be reached).
        return new List<Mission> {
            mission(Mission.mType.Destroy, Mission.tType.Asteroid, 100, false, "Destroy 100 asteroids"),
            mission(Mission.mType.Destroy, Mission.tType.Starship, 10, true, "Destroy 10 starships in one game"),
            mission(Mission.mType.Destroy, Mission.tType.BoltEnemy, 50, false, "Destroy 50 enemy bolts"),
            mission(Mission.mType.Evade, Mission.tType.Asteroid, 100, false, "Evade 100 asteroids"),
            mission(Mission.mType.Evade, Mission.tType.Starship, 50, false, "Evade 50 starships"),
            mission(Mission.mType.Evade, Mission.tType.BoltEnemy, 100, false, "Evade 100 enemy bolts"),
            mission(Mission.mType.Evade, Mission.tType.Death, 120, true, "Survive for 2 minutes"),
            mission(Mission.mType.Evade, Mission.tType.GameplayTime, 1800, false, "Play for 30 minutes"),
            mission(Mission.mType.Pacific, Mission.tType.NoBolt, 30, true, "Do not shoot for 30 seconds"),
            mission(Mission.mType.Pacific, Mission.tType.MaterialPick, 500, false, "Pick 500 materials"),
            mission(Mission.mType.Pacific, Mission.tType.Look, 10, false, "Look at 10 planets"),
            mission(Mission.mType.Pacific, Mission.tType.BonusPick, 20, false, "Pick 20 bonuses")
        };
    }

    private static Mission mission(Mission.mType missionType, Mission.tType targetType, int value, bool inSingleGameplay, string name) {
        return new Mission { missionType = missionType, targetType = targetType, value = value, inSingleGameplay = inSingleGameplay, name = name };
    }
}
