/*
 * The host's part: the scenes "nivelN" and "infinite" built in code as their scene files would hold
 * them, with the components of src/, their inspector values, tags and prefabs. Art, sound and GUI
 * styles are blank placeholders.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["nivel1"] = Level;
        Engine.Scenes["nivel2"] = Level;
        Engine.Scenes["infinite"] = Infinite;
    }

    // A level: the player rides the start cloud in, runs along the ground past one obstacle and
    // reaches the goal cloud.
    public static void Level()
    {
        Common(false);
        Box("mierda", "mierda", new Vector3(6, -3), new Vector3(1, 1), false);
        new GameObject("NuveGokuMeta").AddComponent<NuveGokuMeta>().transform.position = new Vector3(14, -2);
    }

    public static void Infinite()
    {
        Common(true);
        var obstacle = Engine.Prefab("choque");
        obstacle.tag = "mierda";
        obstacle.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
        obstacle.AddComponent<SpriteRenderer>();
        obstacle.AddComponent<DesactivePoolingOnX>();
        var generator = new GameObject("SueloGenerator").AddComponent<SueloGenerator>();
        generator.transform.position = new Vector3(0, -4.75f);
        generator.chocke = obstacle;
        generator.currentPositiongeneratorx = -28;
        generator.choqueAdd = 5;
        generator.coinword = new GameObject("coins").AddComponent<Text>();

        var panel = new GameObject("InfinityPanel").AddComponent<InfinityPanel>();
        panel.panel = new GameObject("panel").AddComponent<Image>();
        panel.panel.color = Color.clear;
        panel.panel2 = new GameObject("panel2").AddComponent<Image>();
        panel.panel2.color = new Color(0, 0, 0, 0.8f);
        panel.imgtutorial = new GameObject("tutorial").AddComponent<Image>();
        panel.btn = new GameObject("Retry").AddComponent<RectTransform>();
        panel.btn.rect = new Rect(0, 0, 160, 60);
        panel.btn.position = new Vector3(Screen.width / 2, -100);
        panel.cointxt = new GameObject("cointxt").AddComponent<RectTransform>();
        panel.cointxt.rect = new Rect(0, 0, 400, 80);
        panel.cointxt.position = new Vector3(Screen.width / 2, Screen.height + 100);
        panel.txt = panel.cointxt.gameObject.AddComponent<Text>();
    }

    // The camera, the start cloud, the player and the ground.
    static void Common(bool infinity)
    {
        var camera = MainCamera();
        var cloud = Engine.Prefab("nube");
        cloud.AddComponent<SpriteRenderer>();
        cloud.AddComponent<DesactivePoolingOnX>();
        camera.AddComponent<CamaraSeguir>().nuve = cloud;

        var start = new GameObject("NuveGoku");
        start.transform.position = new Vector3(infinity ? -18 : -21, -1);
        start.AddComponent<NuveGoku>();

        var player = new GameObject("Personaje") { tag = "Player" };
        player.AddComponent<Rigidbody2D>().isKinematic = true;
        player.AddComponent<Collider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<ParticleSystem>();
        var personaje = player.AddComponent<Personaje>();
        personaje.infinity = infinity;
        personaje.Explosion = explosion;
        personaje.deathimg = new Texture { name = "death" };
        personaje.deathLbl = new GUIStyle { fontSize = 25 };
        personaje.pausaPlay = new GUIStyle();
        personaje.customButton = new GUIStyle();
        personaje.default_style = new GUIStyle();
        personaje.Saltos = new AudioClip { name = "Saltos" };
        personaje.Ouch = new AudioClip { name = "Ouch" };

        Box("suelo", "suelo", new Vector3(infinity ? 4980 : 0, -4), new Vector3(infinity ? 10000 : 60, 1), false);
        Box("abajo", "abajo", new Vector3(0, -12), new Vector3(infinity ? 20000 : 200, 1), false);
    }

    public static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().backgroundColor = new Color(0.3f, 0.6f, 1);
        return camera;
    }

    public static GameObject Box(string name, string tag, Vector3 position, Vector3 scale, bool trigger)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = position;
        box.transform.localScale = scale;
        box.AddComponent<Collider2D>().isTrigger = trigger;
        box.AddComponent<SpriteRenderer>();
        return box;
    }
}
