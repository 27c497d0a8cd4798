/*
 * Drives the Gameplay scene through the test host and checks what a run leaves behind: the
 * game-over texts, the PlayerPrefs totals and mission flags, the analytics event and the
 * leaderboard scores, along with ship movement, firing, power-ups and the movers. Each test starts
 * with play, which loads a fresh scene on cleared prefs and runs one frame before score and player
 * are looked up. playAgain reloads without clearing, so the totals of the earlier run carry into
 * the next. die sets hp to zero and runs one frame, after which the game-over results are read
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Tests of the Gameplay scene.
public class GameplayTests {
    /// <summary>
    /// Refreshed by play and playAgain after every load, because a reload replaces the scene's
    /// objects and the old references would point at discarded ones.
    /// </summary>
    GamePlayScore score;
    PlayerController player;

    /// <summary>
    /// The tilt settings are applied after Host.load and before the first frame, since Host.load
    /// resets the platform and the acceleration. The acceleration set here is the resting tilt that
    /// the tilt test treats as no movement.
    /// </summary>
    void play(bool tilt = false) {
        Host.load("Gameplay");
        if (tilt) {
            Application.platform = RuntimePlatform.Android;
            PlayerPrefs.SetString("input_type", InputType.Accelerometer.ToString());
            Input.acceleration = new Vector3(0.1f, 0.2f, -0.9f);
        }
        Engine.Frame();
        score = Host.find<GamePlayScore>();
        player = Host.find<PlayerController>();
    }

    //una nuova partita senza cancellare i PlayerPrefs
    void playAgain() {
        // Calls Scenes.load directly because Host.load would also empty the analytics events and
        // leaderboard scores and reseed Random. Social.scores.Last() in the first test relies on
        // the first run's scores still being there.
        Scenes.load("Gameplay");
        Engine.Frame();
        score = Host.find<GamePlayScore>();
        player = Host.find<PlayerController>();
    }

    /// <summary>
    /// Zero hp alone ends the run, and a single frame is enough for the game-over results to be
    /// readable.
    /// </summary>
    void die() {
        player.hp = 0;
        Engine.Frame();
    }

    /// <summary>
    /// Uses the first object with exactly this name and throws if there is none, which fails the
    /// test.
    /// </summary>
    static string text(string name) {
        return Host.named(name)[0].GetComponent<Text>().text;
    }

    /// <summary>
    /// Counts the live bolt clones by their "(Clone)" name.
    /// </summary>
    static int shots() {
        return Host.named("Bolt(Clone)").Length;
    }

    /// <summary>
    /// Presses at (100, 100) and drags by (x, y) without releasing, so the offset holds until
    /// OnPointerUp. Here +y drag moves the ship toward +y, and after inverse commands a +x drag
    /// moves it toward −z.
    /// </summary>
    static void drag(Touchpad pad, float x, float y) {
        pad.OnPointerDown(new PointerEventData { position = new Vector2(100, 100) });
        pad.OnDrag(new PointerEventData { position = new Vector2(100 + x, 100 + y) });
    }

    [Fact]
    public void gameOverAddsTheRunToTheTotalsAndStoresMissionsOnce() {
        // One run of 2 seconds with 60 asteroids, 10 starships, score 120 and 2 symbols; the
        // game-over screen then counts one mission.
        play();
        for (int i = 0; i < 60; i++) score.addAsteroidDestroyed();
        for (int i = 0; i < 10; i++) score.addSharshipDestroyed();
        score.setScore(120);
        score.setTotalSymbolsTaken(2);
        Engine.Run(2);
        die();

        Assert.Null(GameObject.FindWithTag("Player"));
        Assert.Equal(60, PlayerPrefs.GetInt("asteroid"));
        Assert.Equal(2, PlayerPrefs.GetInt("gameplay_time"));
        Assert.Equal(new[] { "120", "0", "0", "2", "1" }, new[] { "ScoreText", "DarkMatterText", "SiliconText", "SymbolText", "MissionText" }.Select(text));
        var gameOver = Assert.Single(Analytics.events);
        Assert.Equal("gameOver", gameOver.name);
        Assert.Equal(new Dictionary<string, object> { { "score", 120 }, { "time", 2 }, { "silicon", 0 }, { "darkMatter", 0 }, { "symbols", 2 }, { "missions", 1 } }, gameOver.data);
        // Time is reported in milliseconds, so 2 seconds of play give 2000.
        Assert.Equal(new[] { ("LEADERBOARD_SCORE_ID", 120L), ("LEADERBOARD_TIME_ID", 2000L) }, Social.scores);
        // Another second after game over adds no second gameOver event, so the game-over work
        // happens once per run.
        Engine.Run(1);
        Assert.Single(Analytics.events);

        // la seconda partita: i totali crescono, la missione gia' salvata non si conta piu'
        playAgain();
        for (int i = 0; i < 40; i++) score.addAsteroidDestroyed();
        for (int i = 0; i < 10; i++) score.addSharshipDestroyed();
        Engine.Run(1);
        die();
        // gameplay_time is a running total, 2 + 1 = 3, while the leaderboard receives only this
        // run's 1000 ms.
        Assert.Equal(3, PlayerPrefs.GetInt("gameplay_time"));
        Assert.Equal(("LEADERBOARD_TIME_ID", 1000L), Social.scores.Last());
        // Kill totals add across runs: 60 + 40 = 100 asteroids and 10 + 10 = 20 starships.
        // Reaching 100 sets the asteroid mission, and MissionText shows 1 for this run alone.
        Assert.Equal(100, PlayerPrefs.GetInt("asteroid"));
        Assert.Equal(20, PlayerPrefs.GetInt("starship"));
        Assert.Equal(1, PlayerPrefs.GetInt("missionDestroy100Asteroid"));
        Assert.Equal("1", text("MissionText"));
    }

    [Fact]
    public void singleRunAndDurationMissionsCountOnlyTheRun() {
        play();
        // Six starships and a 29-second gap reach neither mission, so MissionText reads 0.
        for (int i = 0; i < 6; i++) score.addSharshipDestroyed();
        score.addDeltaBetweenFire(29);
        die();
        Assert.Equal("0", text("MissionText"));

        playAgain();
        for (int i = 0; i < 6; i++) score.addSharshipDestroyed();
        score.addDeltaBetweenFire(30);
        score.addDeltaBetweenFire(5);
        die();
        Assert.Equal(12, PlayerPrefs.GetInt("starship"));
        // Starships total 12 across the two runs, yet the ten-starship flag stays unset, so that
        // mission looks at one run only. The 30-second gap earns the pacifist flag even though a
        // 5-second gap comes after it.
        Assert.False(PlayerPrefs.HasKey("missionDestroy10Starship"));
        Assert.Equal(1, PlayerPrefs.GetInt("missionPacific30NoBolt"));
        Assert.Equal("1", text("MissionText"));
    }

    [Fact]
    public void resourcesOfTheRunAreShownStoredAndCountedAsMaterial() {
        play();
        // Values set after the load act as totals from earlier runs: 10 silicon and 495 picked
        // materials. The run then adds 3 silicon and 4 dark matter.
        PlayerPrefs.SetInt("silicon", 10);
        PlayerPrefs.SetInt("material_pick", 495);
        score.saveResources(3, 4);
        die();
        Assert.Equal("3", text("SiliconText"));
        Assert.Equal("4", text("DarkMatterText"));
        // Totals become 10 + 3 = 13 silicon and 4 dark matter, and material_pick becomes 495 + 3 +
        // 4 = 502, which passes 500 and sets the pacifist material mission.
        Assert.Equal(13, PlayerPrefs.GetInt("silicon"));
        Assert.Equal(4, PlayerPrefs.GetInt("dark_matter"));
        Assert.Equal(502, PlayerPrefs.GetInt("material_pick"));
        Assert.Equal(1, PlayerPrefs.GetInt("missionPacific500MaterialPick"));
    }

    [Fact]
    public void doubleScoreOnceARunWithItsFeedback() {
        play();
        score.setScore(50);
        // The second call changes nothing: 50 doubles once to 100, and that score reaches the
        // leaderboard before the run ends.
        score.setDoublesScore();
        score.setDoublesScore();
        Assert.Equal(100, score.getScore());
        Assert.Equal("100", text("ScoreText"));
        Assert.Equal(new[] { ("LEADERBOARD_SCORE_ID", 100L) }, Social.scores);

        Text message = Host.find<FeedbackMessage>().messageText;
        Assert.Equal("Double score!", message.text);
        // The feedback text sits at y = −180 and hides after two seconds: it is still active at
        // 1.9 s and inactive at 2.0 s.
        Assert.Equal(-180, message.transform.localPosition.y);
        Engine.Run(1.9f);
        Assert.True(message.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.False(message.gameObject.activeSelf);
    }

    [Fact]
    public void touchpadDragMovesTheShipInsideTheBoundary() {
        play();
        Assert.True(player.touchpadCanvas.activeSelf);
        // A drag of 50 upward brings the ship to y = 4 after half a second, and further dragging
        // stops it at the boundary.
        drag(player.touchpad, 0, 50);
        Engine.Run(0.5f);
        Assert.Equal(4, player.transform.position.y, 3);
        Engine.Run(1);
        // l'area e' (scala - 1) / 2: y entro 5, piu' l'ultimo passo
        Assert.InRange(player.transform.position.y, 5, 5.17f);

        // Releasing the pad stops the ship: one frame later its velocity is zero.
        player.touchpad.OnPointerUp(new PointerEventData());
        Engine.Frame();
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);

        // Inverse commands map the x drag onto −z, and an Inverter clone exists while they last.
        // Once it is gone within five seconds, the same drag moves the ship toward +z again.
        player.activateInverseCommands();
        drag(player.touchpad, 50, 0);
        Engine.Run(0.5f);
        Assert.Equal(-4, player.transform.position.z, 3);
        Assert.Single(Host.named("Inverter(Clone)"));
        Engine.Run(5);
        Assert.Empty(Host.named("Inverter(Clone)"));
        Vector3 inverted = player.transform.position;
        Engine.Run(0.5f);
        Assert.True(player.transform.position.z > inverted.z + 3);
    }

    [Fact]
    public void tiltMovesTheShipAndATouchFiresUntilItIsHeldTooLong() {
        // With the accelerometer the touchpad canvas is hidden. The resting tilt (0.1, 0.2, −0.9)
        // keeps the ship at the origin, while raising x to 0.35 moves it beyond z = 1 in half a
        // second.
        play(tilt: true);
        Assert.False(player.touchpadCanvas.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, player.transform.position);
        Input.acceleration = new Vector3(0.35f, 0.2f, -0.9f);
        Engine.Run(0.5f);
        Assert.True(player.transform.position.z > 1);

        // A Began touch followed by Stationary frames keeps firing, giving four bolts in one
        // second.
        Host.touch(TouchPhase.Began);
        Engine.Frame();
        Host.touch(TouchPhase.Stationary);
        Engine.Run(1);
        Assert.Equal(4, shots());
        // tenuto oltre 5 s: 2 s senza sparare
        Engine.Run(4.5f);
        // While WaitShoot exists no bolt is added for 1.5 s; within one more second firing resumes
        // and WaitShoot is gone.
        Assert.Single(Host.named("WaitShoot(Clone)"));
        int locked = shots();
        Engine.Run(1.5f);
        Assert.Equal(locked, shots());
        Engine.Run(1);
        Assert.True(shots() > locked);
        Assert.Empty(Host.named("WaitShoot(Clone)"));
    }

    [Fact]
    public void fireButtonShootsAtFireRateAndTheLongestGapReachesTheScore() {
        play();
        Engine.Run(0.5f);
        // Two presses in the same frame give a single bolt, held back by the fire rate.
        player.fireButton();
        player.fireButton();
        GameObject shot = Assert.Single(Host.named("Bolt(Clone)"));
        // The bolt starts at z = 1 and is at z = 11 half a second later, so it travels (11 − 1) /
        // 0.5 = 20 units per second.
        Assert.Equal(1, shot.transform.position.z);
        Engine.Run(0.5f);
        Assert.Equal(11, shot.transform.position.z, 3);
        // After 30 s without firing the next press still fires, and that 30-second gap alone earns
        // the pacifist flag.
        Engine.Run(30);
        player.fireButton();
        Assert.Equal(2, shots());
        die();
        Assert.Equal(1, PlayerPrefs.GetInt("missionPacific30NoBolt"));

        // anche l'ultimo intervallo prima della distruzione
        play();
        Engine.Run(0.5f);
        player.fireButton();
        Engine.Run(30.5f);
        die();
        Assert.Equal(1, PlayerPrefs.GetInt("missionPacific30NoBolt"));
    }

    [Fact]
    public void powerUpsLastTheirDurationAndTheirEffectGoes() {
        play(tilt: true);
        Rigidbody silicon = Host.named("Silicon")[0].GetComponent<Rigidbody>();
        // Four power-ups at once give shield and magnet flags, a fire rate of 0.1, and one child
        // per power-up after ShotSpawn. While the magnet lasts, the silicon moves down toward the
        // ship.
        player.activateDefensiveShield();
        player.activateFlashAttack();
        player.activateMagnet();
        player.activateParticleEMP();
        Assert.True(player.hasShield);
        Assert.True(player.hasMagnet);
        Assert.Equal(0.1f, player.fireRate, 3);
        Host.touch(TouchPhase.Began);
        Engine.Frame();
        Host.touch(TouchPhase.Stationary);
        Engine.Run(0.5f);
        Assert.True(silicon.velocity.y < 0);
        Assert.Equal(new[] { "ShotSpawn", "Shield(Clone)", "FlashAttack(Clone)", "Magnet(Clone)", "ParticleEMP(Clone)" },
            Enumerable.Range(0, player.transform.childCount).Select(i => player.transform.GetChild(i).name));
        // Despite the held touch, no bolt exists 2.9 s in, and some exist by 3.1 s.
        Engine.Run(2.4f);
        Assert.Equal(0, shots());
        Engine.Run(0.2f);
        Assert.True(shots() > 0);

        // By 5.1 s every effect has ended: the flags are off, the fire rate is back to 0.25, the
        // silicon moves at z −2 with y 0 again, and only ShotSpawn remains under the player.
        Engine.Run(2);
        Assert.False(player.hasShield);
        Assert.False(player.hasMagnet);
        Assert.Equal(0.25f, player.fireRate, 3);
        Assert.Equal(-2, silicon.velocity.z, 3);
        Assert.Equal(0, silicon.velocity.y, 3);
        Assert.Equal(1, player.transform.childCount);
    }

    [Fact]
    public void moversFollowTheirRules() {
        play();
        Rigidbody enemy = Host.find<Enemy>().GetComponent<Rigidbody>();
        MoveTowards planet = Host.find<MoveTowards>();
        Quaternion rotation = planet.transform.rotation;
        // At speed 100 for one second, the planet lands on x 5 and z 0 with y within ±4, turned 10
        // degrees about z from where it started.
        planet.speed = 100;
        Engine.Run(1);
        Assert.Equal(new Vector3(5, 0, 0).ToString(), new Vector3(planet.transform.position.x, 0, planet.transform.position.z).ToString());
        Assert.InRange(planet.transform.position.y, -4, 4);
        Quaternion turned = rotation * Quaternion.Euler(0, 0, 10);
        Assert.Equal(turned.z, planet.transform.rotation.z, 3);
        Assert.Equal(turned.w, planet.transform.rotation.w, 3);

        Engine.Run(9);
        // After ten seconds the enemy made at load still moves at −3.
        Assert.Equal(-3, enemy.velocity.z, 3);
        // un nemico creato dopo 10 s: velocita' x (1 + 10 * 0.1)
        GameObject late = Object.Instantiate(enemy.gameObject);
        Engine.Frame();
        Assert.Equal(-6, late.GetComponent<Rigidbody>().velocity.z, 3);

        // la curva a meta' percorso (t = 0.5) dopo 500 frame
        Rigidbody bezier = Host.named("Bezier enemy")[0].GetComponent<Rigidbody>();
        // The Bezier enemy's velocity is checked to two and one decimal places, (·, 2, −6.5).
        Assert.Equal(2, bezier.velocity.y, 2);
        Assert.Equal(-6.5f, bezier.velocity.z, 1);
    }

    [Fact]
    public void meteoriteControllerSpawnsGroupsUnderItself() {
        play();
        MeteoriteController controller = Host.find<MeteoriteController>();
        // A chance of 1 makes a group at every opportunity, so 3.1 s puts at least four meteorites
        // under the controller. Each falls at 2 to 5 units per second and spins with a nonzero
        // angular velocity below 2.
        controller.chanceMeteorite = 1;
        Engine.Run(3.1f);
        Assert.InRange(controller.transform.childCount, 4, 100);
        for (int i = 0; i < controller.transform.childCount; i++) {
            Rigidbody meteorite = controller.transform.GetChild(i).GetComponent<Rigidbody>();
            Assert.InRange(-meteorite.velocity.y, 2, 5);
            Assert.InRange(meteorite.angularVelocity.magnitude, 0.0001f, 2);
        }
    }

    [Fact]
    public void enemyTakesDamage() {
        play();
        Enemy enemy = Host.find<Enemy>();
        // Damage 2 leaves hp 1, so the enemy starts with 3.
        enemy.TakeDamage(2);
        Assert.Equal(1, enemy.hp);
    }
}
