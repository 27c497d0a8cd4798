/*
 * Registers the four scene names as the build order and a sceneLoaded handler, then builds each
 * scene from code when SceneManager reports it loaded. load asks for a scene and runs one
 * Engine.Frame, which ends by calling SceneManager.loadPending. The handler build then picks a
 * builder by scene name. Each builder creates objects with the make and ui helpers and fills their
 * fields in place of an inspector. Objects meant to be spawned later go through Engine.Prefab,
 * which takes them and their children out of Engine.objects, so the template itself gets no Start,
 * Update or physics.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the objects of each scene, with the values their inspector would hold,
/// when the scene is loaded. Prefabs are kept out of the scene.
/// </summary>
public static class Scenes {
    /// <summary>
    /// A static constructor runs on the first access to Scenes, which from the host is the load
    /// call, so the handler is in place before LoadScene asks for a scene.
    /// </summary>
    static Scenes() {
        SceneManager.buildOrder = new List<string> { "Menu", "Gameplay", "Missions", "Symbols" };
        SceneManager.sceneLoaded += build;
    }

    //carica la scena: e' costruita alla fine del frame, gli Start partono al frame dopo
    public static void load(string name) {
        SceneManager.LoadScene(name);
        // Without this frame the scene would not exist before Engine.Run; after it Engine.objects
        // holds the new scene, and the first frame of Engine.Run sends their Start.
        Engine.Frame();
    }

    static void build(Scene scene) {
        // A name with no case here adds no objects.
        switch (scene.name) {
            case "Menu": menu(); break;
            case "Gameplay": gameplay(); break;
            case "Missions": missions(); break;
            case "Symbols": symbols(); break;
        }
    }

    static void menu() {
        StarsMenuController stars = make<StarsMenuController>("Stars", Vector3.zero);
        // Euler(0, -90, 0) turns each star prefab's forward (0, 0, 1) into (-1, 0, 0); each mover
        // call builds its own separate prefab.
        stars.stars = new[] { mover("Star", 4, Quaternion.Euler(0, -90, 0)), mover("Bright star", 6, Quaternion.Euler(0, -90, 0)) };
        stars.chanceStars = 0.8f;
        stars.starsWait = new Vector2(0.1f, 0.5f);
        stars.spawnValues = new Vector3(10, 6, 5);

        MeteoriteMenuController meteorites = make<MeteoriteMenuController>("Meteorites", Vector3.zero);
        meteorites.meteorite = meteorite();
        meteorites.chanceMeteorite = 0.7f;
        meteorites.meteoriteWait = new Vector2(0.5f, 1.5f);
        meteorites.spawnValues = new Vector3(8, 8, 5);
        meteorites.count = new Vector2(2, 4);
        meteorites.maxDistance = 3;

        // Only Menu and Gameplay get the fade object; Missions and Symbols do not.
        sceneManager();
    }

    static void gameplay() {
        GameObject controller = make("GameController", Vector3.zero);
        controller.tag = "GameController";
        GameController gameController = controller.AddComponent<GameController>();
        // GameController.Start looks up GamePlayScore on its own object, so both components must
        // sit on this one object.
        controller.AddComponent<GamePlayScore>();
        GameplayUIController gameplayUI = controller.AddComponent<GameplayUIController>();
        // The five texts are children of the controller, so removing the controller removes them
        // too.
        gameplayUI.scoreText = ui<Text>("ScoreText", controller.transform);
        gameplayUI.darkMatterText = ui<Text>("DarkMatterText", controller.transform);
        gameplayUI.siliconText = ui<Text>("SiliconText", controller.transform);
        gameplayUI.symbolText = ui<Text>("SymbolText", controller.transform);
        gameplayUI.missionText = ui<Text>("MissionText", controller.transform);

        GameObject boundary = make("Boundary", Vector3.zero);
        boundary.transform.localScale = new Vector3(17, 11, 1);

        GameObject ship = make("Player", Vector3.zero);
        ship.tag = "Player";
        ship.AddComponent<Rigidbody>();
        PlayerController player = ship.AddComponent<PlayerController>();
        // GameController.Update reads player.hp every frame, so this link must be set before the
        // first frame runs.
        gameController.player = player;
        player.touchpadCanvas = make("TouchpadCanvas", Vector3.zero);
        player.touchpad = make<Touchpad>("Touchpad", Vector3.zero, player.touchpadCanvas.transform);
        player.speedAc = 10;
        player.smooth = 0.5f;
        player.touchpadSensibility = 8;
        player.hp = 3;
        player.boundary = boundary.transform;
        // The bolt keeps the identity rotation, the same as the ship's, so its forward stays (0,
        // 0, 1).
        player.shot = mover("Bolt", 20, Quaternion.identity);
        // ShotSpawn sits one unit ahead along z in the ship's local space and moves with the ship
        // as its child.
        player.shotSpawn = make("ShotSpawn", new Vector3(0, 0, 1), ship.transform).transform;
        player.fireRate = 0.25f;
        player.effectShield = effect("Shield");
        player.shieldDuration = 5;
        player.flashAttack = effect("FlashAttack");
        player.flashAttackDuration = 5;
        player.flashAttackRate = 0.15f;
        player.effectParticleEMP = effect("ParticleEMP");
        player.particleEMPDuration = 3;
        player.effectMagnet = effect("Magnet");
        player.magnetDuration = 5;
        player.effectInverter = effect("Inverter");
        player.inverterDuration = 5;
        player.effectWaitShoot = effect("WaitShoot");

        // Same values as the menu's meteorites except chanceMeteorite 0.8 instead of 0.7 and
        // spawnValues (0, 8, 7) instead of (8, 8, 5).
        MeteoriteController meteorites = make<MeteoriteController>("Meteorites", Vector3.zero);
        meteorites.meteorite = meteorite();
        meteorites.chanceMeteorite = 0.8f;
        meteorites.meteoriteWait = new Vector2(0.5f, 1.5f);
        meteorites.spawnValues = new Vector3(0, 8, 7);
        meteorites.count = new Vector2(2, 4);
        meteorites.maxDistance = 3;

        //nemici e oggetti che vengono verso la navicella (-z)
        Enemy enemy = make<Enemy>("Enemy", new Vector3(0, 2, 12));
        // Euler(0, 180, 0) turns forward (0, 0, 1) into (0, 0, -1), pointing from z = 12 back
        // toward the ship at the origin.
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        enemy.hp = 3;
        enemy.level = 1;
        enemy.score = 10;
        enemy.gameObject.AddComponent<Rigidbody>();
        MoverByTimer moverByTimer = enemy.gameObject.AddComponent<MoverByTimer>();
        moverByTimer.speed = 3;
        moverByTimer.acceleration = 0.1f;

        // This object gets only a Rigidbody and a MoverBezier, with all of its fields left at
        // their defaults.
        make<Rigidbody>("Bezier enemy", new Vector3(0, -2, 12)).gameObject.AddComponent<MoverBezier>();

        Rigidbody silicon = make<Rigidbody>("Silicon", new Vector3(0, 3, 10));
        silicon.transform.rotation = Quaternion.Euler(0, 180, 0);
        MagneticMover magneticMover = silicon.gameObject.AddComponent<MagneticMover>();
        magneticMover.speed = 2;
        magneticMover.speedMagnetic = 2;

        MoveTowards planet = make<MoveTowards>("Planet", new Vector3(5, 4, 15));
        planet.targetX = 5;
        planet.targetY = new Vector2(-4, 4);
        planet.speed = 1;
        planet.gameObject.AddComponent<Rotate>().speed = 10;

        FeedbackMessage feedback = make<FeedbackMessage>("FeedbackMessage", Vector3.zero);
        // The message text is built fully opaque and visible; FeedbackMessage.Start hides it on
        // the first frame.
        feedback.messageText = ui<Text>("Message", feedback.transform);

        sceneManager();
    }

    static void missions() {
        GameObject row = make("MissionRow", Vector3.zero);
        MissionUI missionUI = row.AddComponent<MissionUI>();
        // These graphics are set to alpha 0.3 before the row becomes a template, so every copy
        // made from it starts from these values.
        missionUI.DescriptionText = ui<Text>("Description", row.transform, 0.3f);
        missionUI.StatusImage = ui<Image>("Status", row.transform, 0.3f);

        MissionManager manager = make<MissionManager>("MissionManager", Vector3.zero);
        // Prefab also walks the transform's children, so Description and Status leave the scene
        // together with the row.
        manager.rowMission = Engine.Prefab(row);
        manager.listPanel = make("ListPanel", Vector3.zero, manager.transform).transform;
        manager.TotalText = ui<Text>("Total", manager.transform);
        manager.CountDestroyerText = ui<Text>("CountDestroyer", manager.transform);
        manager.CountPacifistText = ui<Text>("CountPacifist", manager.transform);
        manager.CountPilotText = ui<Text>("CountPilot", manager.transform);
        manager.destroyerPanel = ui<Image>("DestroyerPanel", manager.transform);
        manager.pacifistPanel = ui<Image>("PacifistPanel", manager.transform);
        manager.pilotPanel = ui<Image>("PilotPanel", manager.transform);

        MissionUIController missionUIController = make<MissionUIController>("MissionUIController", Vector3.zero);
        missionUIController.TitleText = ui<Text>("Title", missionUIController.transform);
        missionUIController.SubTitleText = ui<Text>("SubTitle", missionUIController.transform);
        missionUIController.DestroyerText = ui<Text>("Destroyer", missionUIController.transform);
        missionUIController.PacifistText = ui<Text>("Pacifist", missionUIController.transform);
        missionUIController.PilotText = ui<Text>("Pilot", missionUIController.transform);

        // Missions and Symbols build the same phrases block and differ only in phrasesType.
        phrases(PhrasesController.type.Missions);
    }

    static void symbols() {
        GameObject button = make("SymbolButton", Vector3.zero);
        SymbolButton symbolButton = button.AddComponent<SymbolButton>();
        symbolButton.SymbolText = ui<Text>("Name", button.transform, 0.3f);
        symbolButton.SymbolImage = ui<Image>("Image", button.transform, 0.3f);

        SymbolManager manager = make<SymbolManager>("SymbolManager", Vector3.zero);
        // As with the mission row, the button and its Name and Image children stay out of the
        // scene as a template.
        manager.button = Engine.Prefab(button);
        manager.grid = make("Grid", Vector3.zero, manager.transform).transform;
        manager.TotalText = ui<Text>("Total", manager.transform);

        SymbolUIController symbolUIController = make<SymbolUIController>("SymbolUIController", Vector3.zero);
        symbolUIController.TitleText = ui<Text>("Title", symbolUIController.transform);
        symbolUIController.SubTitleText = ui<Text>("SubTitle", symbolUIController.transform);

        phrases(PhrasesController.type.Symbols);
    }

    static void phrases(PhrasesController.type type) {
        PhrasesController phrases = make<PhrasesController>("Phrases", Vector3.zero);
        phrases.phrasesType = type;
        phrases.countPhrases = 2;
        phrases.phrasesText = ui<Text>("Phrase", phrases.transform);
        phrases.phrasesAuthorText = ui<Text>("Author", phrases.transform);
    }

    static void sceneManager() {
        GameObject manager = make("SceneManager", Vector3.zero);
        manager.AddComponent<MySceneManager>();
        Fading fading = manager.AddComponent<Fading>();
        // Alpha 0 starts the fade fully clear. After BeginFade(1), each frame adds 0.02 /
        // fadeTime, so with fadeTime = 1 the image is opaque after 50 frames, one second.
        fading.fadeImage = ui<Image>("Fade", manager.transform, 0);
        fading.fadeTime = 1;
    }

    static GameObject make(string name, Vector3 position, Transform parent = null) {
        GameObject gameObject = new GameObject(name);
        // Passing false keeps local values, and localPosition is set afterward, so position is
        // relative to the parent, or to the world when parent is null.
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    static T make<T>(string name, Vector3 position, Transform parent = null) where T : Component, new() {
        return make(name, position, parent).AddComponent<T>();
    }

    static T ui<T>(string name, Transform parent, float alpha = 1) where T : Graphic, new() {
        T graphic = make<T>(name, Vector3.zero, parent);
        // Only the colour's a is replaced; r, g and b keep the graphic's default.
        ImageUtils.setAlpha(graphic, alpha);
        return graphic;
    }

    static GameObject mover(string name, float speed, Quaternion rotation) {
        // make puts the object in the scene and Prefab takes it straight out, before any frame can
        // send it Start. The rotation and components set after this still belong to the template.
        GameObject prefab = Engine.Prefab(make(name, Vector3.zero));
        prefab.transform.rotation = rotation;
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Mover>().speed = speed;
        return prefab;
    }

    //cade verso il basso (-y)
    static GameObject meteorite() {
        GameObject prefab = Engine.Prefab(make("Meteorite", Vector3.zero));
        // Euler(90, 0, 0) turns forward (0, 0, 1) into (0, -1, 0).
        prefab.transform.rotation = Quaternion.Euler(90, 0, 0);
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<MoverMeteroite>().speed = new Vector2(2, 5);
        prefab.AddComponent<RandomRotator>().tumble = 2;
        return prefab;
    }

    static GameObject effect(string name) {
        // An effect is a bare named template with no components besides its transform.
        return Engine.Prefab(make(name, Vector3.zero));
    }
}
