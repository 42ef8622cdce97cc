/*
 * Exercises the endless scene "infinite" by stepping the engine frame by frame and reading the
 * generator, player and game-over panel singletons. Ad counts are read as a baseline first,
 * because InterstitialClient.Shown is static and other tests raise it too.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;
using static Game;

public class EndlessTests
{
    [Fact]
    public void ObstaclesComeAheadFromAPoolAndCoinsRiseWithDistance()
    {
        // The obstacles let the player through, so the run goes on.
        Play(() =>
        {
            Scenes.Infinite();
            // Making the obstacle collider a trigger lets the player pass through it, so the run
            // lasts all 600 frames.
            Object.FindObjectsOfType<SueloGenerator>()[0].chocke.GetComponent<Collider2D>().isTrigger = true;
        });
        var generator = SueloGenerator.Instance;
        var player = Personaje.Instance.transform;
        var seen = new Dictionary<GameObject, float>();
        bool reused = false;
        int coins = 0;
        for (int frame = 0; frame < 600; frame++)
        {
            Engine.Frame();
            foreach (var obstacle in Object.FindObjectsOfType<DesactivePoolingOnX>().Where(o => o.tag == "mierda"))
            {
                float x = obstacle.transform.position.x;
                // An obstacle counts as newly placed when its x differs from the last recorded
                // one, or when it is first seen after frame 100; otherwise only its x is recorded.
                // Example: first seen at frame 40, it is recorded unchecked; at frame 300 with a
                // new x it is checked and marked reused.
                if (seen.TryGetValue(obstacle.gameObject, out var old) ? old == x : frame < 100) { seen[obstacle.gameObject] = x; continue; }
                reused |= seen.ContainsKey(obstacle.gameObject);
                seen[obstacle.gameObject] = x;
                // Each new placement must be more than 5 units ahead of the player.
                Assert.True(x > player.position.x + 5);
            }
            if (generator.Coins != coins)
            {
                // Coins must rise one at a time, and the label must show the count at font size
                // 400.
                Assert.Equal(coins + 1, generator.Coins);
                Assert.Equal((generator.Coins.ToString(), 400), (generator.coinword.text, generator.coinword.fontSize));
                coins = generator.Coins;
            }
        }
        Assert.True(reused);
        Assert.True(coins > 10);
        // The count is one plus the whole 5-unit steps the player covered past -28 plus the screen
        // width. Example: width 8 and player x 32 give (32 + 20) / 5 = 10.4, cut to 10, plus 1 =
        // 11.
        Assert.Equal((int)((player.position.x - (-28 + UtilGame.getWordScreenSize().x)) / 5) + 1, coins);
    }

    [Fact]
    public void GameOverShowsTheCoinsAgainstTheBestSlidesInAndRetriesOrLeaves()
    {
        // A saved best of 0 makes any score a new record, so the panel takes the "COOL!!!" branch.
        Save(true, 0, 0);
        Level("infinite");
        var player = Personaje.Instance;
        var panel = InfinityPanel.Instance;
        RunUntil(() => !player.gameObject.activeSelf, 600);
        int coins = SueloGenerator.Instance.Coins;
        Assert.Equal("COOL!!! <color=yellow>" + coins + "</color>", panel.txt.text);
        Assert.Equal(coins, DataBaseController.Reload().MaxCoin);
        Engine.Frame(100);
        Assert.Equal((400, 210), (panel.btn.position.x, System.MathF.Round(panel.btn.position.y)));
        Assert.InRange(panel.panel.color.a, 0.99f, 1);

        // Scores equal to the best or 3 below it read "POR UN CHIN!!!", 4 below reads ":(", and in
        // each case the saved best stays.
        foreach (var (best, score, text) in new[] { (10, 10, "POR UN CHIN!!!"), (10, 7, "POR UN CHIN!!!"), (10, 6, ":(") })
        {
            Save(true, 0, best);
            SueloGenerator.Instance.Coins = score;
            panel.Active();
            Assert.Equal(score + " - <color=yellow>" + best + "</color> " + text + " ", panel.txt.text);
            Assert.Equal(best, DataBaseController.Reload().MaxCoin);
        }

        panel.Retry();
        Engine.Frame();
        Assert.Equal("infinite", Application.loadedLevelName);
        Assert.NotSame(player, Personaje.Instance);
        RunUntil(() => !Personaje.Instance.gameObject.activeSelf, 600);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void EveryThirdGameOverShowsAnAd()
    {
        int shown = InterstitialClient.Shown;
        // Three game overs in a row must raise the shown-ad count by exactly one.
        for (int game = 0; game < 3; game++)
        {
            Level("infinite");
            var player = Personaje.Instance.gameObject;
            RunUntil(() => !player.activeSelf, 600);
        }
        Assert.Equal(shown + 1, InterstitialClient.Shown);
    }

    [Fact]
    public void TutorialFliesUpAndTheOverlayFadesAway()
    {
        Level("infinite");
        var panel = InfinityPanel.Instance;
        float y = panel.imgtutorial.transform.position.y;
        panel.InitGame();
        Engine.Frame();
        // InitGame moves the tutorial image up 20 units within one frame.
        Assert.Equal(y + 20, panel.imgtutorial.transform.position.y);
        Engine.Frame(100);
        Assert.False(panel.panel2.gameObject.activeSelf);
    }
}
