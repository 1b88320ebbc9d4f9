// Hôte : fait la part du moteur Unity (ressources, scènes, images) et joue les commandes tapées, une par ligne
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

public static class Program
{
    static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        bool quit = false;
        // Application.quitting fires from Application.Quit during a frame. The flag then stops the
        // frame loop at the next frame boundary, and the read loop stops before the next line is
        // read. After a quit command, its state line is still printed, but later commands are
        // never played.
        Application.quitting += () => quit = true;

        // Ressources (l'art du jeu manque : sprites et son sont vides)
        var bullet = new GameObject("bullet") { tag = "Bullet" };
        bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        bullet.AddComponent<BulletTravelling>();
        Resources.assets["Prefabs/bullet"] = bullet;
        Resources.assets["Sprites/stand"] = new Sprite { name = "stand" };
        Resources.assets["Sprites/shot"] = new Sprite { name = "shot" };
        Resources.assets["Sounds/Shot"] = new AudioClip { name = "Shot" };

        // Scènes par index de build ; le préfabriqué ci-dessus ne reste dans aucune
        SceneManager.scenes = new Action[]
        {
            () => View("Menu").AddComponent<menuControl>(),
            Game,
            () => View("Lose").AddComponent<restartController>(),
            () => View("Win").AddComponent<winController>(),
        };
        // The GameObject constructor registers every object in SceneManager.objects, so loading
        // scene 0 clears the bullet prefab out of the scene list; it stays reachable only through
        // Resources.
        SceneManager.Load(0);
        Console.WriteLine(State());

        string line;
        while (!quit && (line = input.ReadLine()) != null)
        {
            // Blank or space-only lines are skipped without running a frame or printing a state
            // line.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // click and move run exactly one frame, so an OnGUI button name set in GUI.clicked is
            // read in that frame's OnGUI pass.
            int frames = 1;
            if (words[0] == "click")
            {
                // Objects without a UIDocument give null through the ?. chain. rootVisualElement
                // loads the .uxml file on first use. The first Button whose name matches words[1],
                // searched depth-first, wins.
                var button = SceneManager.objects.Select(o => o.GetComponent<UIDocument>()?.rootVisualElement.Q<Button>(words[1])).FirstOrDefault(b => b != null);
                if (button != null) button.Click();
                else GUI.clicked = words[1]; // Bouton OnGUI, par son texte
            }
            else if (words[0] == "move")
                GameObject.Find(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0);
            else
            {
                // The last word is always the frame count, and the words between are key names:
                // "key RightArrow Space 20" holds two keys for 20 frames, while "wait 25" holds
                // none for 25. The keys stay held for every one of those frames and are released
                // afterwards.
                frames = int.Parse(words[^1]); // key ... N ou wait N
                foreach (var key in words[1..^1]) Input.held.Add(Enum.Parse<KeyCode>(key));
            }
            for (int i = 0; i < frames && !quit; i++) SceneManager.Frame();
            Input.held.Clear();
            Console.WriteLine(State());
        }
    }

    static GameObject View(string name)
    {
        var ui = new GameObject(name);
        // For "Menu", the path is Assets/UI/Menu.uxml under the application's base directory.
        ui.AddComponent<UIDocument>().visualTreeAsset = Path.Combine(AppContext.BaseDirectory, "Assets", "UI", name + ".uxml");
        return ui;
    }

    /// <summary>
    /// Builds scene 1. The player starts at (0, -4) and the ball at (0, 2); both keep the default
    /// collider radius of 0.5, so they touch once their centres are closer than 1 at scale 1.
    /// </summary>
    static void Game()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, -4, 0);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<CircleCollider2D>();
        player.AddComponent<Walk>();
        player.AddComponent<HitController>();

        var ball = new GameObject("Ball") { tag = "Ball" };
        ball.transform.position = new Vector3(0, 2, 0);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        ball.AddComponent<Ball>();

        new GameObject("HUD").AddComponent<Button_Gui>();
    }

    // Scène active, objets (nom, position, échelle x, sprite) et textes OnGUI
    static string State()
    {
        // Each object prints as name, position x and y, scale x, and the sprite name when it has a
        // SpriteRenderer with a sprite, e.g. "Player (1, -4) -1 stand".
        var objects = SceneManager.objects.Select(o => $"{o.name} ({Number(o.transform.position.x)}, {Number(o.transform.position.y)}) {Number(o.transform.localScale.x)}"
            + (o.GetComponent<SpriteRenderer>()?.sprite is Sprite sprite ? " " + sprite.name : ""));
        var labels = GUI.labels.Count > 0 ? " | " + string.Join(" ", GUI.labels) : "";
        return $"scene {SceneManager.activeIndex}: {string.Join(", ", objects)}{labels}";
    }

    /// <summary>
    /// Up to two decimals. The third section formats any value that is zero or rounds to zero, so
    /// -0.001 prints "0" instead of "-0".
    /// </summary>
    static string Number(float f) => f.ToString("0.##;-0.##;0");
}
