/*
 * Builds a scene's objects when Engine.setup calls Build with a level name: Menu, Piano, or one
 * Level layout shared by every name starting with Level. Each builder makes GameObjects, which
 * join Engine.scene as they are created. It then adds components and fills their public fields
 * directly. Helpers place and scale objects, turn an object into a prefab by taking it out of the
 * scene, and make sprites, particle prefabs and named clips.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's scene setups: the objects and inspector values that the scripts look up, with blank
/// placeholder clips and no art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Names match exactly and by case. Any other name builds nothing, so only objects passed to
    /// DontDestroyOnLoad remain.
    /// </summary>
    public static void Build(string level)
    {
        if (level == "Menu")
            Menu();
        else if (level == "Piano")
            Piano();
        else if (level.StartsWith("Level"))
            Level();
    }

    static void Menu()
    {
        Camera cam = MainCamera(true);
        Controller c = new GameObject("Controller").AddComponent<Controller>();
        // The music player is a prefab, so it sits outside Engine.scene: no Start or Update
        // reaches it and FindObjectsOfType skips it, though menu1.m still refers to it.
        GameObject music = Prefab("MusicPlayer");
        music.AddComponent<AudioSource>();
        MusicPlayer player = music.AddComponent<MusicPlayer>();
        player.songs = new[] { Clip("song1", 3f), Clip("song2", 4f), Clip("song3", 5f) };

        GameObject menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        Menu1 menu1 = menu.AddComponent<Menu1>();
        menu1.cam = cam;
        menu1.c = c;
        menu1.m = player;
        menu1.buttonHeight = 40f;
        menu1.spacing = 10f;
        menu1.buttonSound = Clip("click");
    }

    static void Level()
    {
        Camera cam = MainCamera(true);
        Controller c = new GameObject("Controller").AddComponent<Controller>();
        Color blue = new Color(0.2f, 0.4f, 1f, 1f);

        // The ball exists only as a prefab. Instantiate copies its tag, so every clone keeps
        // "BallBlue", the same value block.type gets.
        GameObject ball = Sprite(Prefab("Ball", 0.3f, 0.3f));
        ball.tag = "BallBlue";
        ball.AddComponent<Rigidbody2D>();
        Ball b = ball.AddComponent<Ball>();
        b.color = blue;
        b.bounceEffect = Effect("Bounce", 0.5f);
        b.deathSystem = Effect("Death", 1f);

        Spawner spawner = Place("Spawner", 0f, 4.5f).AddComponent<Spawner>();
        spawner.angle = -90f;
        spawner.angleVar = 20f;
        spawner.force = 150f;
        spawner.rate = 30f;
        spawner.source = b;

        // A 2 by 0.4 box centred at (0, 1), so its collider covers x -1 to 1 and y 0.8 to 1.2.
        GameObject blockObject = Sprite(Place("Block", 0f, 1f, 2f, 0.4f));
        blockObject.AddComponent<AudioSource>();
        Block block = blockObject.AddComponent<Block>();
        block.sounds = new[] { Clip("knock1"), Clip("knock2") };
        block.cam = cam;
        block.control = c;
        block.type = "BallBlue";
        block.color = new Color(0.3f, 0.5f, 0.8f, 0.9f);
        block.rotationRate = 5f;
        block.ballBoost = 1.2f;

        GameObject goalObject = Sprite(Place("GoalBlue", 0f, -2.5f));
        goalObject.tag = "Goal";
        goalObject.AddComponent<AudioSource>();
        Goal goal = goalObject.AddComponent<Goal>();
        goal.color = blue;
        goal.maxCount = 3;
        goal.blocks = new Block[0];
        // A copy of this effect stays alive for 60000 frames at timeScale 1, since Engine.Frame
        // adds 1/60 to its time each frame.
        goal.system1 = Effect("Glow", 1000f);
        goal.system2 = Effect("Sparks", 1000f);
        goal.system3 = Effect("Halo", 1000f);
        goal.ballHit1 = Effect("Hit", 0.5f);
        goal.ballHit2 = Effect("HitColour", 0.5f);
        goal.flare = Effect("Flare", 1f);
        goal.ballHit = Clip("ballHit");
        goal.activate = Clip("activate");
        goal.deactivate = Clip("deactivate");
        goal.complete = Clip("complete");
        LevelComplete complete = goalObject.AddComponent<LevelComplete>();
        complete.buttonHeight = 40f;
        complete.buttonWidth = 120f;

        // A 1.2-square prefab whose UIBlock the tray is given. Instantiate names its copies
        // "Slot(Clone)", the name the tests look up.
        GameObject slot = Sprite(Prefab("Slot", 1.2f, 1.2f));
        slot.AddComponent<UIBlock>();
        // The tray is 18 by 1 at (0, -4.5), covering x -9 to 9 and y -5 to -4. It gets a collider
        // but no renderer.
        GameObject trayObject = Place("Tray", 0f, -4.5f, 18f, 1f);
        trayObject.AddComponent<Collider2D>();
        UIController tray = trayObject.AddComponent<UIController>();
        tray.cam = cam;
        tray.c = c;
        tray.auto = true;
        tray.block = slot.GetComponent<UIBlock>();

        GameObject pauseObject = Sprite(Place("Pause", 8f, 4.5f, 0.8f, 0.8f));
        pauseObject.AddComponent<AudioSource>();
        Pause pause = pauseObject.AddComponent<Pause>();
        pause.cam = cam;
        pause.buttonHeight = 40f;
        pause.buttonWidth = 200f;
        pause.spacing = 10f;
        pause.buttonSound = Clip("click");

        GameObject title = new GameObject("Title");
        title.AddComponent<GUIText>();
        FadeIn fade = title.AddComponent<FadeIn>();
        fade.rate = 0.5f;
        fade.delay = 1f;
    }

    static void Piano()
    {
        MainCamera(false);
        new GameObject("Touch").AddComponent<touch>();
        ParticleSystem tap = Effect("Tap", 0.5f);
        for (int i = 1; i <= 9; i++)
        {
            // Keys sit at x = (i - 5) * 1.8, from -7.2 through 0 to 7.2. At 1.6 wide they leave
            // 0.2 gaps.
            GameObject key = Sprite(Place("key" + i, (i - 5) * 1.8f, 0f, 1.6f, 6f));
            key.AddComponent<AudioSource>();
            piano p = key.AddComponent<piano>();
            p.color = new Color(0.5f, 0.5f, 0.5f, 1f);
            p.sound = Clip("note" + i);
            p.tap = tap;
        }
        for (int set = 1; set <= 2; set++)
            Sprite(Place("Sounds" + set, set * 4f - 6f, 4.2f, 1.5f, 0.8f)).AddComponent<changeSounds>().sounds =
                Enumerable.Range(1, 9).Select(i => Clip("set" + set + "-" + i)).ToArray();
    }

    static Camera MainCamera(bool bloom)
    {
        // Place sets z to 0, then z moves to -10. Camera.main finds the camera by its MainCamera
        // tag.
        GameObject o = Place("Main Camera", 0f, 0f);
        o.transform.position = new Vector3(0f, 0f, -10f);
        o.tag = "MainCamera";
        Camera cam = o.AddComponent<Camera>();
        if (bloom)
            o.AddComponent<FastBloom>();
        o.AddComponent<CamRatioController>();
        return cam;
    }

    /// <summary>
    /// Width and height become localScale, which the colliders use as their box size.
    /// </summary>
    static GameObject Place(string name, float x, float y, float width = 1f, float height = 1f)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0f);
        o.transform.localScale = new Vector3(width, height, 1f);
        return o;
    }

    /// <summary>A prefab: an object kept out of the scene, for Instantiate.</summary>
    static GameObject Prefab(string name, float width = 1f, float height = 1f)
    {
        GameObject o = Place(name, 0f, 0f, width, height);
        Engine.scene.Remove(o);
        return o;
    }

    static GameObject Sprite(GameObject o)
    {
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Collider2D>();
        return o;
    }

    static ParticleSystem Effect(string name, float duration)
    {
        // Each effect is a prefab with a Renderer, a particle system lasting duration seconds, and
        // PSystemDie set to the Effects layer.
        GameObject o = Prefab(name);
        o.AddComponent<Renderer>();
        ParticleSystem particles = o.AddComponent<ParticleSystem>();
        particles.duration = duration;
        o.AddComponent<PSystemDie>().layer = "Effects";
        return particles;
    }

    static AudioClip Clip(string name, float length = 0.5f)
    {
        return new AudioClip { name = name, length = length };
    }
}
