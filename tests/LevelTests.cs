/*
 * Drives the story levels, loaded through Level (by default "nivel1"), and level props built in
 * small scenes through Play, by stepping frames and checking positions, colours, flags and the GUI
 * entries the engine records in Engine.Drawn. Covered are the cloud ride in, landing and jumping,
 * death with the camera pause and pan back, ads on the seventh death, falling out, the goal, the
 * pause and mute controls, pooled clouds, the cart, the crumbling block, the force ball and the
 * spaceship panel. Clicks at (400, 240) hit the middle of the 800 by 480 screen, which MenuTests
 * shows maps to the world origin.
 */
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Both shortcuts look the object up on each use, so after a reload they reach the new scene's
    /// player and camera.
    /// </summary>
    static Transform Player => Personaje.Instance.transform;
    static Transform CameraTransform => Camera.main.transform;

    [Fact]
    public void PlayerRidesTheCloudInLandsRunsAndJumps()
    {
        Level();
        // For the first 25 frames the player is held at the cloud's x, left of -17.5.
        Engine.Frame(25);
        Assert.Equal(NuveGoku.NuveX, Player.position.x);
        Assert.True(Player.position.x < -17.5f);
        Engine.Frame(125);
        Assert.True(NuveGoku.llego);
        // By frame 150 the cloud has arrived and the player stands at y -3, compared to two
        // decimals.
        Assert.Equal(-3, Player.position.y, 2);
        float x = Player.position.x;
        Engine.Frame(10);
        Assert.True(Player.position.x > x);
        // The camera follows at most 0.1 units behind the player.
        Assert.InRange(Player.position.x - CameraTransform.position.x, 0, 0.1f);
        Engine.Click(400, 240);
        Engine.Frame(10);
        Assert.True(Player.position.y > -2.5f);
    }

    [Fact]
    public void DirtKillsTheCameraWaitsAndPansBackAndEverySeventhDeathShowsAnAd()
    {
        Level();
        var player = Personaje.Instance;
        int shown = InterstitialClient.Shown;
        // The first death enlarges the death label past size 25, emits 20 particles and plays the
        // Ouch clip.
        RunUntil(() => player.DeathCount == 1, 600);
        Assert.True(player.deathLbl.fontSize > 25);
        Assert.Equal(20, Object.FindObjectsOfType<ParticleSystem>()[0].particleCount);
        Assert.Same(player.Ouch, player.audio.clip);
        float x = CameraTransform.position.x;
        // For 45 frames the camera stays put while the player is already back at the cloud's x;
        // within the next 10 frames it pans back more than 2 units.
        Engine.Frame(45);
        Assert.Equal(x, CameraTransform.position.x);
        Assert.Equal(NuveGoku.NuveX, Player.position.x);
        Engine.Frame(10);
        Assert.True(CameraTransform.position.x < x - 2);
        RunUntil(() => !Personaje.colisiono, 100);
        Engine.Frame(100);
        Assert.Equal(-3, Player.position.y, 2);
        // A first death shows no ad.
        Assert.Equal(shown, InterstitialClient.Shown);

        // Setting the count to 6 makes the next death the seventh, which must show exactly one ad.
        player.DeathCount = 6;
        RunUntil(() => player.DeathCount == 7, 1500);
        Assert.Equal(shown + 1, InterstitialClient.Shown);
    }

    [Fact]
    public void FallingOutPutsThePlayerBack()
    {
        Level();
        Engine.Frame(150);
        // Placing the player at y -11.2 must, within 5 frames, put it at x 9.2 to 9.3 and y -4.6.
        Player.position = new Vector3(0, -11.2f);
        RunUntil(() => Player.position.x > 9, 5);
        Assert.InRange(Player.position.x, 9.2f, 9.3f);
        Assert.Equal(-4.6f, Player.position.y);
    }

    [Fact]
    public void PassingTheGoalUnlocksAndSavesTheNextLevelWhichNextLoads()
    {
        Save(true, 0, 0);
        Level();
        Engine.Frame(150);
        // Moving the landed player to x 15 reaches the goal cloud, which rises above -2 and lifts
        // the player above -1, saves world 2 as reached and draws a Next button that loads nivel2.
        Player.position = new Vector3(15, -3);
        Engine.Frame(10);
        Assert.True(Personaje.TocaNube);
        Assert.True(GameObject.Find("NuveGokuMeta").transform.position.y > -2);
        Assert.True(Player.position.y > -1);
        Assert.Equal(2, DataBaseController.Reload().lastWorld);
        Assert.Contains("Button: Next", Engine.Drawn);
        Engine.Click(360, 264);
        Engine.Frame();
        Assert.Equal("nivel2", Application.loadedLevelName);
    }

    [Fact]
    public void DeathCounterPauseMuteAndLeave()
    {
        Level();
        Engine.Frame(150);
        // After landing, the GUI draws exactly the death icon, a death count of 0 and the pause
        // button.
        Assert.Equal(new[] { "DrawTexture: death", "Label: 0", "Button: I I" }, Engine.Drawn);
        // The click at (75, 430) hits the pause button: time stops, the player does not move and a
        // PLAY button appears until a click resumes.
        Engine.Click(75, 430);
        Engine.Frame();
        Assert.Equal(0, Time.timeScale);
        float x = Player.position.x;
        Engine.Frame(5);
        Assert.Equal(x, Player.position.x);
        Assert.Contains("Button: PLAY", Engine.Drawn);
        Engine.Click(400, 240);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);

        var audio = Personaje.Instance.audio;
        // Space toggles the player's audio mute and Escape returns to "Select".
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.True(audio.mute);
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Assert.False(audio.mute);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Select", Application.loadedLevelName);
    }

    /// <summary>
    /// Every object carrying DesactivePoolingOnX, which in these levels the test treats as the
    /// clouds.
    /// </summary>
    static GameObject[] Clouds => Object.FindObjectsOfType<DesactivePoolingOnX>().Select(c => c.gameObject).ToArray();

    [Fact]
    public void CloudsComeEveryThreeSecondsAheadAndArePooledPerScene()
    {
        Level();
        Engine.Frame();
        var cloud = Assert.Single(Clouds);
        // The first cloud appears right of the screen's right edge.
        Assert.True(cloud.transform.position.x > CameraTransform.position.x + UtilGame.getWordScreenSize().x);
        Engine.Frame(145);
        Assert.Single(Clouds);
        Engine.Frame(10);
        // The second cloud comes between frame 146 and frame 156.
        Assert.Equal(2, Clouds.Length);

        // A cloud 30 units left of the camera is deactivated on the next frame, and the same
        // object returns active ahead of the camera within 150 frames.
        cloud.transform.position = new Vector3(CameraTransform.position.x - 30, 0);
        Engine.Frame();
        Assert.False(cloud.activeSelf);
        Engine.Frame(150);
        Assert.True(cloud.activeSelf);
        Assert.True(cloud.transform.position.x > CameraTransform.position.x);

        cloud.transform.position = new Vector3(CameraTransform.position.x - 30, 0);
        Engine.Frame();
        Level();
        Engine.Frame();
        // After a reload the single cloud is a different object, so the pool does not carry a
        // cloud over from the old scene.
        Assert.NotSame(cloud, Assert.Single(Clouds));
    }

    [Fact]
    public void CartCarriesThePlayerJumpsTurnsItsWheelsAndTiltsTheCamera()
    {
        Level();
        Engine.Frame(150);
        // The cart is a trigger box 2 units right of the player, with no gravity, told which
        // object it carries.
        var cart = Scenes.Box("carretilla", "Untagged", Player.position + new Vector3(2, 0), new Vector3(1, 1, 1), true);
        cart.AddComponent<Rigidbody2D>().gravityScale = 0;
        cart.AddComponent<Carretilla>().Personaje = Personaje.Instance.gameObject;
        var wheel = new GameObject("goma").AddComponent<RotacionGoma>().transform;
        RunUntil(() => Carretilla.Montado, 50);
        float x = cart.transform.position.x;
        Engine.Frame(50);
        // While ridden, the cart moves about 2 units in 50 frames with the player 0.5 above it and
        // the wheel turned.
        Assert.Equal(x + 2, cart.transform.position.x, 1);
        Assert.Equal(cart.transform.position.y + 0.5f, Player.position.y);
        Assert.NotEqual(Quaternion.identity, wheel.rotation);
        Engine.Frame(60);
        // After 60 more frames the camera is tilted 10 degrees about z, compared by quaternion z
        // to three decimals.
        Assert.Equal(Quaternion.Euler(0, 0, 10).z, CameraTransform.rotation.z, 3);
        Engine.Click(400, 240);
        Engine.Frame();
        // A click while riding gives the cart an upward speed of 8.
        Assert.Equal(8, cart.rigidbody2D.velocity.y, 3);

        // A cart that starts clears the flag: nothing drives, turns or tilts on its own.
        new GameObject("otra").AddComponent<Carretilla>();
        var tilt = CameraTransform.rotation.z;
        Engine.Frame(2);
        Assert.False(Carretilla.Montado);
        Assert.True(CameraTransform.rotation.z < tilt);
    }

    [Fact]
    public void CrumblingBlockShakesVanishesReturnsAndCrumblesAgain()
    {
        Play(() =>
        {
            // The block is 2 wide and the kinematic player box overlaps its top by 0.1, so they
            // touch from the first frame.
            Scenes.Box("cubo", "Untagged", Vector3.zero, new Vector3(2, 1, 1), false).AddComponent<CuboFlojo>();
            Scenes.Box("player", "Player", new Vector3(0, 0.9f), new Vector3(1, 1, 1), false).AddComponent<Rigidbody2D>().isKinematic = true;
        });
        var block = GameObject.Find("cubo").transform;
        var sprite = block.GetComponent<SpriteRenderer>();
        // The block stays white 45 frames, is red and shifted 0.1 by frame 53, scaled to 0 by
        // frame 128, white at full width and x 0 by frame 198, and red again by frame 253 while
        // the player still stands on it.
        Engine.Frame(45);
        Assert.Equal(Color.white, sprite.color);
        Engine.Frame(8);
        Assert.Equal((Color.red, 0.1f), (sprite.color, block.position.x));
        Engine.Frame(75);
        Assert.Equal(0, block.localScale.x);
        Engine.Frame(70);
        Assert.Equal((Color.white, 2f, 0f), (sprite.color, block.localScale.x, block.position.x));
        Engine.Frame(55);
        Assert.Equal(Color.red, sprite.color);
    }

    [Fact]
    public void ForceBallLaunchesThePlayerAndExplodesWithRisingPitchUntilLeft()
    {
        Level();
        Engine.Frame(150);
        // A 3 by 3 trigger ball tagged FuerzaUp placed on the player, spawning "boom" objects as
        // explosions.
        var ball = Scenes.Box("bola", "FuerzaUp", Player.position, new Vector3(3, 3, 1), true);
        ball.AddComponent<AudioSource>();
        ball.AddComponent<BolasFuerza>().Explosion = Engine.Prefab("boom");
        Engine.Frame(2);
        Engine.Click(400, 240);
        Engine.Frame(2);
        var body = Personaje.Instance.rigidbody2D;
        // A click inside the ball turns off the player's gravity and sets its upward speed to 10.
        Assert.Equal((0f, 10f), (body.gravityScale, body.velocity.y));
        Engine.Frame(20);
        Assert.False(BolasFuerza.Explotar);
        float pitch = ball.GetComponent<AudioSource>().pitch;
        int booms = Object.FindObjectsOfType<Transform>().Count(t => t.name == "boom");
        Assert.True(pitch > 1.2f);
        // Each explosion raises the pitch by 0.1. Example: pitch 1.3 goes with (1.3 - 1) * 10 = 3
        // booms.
        Assert.Equal(booms, (int)System.Math.Round((pitch - 1) * 10));
        Engine.Frame(10);
        // Once the player has left, the pitch stops changing, so no more explosions come.
        Assert.Equal(pitch, ball.GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void SpaceshipLiftsThePlayerAndItsPanelLoadsTheNextLevelOrTheSelection()
    {
        Play(() =>
        {
            var ship = new GameObject("nave");
            // The ship starts at y 12, turned 90 degrees about x, above the player resting on the
            // pad.
            ship.transform.position = new Vector3(0, 12);
            ship.transform.rotation = Quaternion.Euler(90, 0, 0);
            var player = Scenes.Box("player", "Player", new Vector3(0, 1), new Vector3(1, 1, 1), false);
            player.AddComponent<Rigidbody2D>();
            var pad = Scenes.Box("plataforma", "Untagged", Vector3.zero, new Vector3(2, 1, 1), false).AddComponent<Plataforma>();
            pad.NaveB = ship;
            pad.Personaje = player;
            pad.VeloRotacion = 90;
            pad.VeloVajar = 4;
            pad.VeloSubir = 3;
        });
        // Each case loads the same scene under a level name: the right button (x 435) goes from
        // nivel1.3 to nivel1.4 and wraps from nivel1.8 to nivel1.1, and the left button (x 325)
        // goes to "Select".
        foreach (var (level, x, scene) in new[] { ("nivel1.3", 435f, "nivel1.4"), ("nivel1.8", 435f, "nivel1.1"), ("nivel1.3", 325f, "Select") })
        {
            // Registering the built scene under the level's name makes that name the loaded level.
            Engine.Scenes[level] = Engine.Scenes["test"];
            Engine.Load(level);
            var ship = GameObject.Find("nave").transform;
            var turned = ship.rotation;
            Engine.Frame(5);
            // Within 5 frames the player turns kinematic while the ship descends and turns.
            Assert.True(GameObject.Find("player").rigidbody2D.isKinematic);
            Assert.True(ship.position.y < 12);
            Assert.NotEqual(turned, ship.rotation);
            RunUntil(() => Engine.Drawn.Contains("Box: Jump Jump"), 300);
            // The panel appears once the player has been lifted to y 6 to 6.1, after which the
            // ship keeps rising.
            Assert.InRange(GameObject.Find("player").transform.position.y, 6, 6.1f);
            float y = ship.position.y;
            Engine.Frame(5);
            Assert.True(ship.position.y > y);
            Engine.Click(x, 240);
            Engine.Frame();
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }
}
