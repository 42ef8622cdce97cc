// Test helpers. The scene is global state, so the tests run one at a time.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // Builds a scene as "test" and loads it, at normal speed.
    public static void Play(Action build)
    {
        Time.timeScale = 1;
        Engine.Scenes["test"] = build;
        Engine.Load("test");
    }

    // Loads one of the start's scenes.
    public static void Level(string name = "nivel1")
    {
        Time.timeScale = 1;
        Personaje.colisiono = false;
        CamaraSeguir.Tiempo = 0;
        Scenes.Register();
        Engine.Load(name);
    }

    public static void RunUntil(Func<bool> done, int frames)
    {
        for (int i = 0; i < frames && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    public static void Save(bool sound, int lastWorld, int maxCoin) =>
        DataBaseController.Set(new DataBaseController.Parametros { soundToggle = sound, lastWorld = lastWorld, MaxCoin = maxCoin });

    public static Botonjump Menu()
    {
        Botonjump menu = null;
        Play(() =>
        {
            menu = new GameObject("menu").AddComponent<Botonjump>();
            menu.soundimg = menu.gameObject.AddComponent<Image>();
            menu.sprSoundOn = new Sprite { name = "on" };
            menu.sprSoundOff = new Sprite { name = "off" };
        });
        return menu;
    }
}
