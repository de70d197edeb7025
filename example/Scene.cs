// The host's part that the engine would play from the game's scene: builds the scene's objects in
// code and wires their inspector fields. Values are of our choosing; the art is blank.
using Games.nortevo;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Kept so that Commands.Out can send the destroyer's trigger contact straight to it.
    /// </summary>
    public static ObstacleDestroyer Destroyer;

    /// <summary>Builds the scene anew and runs its first frame.</summary>
    public static void Load()
    {
        // Reset comes first so that every load starts from no objects, time 0 and empty
        // PlayerPrefs, even when a scene was already loaded.
        Engine.Reset();
        // The MainCamera tag is what Camera.main searches for. At z -10, ScreenToWorldPoint adds
        // the given z to the camera's own z.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        var prefabs = new GameObject("Prefabs");
        // The templates stay inactive; Engine.Frame skips objects not active in the hierarchy, so
        // the behaviours on them and on their children never get Start or Update. The tests expect
        // the rocket in play to be a different object from this one.
        prefabs.SetActive(false);
        var rocket = Child(prefabs, "Rocket");
        rocket.AddComponent<Collider2D>();
        var player = rocket.AddComponent<Player>();
        // Three lives match the three life images built for the in-game view below.
        player.Life = 3;
        player.PlayerSpeed = 6;
        player.PlayerDirecttion = MoveDirection.Left;
        player.Rocket = Child(rocket, "Body");
        player.Rocket.AddComponent<SpriteRenderer>();
        player.Flame = Child(rocket, "Flame");
        player.Flame.AddComponent<SpriteRenderer>();
        // The flame starts hidden; the tests expect holding to show it and releasing to hide it
        // again.
        player.Flame.SetActive(false);

        new GameObject("Game").AddComponent<GameManager>();
        new GameObject("Score").AddComponent<ScoreManager>();
        new GameObject("Integration").AddComponent<IntegrationManager>();
        new GameObject("Player").AddComponent<PlayerSpwanernAndController>().PlayerRocket = rocket;

        var obstacles = new GameObject("Obstacles").AddComponent<ObstacleManager>();
        obstacles.LeftSpwanPoint = new GameObject("Left spawn point").transform;
        // The tests expect the first obstacle near the left spawn point at -9.5, and obstacles
        // after the turn to come from the right.
        obstacles.LeftSpwanPoint.position = new Vector3(-9.5f, 0, 0);
        obstacles.RightSpwanPoint = new GameObject("Right spawn point").transform;
        obstacles.RightSpwanPoint.position = new Vector3(9.5f, 0, 0);
        obstacles.ObstacleSpeed = 5;
        obstacles.MinSpwanTime = 0.6f;
        obstacles.MaxSpwanTime = 1.2f;
        // Each kind gets a tagged template with a collider of its own for trigger contacts, plus a
        // "Solid part" child as its first child, which Commands.Hit uses for collisions.
        foreach (var type in new[] { ObstacleType.Lower, ObstacleType.Upper, ObstacleType.Dual })
        {
            var obstacle = Child(prefabs, type.ToString());
            obstacle.tag = "Obstacle";
            obstacle.AddComponent<Collider2D>();
            var rule = obstacle.AddComponent<Obstacle>();
            rule._ObstacleType = type;
            // The test of dual obstacles expects their height to stay between -2 and 2 while still
            // swinging by more than 2 overall.
            rule.Movementpoint = 2;
            rule.MoveSpeed = 1.5f;
            Child(obstacle, "Solid part").AddComponent<Collider2D>();
            obstacles.ObstaclesList.Add(obstacle.transform);
        }
        // Tagged ObstacleDestroyer, with a collider, so it can receive the obstacle triggers that
        // Commands.Out sends.
        var destroyer = new GameObject("Destroyer") { tag = "ObstacleDestroyer" };
        destroyer.AddComponent<Collider2D>();
        Destroyer = destroyer.AddComponent<ObstacleDestroyer>();

        var sound = new GameObject("Sound").AddComponent<SoundManager>();
        sound.Background = new AudioClip { name = "Background" };
        sound.GameOver = new AudioClip { name = "GameOver" };
        sound.Button = new AudioClip { name = "Button" };
        sound.Scored = new AudioClip { name = "Scored" };
        // The tests read GameSounds for the last one-shot clip and GameBackground for whether the
        // music plays, so these two sources must stay separate.
        sound.GameSounds = sound.gameObject.AddComponent<AudioSource>();
        sound.GameBackground = sound.gameObject.AddComponent<AudioSource>();

        var background = new GameObject("Background").AddComponent<BackgroundManager>();
        background.Mountain = new GameObject("Mountain");
        // The MeshRenderer gives Mountain a material, whose texture offset the screen line prints.
        background.Mountain.AddComponent<MeshRenderer>();

        var menu = View<ViewMainMenu>("menu");
        menu.GameTitle = Child(menu.gameObject, "Title");
        menu.GameTitle.AddComponent<Image>();

        var inGame = View<ViewInGame>("in game");
        inGame.ScoreUI = Child(inGame.gameObject, "Score").AddComponent<Text>();
        inGame.LifeContainer = Child(inGame.gameObject, "Lives").transform;
        // These three images make up LifeContainer's children, which the screen line and the tests
        // count as lives.
        for (int i = 0; i < 3; i++)
            Child(inGame.LifeContainer.gameObject, "Life").AddComponent<Image>();

        var gameOver = View<ViewGameOver>("game over");
        gameOver.GameOver = new GameObject("Title");
        // The title starts at anchored x 1000. The game-over test expects it about 20 units closer
        // to the target after one second.
        gameOver.GameOver.AddComponent<RectTransform>().anchoredPosition = new Vector2(1000, -325);
        gameOver.GameOverTargate = new GameObject("Title target");
        gameOver.GameOverTargate.transform.position = new Vector3(0, -325, 0);
        gameOver.ScoreUI = Child(gameOver.gameObject, "Score").AddComponent<Text>();
        gameOver.HighScoreUI = Child(gameOver.gameObject, "High score").AddComponent<Text>();
        gameOver.Character = Child(gameOver.gameObject, "Character").AddComponent<Image>().transform;
        // Three character parts and three sprites; the restart test only requires that the sprite
        // shown is one of these.
        for (int i = 0; i < 3; i++)
        {
            Child(gameOver.Character.gameObject, "Character part");
            gameOver.GameOverCharacters.Add(new Sprite { name = "Character " + i });
        }

        var views = new GameObject("Views").AddComponent<ViewManager>();
        views.ViewMainMenu = menu;
        views.ViewInGame = inGame;
        views.ViewGameOver = gameOver;
        views.ViewSuccess = View<ViewSuccess>("success");
        // This first frame runs Start on every active behaviour, so the menu is already up when
        // the first command arrives.
        Engine.Frame();
    }

    /// <summary>A view's object holds its own camera and a child canvas, which Awake looks up.</summary>
    static T View<T>(string name) where T : UI_View, new()
    {
        var view = new GameObject(name);
        view.AddComponent<Camera>();
        Child(view, "Canvas").AddComponent<Canvas>();
        return view.AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // Parenting makes the child inactive along with an inactive parent and lets a destroyed
        // parent take the child with it.
        child.transform.SetParent(parent.transform);
        return child;
    }
}
