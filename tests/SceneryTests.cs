/*
 * Checks the scenery scripts in small scenes built with Game.Play and stepped frame by frame:
 * spawned bubbles with their directions, rising and cap, lightning flashing and fading the sky,
 * Toribio walking, turning and jumping, and scrolling mountains.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class SceneryTests
{
    [Fact]
    public void BubblesComeOneASecondInTurnUpToTwentyAndRisFromRest()
    {
        Play(() =>
        {
            var bubble = Engine.Prefab("burbuja");
            bubble.AddComponent<Rigidbody2D>().gravityScale = 0;
            bubble.AddComponent<Burbuja>();
            new GameObject("creador").AddComponent<CreaBurbuja>().Burbuja = bubble;
        });
        // The static direction is set before any frame, since the creator's spawns read it.
        CreaBurbuja.Direccion = 1;
        Engine.Frame(120);
        // No bubble exists after 120 frames; by frame 230 three have come, with velocities (2,
        // -2), (0, -2) and (2, 0).
        Assert.Empty(Object.FindObjectsOfType<Burbuja>());
        Engine.Frame(110);
        var bubbles = Object.FindObjectsOfType<Rigidbody2D>();
        Assert.Equal(new[] { new Vector2(2, -2), new Vector2(0, -2), new Vector2(2, 0) }, bubbles.Select(b => b.velocity));
        bubbles[2].velocity = new Vector2(0, 0);
        Engine.Frame();
        // A bubble brought to rest starts rising again at speed 2 on the next frame.
        Assert.Equal(2, bubbles[2].velocity.y);
        Engine.Frame(1500);
        // After 1500 more frames no more than 20 bubbles exist.
        Assert.Equal(20, Object.FindObjectsOfType<Burbuja>().Length);
    }

    [Fact]
    public void LightningFlashesTheSkyWhichFadesToDarkBlueAndEachBoltFadesAway()
    {
        Play(() =>
        {
            var sky = new GameObject("Stage9.1");
            sky.AddComponent<SpriteRenderer>();
            sky.AddComponent<NivelLLuvia>();
            var bolt = Engine.Prefab("rayo");
            bolt.AddComponent<SpriteRenderer>();
            bolt.AddComponent<Rayo>();
            new GameObject("rayos").AddComponent<CreaRayos>().Rayo = bolt;
        });
        var sky = GameObject.Find("Stage9.1").GetComponent<SpriteRenderer>();
        Rayo rayo = null;
        RunUntil(() => (rayo = Object.FindObjectsOfType<Rayo>().FirstOrDefault()) != null, 2000);
        // The first bolt appears within 2000 frames at x between -22 and 66.
        Assert.InRange(rayo.transform.position.x, -22, 66);
        // Disabling the creator stops new bolts, so only this one is followed.
        GameObject.Find("rayos").SetActive(false);
        Engine.Frame();
        // The flash turns the sky white, and within 60 frames it fades to red near 0 and blue near
        // 0.24, while the bolt fades and is gone by frame 111.
        Assert.Equal(Color.white, sky.color);
        Engine.Frame(10);
        Assert.True(rayo.GetComponent<SpriteRenderer>().color.a < 1);
        Engine.Frame(50);
        Assert.InRange(sky.color.r, -0.02f, 0.02f);
        Assert.InRange(sky.color.b, 0.23f, 0.25f);
        Engine.Frame(50);
        Assert.DoesNotContain(rayo, Object.FindObjectsOfType<Rayo>());
    }

    [Fact]
    public void ToribioWalksToItsPlaceTurnsAndFloatsInAJump()
    {
        Play(() =>
        {
            var toribio = new GameObject("Toribio");
            toribio.AddComponent<Rigidbody2D>().gravityScale = 0;
            toribio.AddComponent<Collider2D>();
            toribio.AddComponent<SpriteRenderer>();
            toribio.AddComponent<Toribio>().Toribiofrente = new Sprite { name = "frente" };
            Scenes.Box("salto", "salto", new Vector3(20, 0), new Vector3(1, 1, 1), true);
        });
        var body = GameObject.Find("Toribio").rigidbody2D;
        Engine.Frame(50);
        // Toribio reaches x 2 by frame 50 still without a sprite, and by frame 100 stops at 3.5 to
        // 3.6 showing its front sprite.
        Assert.Equal(2, body.transform.position.x, 1);
        Assert.Null(body.GetComponent<SpriteRenderer>().sprite);
        Engine.Frame(50);
        Assert.InRange(body.transform.position.x, 3.5f, 3.6f);
        Assert.Equal("frente", body.GetComponent<SpriteRenderer>().sprite.name);
        // Entering the "salto" trigger at x 20 halves gravity to 0.5 and gives an upward speed
        // above 5.
        body.transform.position = new Vector3(20, 0);
        Engine.Frame();
        Assert.Equal(0.5f, body.gravityScale);
        Assert.True(body.velocity.y > 5);
    }

    [Fact]
    public void MountainsScrollLeftAndComeBackAtTen()
    {
        Play(() =>
        {
            Scenes.MainCamera();
            var mountain = new GameObject("montana");
            mountain.AddComponent<SpriteRenderer>();
            mountain.AddComponent<MontanasMovimiento>();
        });
        var mountain = GameObject.Find("montana").transform;
        Engine.Frame(100);
        // The mountain is near x -4 after 100 frames, and once it wraps it comes back at exactly x
        // 10.
        Assert.Equal(-4, mountain.position.x, 1);
        RunUntil(() => mountain.position.x > 0, 300);
        Assert.Equal(10, mountain.position.x);
    }
}
