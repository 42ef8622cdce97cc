/*
 * The start: does the host's part on the Unity stand-in. It loads the scene named on the command
 * line and plays it, reading the player's moves from standard input, one a line: a number runs that
 * many frames, "click" (or "click X Y" in screen pixels) clicks once, a KeyCode name presses that key
 * for a frame. It prints each scene loaded, the GUI and UI texts as they appear or change, where the
 * player is after each move, and at the end the saved values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
string scene = null;
var drawn = new HashSet<string>();
var texts = new Dictionary<Text, string>();

void Show()
{
    if (Application.loadedLevelName != scene)
        Console.WriteLine("scene: " + (scene = Application.loadedLevelName));
    foreach (var item in Engine.Drawn.Where(d => !drawn.Contains(d)))
        Console.WriteLine("GUI " + item);
    drawn = new HashSet<string>(Engine.Drawn);
    foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        if (text.text != (texts.TryGetValue(text, out var old) ? old : ""))
            Console.WriteLine("UI " + text.name + ": " + (texts[text] = text.text));
}

Engine.Load(args.Length > 0 ? args[0] : "nivel1");
Show();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (!int.TryParse(words[0], out var frames))
    {
        frames = 1;
        if (words[0] == "click")
            Engine.Click(words.Length > 2 ? float.Parse(words[1]) : Screen.width / 2, words.Length > 2 ? float.Parse(words[2]) : Screen.height / 2);
        else if (Enum.TryParse<KeyCode>(words[0], out var key))
            Engine.Press(key);
        else
        {
            Console.WriteLine("unknown move: " + line);
            continue;
        }
    }
    for (int i = 0; i < frames && !Engine.Quit; i++)
    {
        Engine.Frame();
        Show();
    }
    foreach (var player in UnityEngine.Object.FindObjectsOfType<Personaje>())
        Console.WriteLine($"{Time.time:F2} s: player at {player.transform.position}");
}
var saved = DataBaseController.Get();
Console.WriteLine($"saved: sound {saved.soundToggle}, lastWorld {saved.lastWorld}, MaxCoin {saved.MaxCoin}");
