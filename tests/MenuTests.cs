/*
 * Checks the Menu, Missions and Symbols scenes after Host.load and one frame: mission counts and
 * lists, the symbol grid, the phrases each screen shows, and scene changes through MySceneManager.
 * Prefs set between the load and the first frame are what the screens read when they fill in.
 * Scene switches show only on the next frame, so each MySceneManager call is followed by
 * Engine.Frame before the active scene is read. After every switch the manager is found again,
 * since the previous one belongs to the old scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Tests of the Menu, Missions and Symbols scenes.
public class MenuTests {
    static string text(string name) {
        return Host.named(name)[0].GetComponent<Text>().text;
    }

    /// <summary>
    /// Keeps the children's order, and a child without T gives null in the array rather than being
    /// skipped.
    /// </summary>
    static T[] children<T>(Transform parent) {
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetComponent<T>()).ToArray();
    }

    [Fact]
    public void missionsScreenCountsAndListsEachCategory() {
        Host.load("Missions");
        foreach (string key in new[] { "Destroy100Asteroid", "Evade120Death", "Evade1800GameplayTime", "Pacific30NoBolt" }) {
            PlayerPrefs.SetInt("mission" + key, 1);
        }
        Engine.Frame();
        // Four flags give 4 of 12 overall, and the categories hold 3 + 5 + 4 = 12 missions: 1/3
        // destroyer, 2/5 pilot, 1/4 pacifist.
        Assert.Equal(new[] { "4/12", "1/3", "2/5", "1/4" }, new[] { "Total", "CountDestroyer", "CountPilot", "CountPacifist" }.Select(text));
        Assert.Equal(new[] { "Missions", "Complete them all to become a legend", "Destroyer", "Pacifist", "Pilot" },
            new[] { "Title", "SubTitle", "Destroyer", "Pacifist", "Pilot" }.Select(text));

        MissionManager manager = Host.find<MissionManager>();
        Image[] panels = { manager.destroyerPanel, manager.pilotPanel, manager.pacifistPanel };
        string[][] shown = {
            new[] { "Destroy 100 asteroids", "", "" },
            new[] { "", "", "", "Survive for 2 minutes", "Play for 30 minutes" },
            new[] { "Do not shoot for 30 seconds", "", "", "" }
        };
        // Type 0 is destroyer, 1 pilot and 2 pacifist, matching the panels array. Done missions
        // show their text at alpha 1, locked ones show empty text at 0.3, and only the chosen
        // panel is at full alpha.
        foreach (int type in new[] { 1, 2, 0 }) {
            manager.fillList(type);
            Engine.Frame();
            MissionUI[] rows = children<MissionUI>(manager.listPanel);
            Assert.Equal(shown[type], rows.Select(r => r.DescriptionText.text));
            Assert.All(rows, r => Assert.Equal(r.DescriptionText.text == "" ? 0.3f : 1f, r.StatusImage.color.a));
            Assert.All(rows, r => Assert.Equal(r.StatusImage.color.a, r.DescriptionText.color.a));
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i == type ? 1f : 0.3f), panels.Select(p => p.color.a));
        }
    }

    [Fact]
    public void symbolsScreenShowsTheUnlockedSymbols() {
        Host.load("Symbols");
        // A stored 0 unlocks a symbol as 1 does: Andromeda shows and the total is 2/6.
        PlayerPrefs.SetInt("symbol_1", 0);
        PlayerPrefs.SetInt("symbol_4", 1);
        Engine.Frame();
        SymbolButton[] cells = children<SymbolButton>(Host.find<SymbolManager>().grid);
        Assert.Equal(Enumerable.Range(0, 6).Select(i => "symbol_" + i), cells.Select(c => c.SymbolImage.sprite.name));
        Assert.Equal(new[] { "", "Andromeda", "", "", "Lyra", "" }, cells.Select(c => c.SymbolText.text));
        Assert.Equal(new[] { 0.3f, 1, 0.3f, 0.3f, 1, 0.3f }, cells.Select(c => c.SymbolImage.color.a));
        Assert.Equal("2/6", text("Total"));
        Assert.Equal("Symbols", text("Title"));
        Assert.Equal("Collect the lost symbols of the galaxy", text("SubTitle"));
    }

    [Fact]
    public void phrasesShowALocalizedPhraseAndItsAuthorOnEachScreen() {
        Host.load("Missions");
        Engine.Frame();
        GameObject phrases = Host.find<PhrasesController>().gameObject;
        string[] keys = { "upgrades", "symbols", "missions", "menu_pause", "menu_gameover", "leaderboards" };
        List<PhrasesController> screens = new List<PhrasesController>();
        // Six copies of the scene's phrases object, one per type value 0 to 5, each filled in on
        // the next frame.
        for (int i = 0; i < keys.Length; i++) {
            PhrasesController screen = Object.Instantiate(phrases).GetComponent<PhrasesController>();
            screen.phrasesType = (PhrasesController.type)i;
            screens.Add(screen);
        }
        Engine.Frame();
        for (int i = 0; i < keys.Length; i++) {
            Assert.DoesNotContain("phrases_", screens[i].phrasesText.text + screens[i].phrasesAuthorText.text);
            // The phrase must equal one of the two localized variants for its key, and the author
            // must be the one with the same number.
            int n = Enumerable.Range(1, 2).Single(k => screens[i].phrasesText.text == LanguageManager.Instance.getString("phrases_" + keys[i] + "_" + k));
            Assert.Equal(LanguageManager.Instance.getString("phrases_author_" + keys[i] + "_" + n), screens[i].phrasesAuthorText.text);
        }
    }

    [Fact]
    public void sceneManagerLoadsScenesInBuildOrder() {
        Host.load("Menu");
        Engine.Frame();
        Host.find<MySceneManager>().nextLevel(false);
        Engine.Frame();
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        Engine.Frame();
        Host.find<MySceneManager>().previousLevel();
        Engine.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        Engine.Frame();
        MySceneManager manager = Host.find<MySceneManager>();
        Image fade = manager.GetComponent<Fading>().fadeImage;
        // With fading, the scene stays Menu while the fade alpha rises to 0.5 at half a second and
        // 1 at one second. Then Gameplay, build index 1, is active.
        manager.nextLevel(true);
        Engine.Run(0.5f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(0.5f, fade.color.a, 2);
        Engine.Run(0.5f);
        Assert.Equal(1, fade.color.a, 2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        Engine.Frame();
        // Symbols is build index 3.
        Host.find<MySceneManager>().loadLevel("Symbols");
        Engine.Frame();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);

        // Reloads for a clean start; loadLevelWithVibration both loads Missions and adds one to
        // the vibration count.
        Host.load("Menu");
        Engine.Frame();
        int vibrations = Handheld.vibrations;
        Host.find<MySceneManager>().loadLevelWithVibration("Missions");
        Engine.Frame();
        Assert.Equal("Missions", SceneManager.GetActiveScene().name);
        Assert.Equal(vibrations + 1, Handheld.vibrations);
    }

    [Fact]
    public void menuBackgroundScattersStarsAndSpawnsMeteorites() {
        Host.load("Menu");
        Engine.Frame();
        Transform stars = Host.find<StarsMenuController>().transform;
        // The menu starts with 20 stars under the controller and adds more over time.
        Assert.Equal(20, stars.childCount);
        // With chance 1, three seconds spawn at least four meteorite clones, each falling at 2 to
        // 5 units per second.
        Host.find<MeteoriteMenuController>().chanceMeteorite = 1;
        Engine.Run(3);
        Assert.True(stars.childCount > 20);
        GameObject[] meteorites = Host.named("Meteorite(Clone)");
        Assert.InRange(meteorites.Length, 4, 100);
        Assert.All(meteorites, m => Assert.InRange(-m.GetComponent<Rigidbody>().velocity.y, 2, 5));
    }
}
