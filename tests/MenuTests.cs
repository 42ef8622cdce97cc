/*
 * Checks the menus and the saved data through small scenes built with Game.Play or through direct
 * static calls. Covered are the save file's round trip and defaults, the level rules, the splash,
 * the menu buttons, the sound toggle, quitting, level selection and its pages, the ways back to
 * the menu, interstitials, the level cycle and the UtilGame helpers.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SaveDataSurvivesEncryptedAndABadFileGivesDefaults()
    {
        string file = Path.Combine(Application.persistentDataPath, "Stages.asav");
        Game.Save(false, 4, 12);
        // Get returns the live record, so changing it and calling Save writes 13 to the file that
        // Reload then reads.
        DataBaseController.Get().MaxCoin = 13;
        DataBaseController.Save();
        var saved = DataBaseController.Reload();
        Assert.Equal((false, 4, 13), (saved.soundToggle, saved.lastWorld, saved.MaxCoin));
        // The field name does not appear in the file's text.
        Assert.DoesNotContain("lastWorld", File.ReadAllText(file));

        File.WriteAllText(file, "damaged");
        var damaged = DataBaseController.Reload();
        // A file that cannot be read, or no file at all, gives sound on, world 0 and best 0.
        Assert.Equal((true, 0, 0), (damaged.soundToggle, damaged.lastWorld, damaged.MaxCoin));
        File.Delete(file);
        var missing = DataBaseController.Reload();
        Assert.Equal((true, 0, 0), (missing.soundToggle, missing.lastWorld, missing.MaxCoin));
    }

    [Fact]
    public void SavedValuesFollowTheirRules()
    {
        var saved = new DataBaseController.Parametros();
        saved.UpdateLvl(3);
        saved.UpdateLvl(2);
        // UpdateLvl keeps the higher world, so 2 after 3 leaves 3.
        Assert.Equal(3, saved.lastWorld);
        foreach (int world in new[] { 0, 1 })
        {
            saved.lastWorld = world;
            // With world 0 or 1 the random level is always nivel1.
            Assert.Equal("nivel1", saved.getRandomLvl());
        }
        saved.lastWorld = 4;
        // With world 4, sixty draws must cover nivel1 to nivel4 and nothing else.
        var levels = Enumerable.Range(0, 60).Select(_ => saved.getRandomLvl()).ToHashSet();
        Assert.Equal(new[] { "nivel1", "nivel2", "nivel3", "nivel4" }, levels.OrderBy(l => l));
    }

    [Fact]
    public void SplashBrightensDimsAndLoadsTheMenu()
    {
        Game.Play(() => new GameObject("splash").AddComponent<Image>().gameObject.AddComponent<LaVaina>());
        var image = UnityEngine.Object.FindObjectsOfType<Image>()[0];
        // The splash brightens past 0.95 by frame 175 and dims below 0.2 by frame 345 while still
        // on "test", then loads "menu" within 10 more frames.
        Engine.Frame(175);
        Assert.True(image.color.r > 0.95f);
        Engine.Frame(170);
        Assert.True(image.color.r < 0.2f);
        Assert.Equal("test", Application.loadedLevelName);
        Engine.Frame(10);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAtNormalSpeed()
    {
        // World 1 is saved so that the random level can only be nivel1.
        Game.Save(true, 1, 0);
        var buttons = new (Action<Botonjump>, string)[] { (b => b.OnDale(), "Select"), (b => b.GoToInfinity(), "infinite"), (b => b.OnRandomLvl(), "nivel1") };
        foreach (var (click, scene) in buttons)
        {
            var menu = Game.Menu();
            // Time is stopped before each click, so the check shows that loading from the menu
            // restores speed 1.
            Time.timeScale = 0;
            click(menu);
            Engine.Frame();
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void SoundToggleIsSavedShownAndAppliedOnAScenesStart()
    {
        Game.Save(true, 0, 0);
        var menu = Game.Menu();
        Engine.Frame();
        // On start the saved sound-on shows the "on" sprite at full volume; toggling shows "off",
        // mutes and saves false.
        Assert.Equal(("on", 1f), (menu.soundimg.sprite.name, AudioListener.volume));
        menu.ToggleSound();
        Assert.Equal(("off", 0f), (menu.soundimg.sprite.name, AudioListener.volume));
        Assert.False(DataBaseController.Reload().soundToggle);

        // UpdateSoundFromDB must apply the saved off state to the volume when its scene starts.
        AudioListener.volume = 1;
        Game.Play(() => new GameObject("sound").AddComponent<UpdateSoundFromDB>());
        Engine.Frame();
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void BackspaceOnTheMenuOrTheExitButtonQuits()
    {
        Game.Menu();
        Engine.Press(KeyCode.Backspace);
        Engine.Frame();
        Assert.True(Engine.Quit);

        Game.Play(() =>
        {
            Scenes.MainCamera();
            // The exit box sits at the origin, so the centre click hits it, swaps in the "blanco"
            // sprite and quits.
            Scenes.Box("exit", "Untagged", Vector3.zero, new Vector3(2, 1, 1), false).AddComponent<BotonExit>().ExitBlaco = new Sprite { name = "blanco" };
        });
        Engine.Frame();
        Assert.False(Engine.Quit);
        Engine.Click(400, 240);
        Engine.Frame();
        Assert.Equal("blanco", GameObject.Find("exit").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void LevelButtonsAboveTheLastWorldHideAndLoadTheirOwnName()
    {
        // Buttons named for a level above the saved world can no longer be found, while nivel1 and
        // the unnumbered nivelX stay.
        foreach (var (lastWorld, shown, hidden) in new[] { (0, new[] { "nivel1", "nivelX" }, "nivel2"), (2, new[] { "nivel2" }, "nivel3") })
        {
            Game.Save(true, lastWorld, 0);
            Game.Play(() =>
            {
                foreach (var name in shown.Append(hidden)) new GameObject(name).AddComponent<ControlBotonesSelect>();
            });
            Engine.Frame();
            Assert.All(shown, name => Assert.NotNull(GameObject.Find(name)));
            Assert.Null(GameObject.Find(hidden));
        }
        // nivel2 is still present from the last case, where world 2 was saved.
        GameObject.Find("nivel2").GetComponent<ControlBotonesSelect>().LLamarNivel();
        Engine.Frame();
        Assert.Equal("nivel2", Application.loadedLevelName);
    }

    [Fact]
    public void NextAndBackMoveTheLevelPage()
    {
        MoverBotonesSelect pages = null;
        Game.Play(() =>
        {
            var buttons = new GameObject("Botones");
            buttons.AddComponent<Borrar>();
            pages = new GameObject("pages").AddComponent<MoverBotonesSelect>();
            pages.Botones = buttons;
        });
        var page = pages.Botones.transform;
        pages.Next();
        Engine.Frame(3);
        // Next slides the page to -556 over a few frames; two Backs then reach 556 at once, and a
        // third Back stays there.
        Assert.Equal(-556, page.position.x);
        pages.Back();
        pages.Back();
        Assert.Equal(556, page.position.x);
        pages.Back();
        Assert.Equal(556, page.position.x);
    }

    [Fact]
    public void EveryWayBackLoadsTheMenu()
    {
        // Escape on the select screen, the pause menu's LlamarMenu and a click on a LlamarMenu box
        // each load "Menu".
        Game.Play(() => new GameObject("select").AddComponent<SelectMenuController>());
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);

        Game.Play(() => { });
        new MenuPausa().LlamarMenu();
        Engine.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);

        Game.Play(() =>
        {
            Scenes.MainCamera();
            Scenes.Box("menu", "Untagged", Vector3.zero, new Vector3(1, 1, 1), false).AddComponent<LlamarMenu>();
        });
        Engine.Click(400, 240);
        Engine.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void AnInterstitialIsShownAndTheNextLoaded()
    {
        int shown = InterstitialClient.Shown;
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowInterstitial();
        // Each call shows one ad, so another must be ready after the first is shown.
        Assert.Equal(shown + 2, InterstitialClient.Shown);
    }

    [Fact]
    public void LevelListCyclesFromTheSecond()
    {
        CallLevel.lvl = 0;
        var levels = Enumerable.Range(0, 9).Select(_ => CallLevel.getlevel());
        // From lvl 0 the first call gives nivel1.2, and after nivel1.8 the list wraps to nivel1.1.
        Assert.Equal(new[] { "nivel1.2", "nivel1.3", "nivel1.4", "nivel1.5", "nivel1.6", "nivel1.7", "nivel1.8", "nivel1.1", "nivel1.2" }, levels);
    }

    [Fact]
    public void UtilGameHelpers()
    {
        Game.Play(() => Scenes.MainCamera());
        // The screen centre maps to the world origin and the corner (800, 480) to the half-extents
        // (25/3, 5), since 5 * 800 / 480 = 25/3.
        Assert.Equal(new Vector2(0, 0), UtilGame.getPositionTouch(new Vector3(400, 240)));
        Engine.Click(800, 480);
        Assert.Equal(UtilGame.getWordScreenSize(), UtilGame.getPositionTouch());
        Assert.Equal((25f / 3, 5f), (UtilGame.getWordScreenSize().x, UtilGame.getWordScreenSize().y));

        var sprites = new[] { new GameObject("a").AddComponent<SpriteRenderer>(), new GameObject("b").AddComponent<SpriteRenderer>() };
        UtilGame.ChangeColor(sprites, Color.red);
        Assert.All(sprites, s => Assert.Equal(Color.red, s.color));
        // The difference is taken after wrapping into one turn: -400 becomes -40, and -40 - 10 =
        // -50; 370 becomes 10, and 10 - 0 = 10.
        Assert.Equal(-50, UtilGame.GetAngleDistance(10, -400));
        Assert.Equal(10, UtilGame.GetAngleDistance(0, 370));
        Time.timeScale = 0;
        Assert.True(UtilGame.IsPause());
        Time.timeScale = 1;
        Assert.False(UtilGame.IsPause());

        // The reload rebuilds the scene from its build action, so the camera comes back and "a",
        // added afterwards, does not.
        UtilGame.ReloadLvl();
        Engine.Frame();
        Assert.Equal("test", Application.loadedLevelName);
        Assert.Null(GameObject.Find("a"));
        Assert.NotNull(GameObject.Find("Main Camera"));
    }
}
