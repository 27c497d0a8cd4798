using System.Collections.Generic;
using UnityEngine;
using System;
using GooglePlayGames;
using UnityEngine.Analytics;

/// <summary>
/// Collects one run's statistics, merges them into the lifetime totals kept in PlayerPrefs at game
/// over, checks missions against both, then updates the game-over UI, analytics and leaderboards.
/// </summary>
public class GamePlayScore : MonoBehaviour {

    private List<Mission> missions;
    private List<Mission> missionsReached;

    private int starships;
    private int asteroids;
    private int bolts;

    private int starshipsEvade;
    private int asteroidsEvade;
    private int boltEvade;

    private int gameplayTime;
    private int noBoltTime;

    private int materialPick;
    private int planetsLook;
    private int bonusPick;

    private int score;
    private int totalSymbolTaken;
    private int totalSiliconTaken;
    private int totalDarkMatterTaken;

    private bool doublesScore;

    private GameplayUIController gameplayUIController;

    void Start() {
        // Resets the per-run counters before the mission list is loaded. materialPick, score and
        // the resource totals are not reset here and keep their field defaults.
        init();
        missions = MissionGenerator.getAllMissions();
        gameplayUIController = GetComponent<GameplayUIController>();
    }

    /**
     * Metodo usato per inizializzare le variabili per evitare casi in cui rimangano dati di una partita precedente
     * Es: una variabile di una partita precedente indica che non stai piu' guardando un pianeta,
     * se non chiamassi questo metodo, non potrei calcolare il tempo di permanenza in questo caso.
     */

    private void init() {
        starships = 0;
        asteroids = 0;
        bolts = 0;
        starshipsEvade = 0;
        asteroidsEvade = 0;
        boltEvade = 0;
        gameplayTime = 0;
        noBoltTime = 0;
        planetsLook = 0;
        bonusPick = 0;
    }

    //metodo che si occupa di salvare i dati statistici, viene chiamato a fine partita
    private void saveData() {
        // After this block each counter holds the lifetime total rather than the run's value.
        // saveGameplayData copies the run values before it calls this method.
        asteroids += PlayerPrefs.GetInt("asteroid", 0);
        starships += PlayerPrefs.GetInt("starship", 0);
        bolts += PlayerPrefs.GetInt("bolt", 0);

        asteroidsEvade += PlayerPrefs.GetInt("asteroidevade", 0);
        starshipsEvade += PlayerPrefs.GetInt("starshipevade", 0);
        boltEvade += PlayerPrefs.GetInt("boltevade", 0);

        gameplayTime += PlayerPrefs.GetInt("gameplay_time", 0);
        materialPick += PlayerPrefs.GetInt("material_pick", 0);
        planetsLook += PlayerPrefs.GetInt("planet_look", 0);
        bonusPick += PlayerPrefs.GetInt("bonus_pick", 0);

        PlayerPrefs.SetInt("asteroid", asteroids);
        PlayerPrefs.SetInt("starship", starships);
        PlayerPrefs.SetInt("bolt", bolts);

        PlayerPrefs.SetInt("asteroidevade", asteroidsEvade);
        PlayerPrefs.SetInt("starshipevade", starshipsEvade);
        PlayerPrefs.SetInt("boltevade", boltEvade);

        PlayerPrefs.SetInt("gameplay_time", gameplayTime);
        PlayerPrefs.SetInt("material_pick", materialPick);
        PlayerPrefs.SetInt("planet_look", planetsLook);
        PlayerPrefs.SetInt("bonus_pick", bonusPick);
    }

    //metodo che viene chiamato dall'oggetto ResourceManager per calcolare i materiali presi
    public void saveResources(int silicon, int darkMatter) {
        // The arguments are this run's amounts. They are shown in the UI, and their sum counts
        // toward the material-pick statistic before being added to the stored totals.
        totalSiliconTaken = silicon;
        totalDarkMatterTaken = darkMatter;

        materialPick = silicon + darkMatter;

        silicon += PlayerPrefs.GetInt("silicon", 0);
        darkMatter += PlayerPrefs.GetInt("dark_matter", 0);

        PlayerPrefs.SetInt("silicon", silicon);
        PlayerPrefs.SetInt("dark_matter", darkMatter);
    }

    //metodo che valorizza il punteggio
    public void setScore(int score) {
        this.score = score;
    }

    public int getScore() {
        return score;
    }

    //metodo che valorizza la durata della partita
    public void setGameplayTime(int gameplayTime) {
        this.gameplayTime = gameplayTime;
    }

    //metodo che valorizza i simboli presi
    public void setTotalSymbolsTaken(int totalSymbolTaken) {
        this.totalSymbolTaken = totalSymbolTaken;
    }

    //metodo principale, viene chiamato alla fine della partita per calcolare le statistiche
    public void saveGameplayData() {
        //oggetti da distruggere
        int gameAsteroids = asteroids;
        int gameStarships = starships;
        int gameBolts = bolts;
        //tempo di gioco
        int gameGameplayTime = gameplayTime;

        //salvo su file statistiche
        saveData();

        //calcolo missioni raggiunte
        missionsReached = new List<Mission>();
        foreach (Mission mission in missions) {
            if (mission.missionType == Mission.mType.Destroy) {//se è una missione di distruzione
                if (mission.targetType == Mission.tType.Asteroid) {//se il mio target è un asteroide
                    checkMissionReached(mission, gameAsteroids, asteroids);
                } else if (mission.targetType == Mission.tType.Starship) {//se il mio target è un'astronave
                    checkMissionReached(mission, gameStarships, starships);
                } else if (mission.targetType == Mission.tType.BoltEnemy) {//se il mio target sono i bulloni sparati da nemici
                    checkMissionReached(mission, gameBolts, bolts);
                }
            } else if (mission.missionType == Mission.mType.Evade) {//se la missione è di evasione
                if (mission.targetType == Mission.tType.Asteroid) {
                    // Evade missions pass 0 as the run value, so an evade mission flagged
                    // inSingleGameplay can only succeed when its value is 0 or less.
                    checkMissionReached(mission, 0, asteroidsEvade);
                } else if (mission.targetType == Mission.tType.Starship) {
                    checkMissionReached(mission, 0, starshipsEvade);
                } else if (mission.targetType == Mission.tType.BoltEnemy) {
                    checkMissionReached(mission, 0, boltEvade);
                }else if (mission.targetType == Mission.tType.Death) {
                    // A Death mission succeeds when the run lasted at least mission.value seconds.
                    // For example, value 300 means dying after five minutes or later.
                    checkDurationMissionReached(mission, gameGameplayTime);
                } else if (mission.targetType == Mission.tType.GameplayTime) {
                    checkMissionReached(mission, 0, gameplayTime);
                }
            } else if (mission.missionType == Mission.mType.Pacific) {//se la missione è pacifica
                if (mission.targetType == Mission.tType.NoBolt) {
                    // noBoltTime is the longest gap, in whole seconds, between two shots in this
                    // run.
                    checkDurationMissionReached(mission, noBoltTime);
                } else if (mission.targetType == Mission.tType.MaterialPick) {
                    checkMissionReached(mission, 0, materialPick);
                } else if (mission.targetType == Mission.tType.Look) {
                    checkMissionReached(mission, 0, planetsLook);
                }else if (mission.targetType == Mission.tType.BonusPick) {
                    checkMissionReached(mission, 0, bonusPick);
                }
            }
        }

        //setto le informazioni della run che verrano mostrate nel menu gameover
        gameplayUIController.setUIScore(score);
        gameplayUIController.setUIDarkMatter(totalDarkMatterTaken);
        gameplayUIController.setUISilicon(totalSiliconTaken);
        gameplayUIController.setUISymbol(totalSymbolTaken);
        gameplayUIController.setUIMission(missionsReached.Count);

        //analitiche: per i dati
        string eventName = "gameOver";

        var eventAttributes = new Dictionary<string, object>();
        eventAttributes.Add("score", score);
        eventAttributes.Add("time", gameGameplayTime);
        eventAttributes.Add("silicon", totalSiliconTaken);
        eventAttributes.Add("darkMatter", totalDarkMatterTaken);
        eventAttributes.Add("symbols", totalSymbolTaken);
        eventAttributes.Add("missions", missionsReached.Count);

        Analytics.CustomEvent(eventName, eventAttributes);

        //pubblico punteggio e tempo su leaderboards, solo su android
        double milliseconds = TimeSpan.FromSeconds(gameGameplayTime).TotalMilliseconds;
        androidReportScoreLeaderboard();
        androidReportTimeLeaderboard(milliseconds);
    }

    //metodo che controlla il raggiungimento o meno di una missione
    //parametri: missione da controllare, statistiche della partita corrente, statistiche totali
    private void checkMissionReached(Mission mission, int enemyGameplay, int enemyTotal) {
        // A mission that is already stored as reached is skipped, so it is counted and saved at
        // most once across all games.
        if (!isAlreadyReached(mission)) {
            if (mission.inSingleGameplay) {
                if (enemyGameplay >= mission.value) {
                    missionsReached.Add(mission);
                    saveMissionReached(mission);
                }
            } else {
                if (enemyTotal >= mission.value) {
                    missionsReached.Add(mission);
                    saveMissionReached(mission);
                }
            }
        }
    }

    //metodo che controlla quando la durata di uan partita e' maggiore o uguale di speciifico valore - (eg: morire dopo 5 minuti)
    private void checkDurationMissionReached(Mission mission, int duration) {
        if (!isAlreadyReached(mission)) {
            // Duration missions count only within one run. When inSingleGameplay is false the
            // mission can never be reached.
            if (mission.inSingleGameplay) {
                if (duration >= mission.value) {
                    missionsReached.Add(mission);
                    saveMissionReached(mission);
                }
            }
        }
    }

    //metodo che salva il raggiungimento di una missione
    private void saveMissionReached(Mission mission) {
        // The key is built from the mission's type, value and target. Two missions with the same
        // three fields share one reached flag.
        PlayerPrefs.SetInt("mission" + mission.getMissionKey(), 1);
    }

    //metodo che controlla se una missione e' stata gia' raggiungta
    private bool isAlreadyReached(Mission mission) {
        return (PlayerPrefs.GetInt("mission" + mission.getMissionKey(), 0)) == 1;
    }

    //metodo che pubblica i punteggi sulla leaderboard google play games services su android
    private void androidReportScoreLeaderboard() {
        // The result callback is empty, so a failed report is ignored.
        PlayGamesPlatform.Instance.ReportScore(score, "LEADERBOARD_SCORE_ID", (bool success) => {
        });
    }

    //metodo che pubblica i tempi sulla leaderboard google play games services su android
    private void androidReportTimeLeaderboard(double millisecond) {
        PlayGamesPlatform.Instance.ReportScore(Convert.ToInt64(millisecond), "LEADERBOARD_TIME_ID", (bool success) => {
        });
    }

    //metodo che pubblica i punteggi su game center su ios
    private void iosReportScoreLeaderboard() {
        Social.ReportScore(score, "leaderboard_score", (bool success) => {
            // handle success or failure
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }

    //metodo che pubblica i tempi su game center su ios
    private void iosReportTimeLeaderboard(double millisecond) {
        Social.ReportScore(Convert.ToInt64(millisecond), "leaderboard_time", (bool success) => {
            // handle success or failure
            Debug.Log(success ? "Reported time successfully" : "Failed to report score");
        });
    }

    //metodi che aumentano i vari contatori
    public void addSharshipDestroyed() {
        starships++;
    }

    public void addAsteroidDestroyed() {
        asteroids++;
    }

    public void addBoltDestroyed() {
        bolts++;
    }

    public void addSharshipEvade() {
        starshipsEvade++;
    }

    public void addAsteroidEvade() {
        asteroidsEvade++;
    }

    public void addBoltEvade() {
        boltEvade++;
    }

    public void addDeltaBetweenFire(int deltaBetweenFire) {
        // Keeps only the largest gap seen so far.
        if (noBoltTime < deltaBetweenFire) {
            noBoltTime = deltaBetweenFire;
        }
    }

    public void addPlanetLook() {
        planetsLook++;
    }

    public void addBonusPick() {
        bonusPick++;
    }

    //metodo che raddoppia il punteggio e pubblica sulla leaderboard il punteggio appena raddoppiato
    public void setDoublesScore() {
        // The guard lets the score double at most once per run. The UI receives the score before
        // it is doubled.
        if (!doublesScore) {
            doublesScore = true;
            gameplayUIController.setUIDoubleScore(score);
            score *= 2;
            androidReportScoreLeaderboard();
            FeedbackMessage.ShowMessage(LanguageManager.Instance.getString("feedback_double_score"), 2f, new Vector3(0f, -180f, 0f));
        }
    }
}
