// Plays the part of the built game on the engine stand-in: starts in Title, reads a line at a time
// (the keys held, KeyCode names joined by + or - for none, and the frames to run them; or
// "touch Goal" / "touch Abyss") and prints what a player would see and hear in that time.
using System;
using System.Collections.Generic;
using KanKikuchi.AudioManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;

static class Program
{
    static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>(ReferenceEqualityComparer.Instance);
    static int heardSE, score, loadedFrame;
    static string heardBGM;

    static void Main()
    {
        Host.Reset("game.prefs");
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // The old scene's parts went with it: they are not reported one by one.
            shown.Clear();
            Report();
            Console.WriteLine("scene " + scene.name);
            loadedFrame = Time.frameCount;
        };
        Scenes.Install();
        Host.Open("Title");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "touch")
            {
                Host.Hold();
                Scenes.Touch(words[1]);
                Host.Frame();
            }
            else
            {
                var keys = new List<KeyCode>();
                if (words[0] != "-")
                    foreach (var key in words[0].Split('+')) keys.Add(Enum.Parse<KeyCode>(key));
                Host.Hold(keys.ToArray());
                Host.Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
            }
            Report();
        }
        Host.Quit();
    }

    /// <summary>
    /// Prints the SEs and BGM heard, the score, and each Text, sprite or player position that
    /// changed or went, once a frame of the scene has run.
    /// </summary>
    static void Report()
    {
        var played = SEManager.Instance.Played;
        for (; heardSE < played.Count; heardSE++) Console.WriteLine("  SE " + played[heardSE]);
        if (BGMManager.Instance.Current != heardBGM)
        {
            heardBGM = BGMManager.Instance.Current;
            Console.WriteLine("  BGM " + (heardBGM ?? "stopped"));
        }
        if (StCo.gameScore != score)
        {
            score = StCo.gameScore;
            Console.WriteLine("  score " + score);
        }
        if (Time.frameCount == loadedFrame) return;
        foreach (var part in new List<Component>(shown.Keys))
            if (!part)
            {
                shown.Remove(part);
                Console.WriteLine($"  {part.gameObject.name}: gone");
            }
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            Show(text, text.enabled ? text.text.Replace("\n", " | ") : "(hidden)");
        foreach (var sprite in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
            if (sprite.sprite != null) Show(sprite, "sprite " + sprite.sprite.name);
        var player = GameObject.Find("Player");
        if (player) Show(player.transform, "at " + player.transform.position);
    }

    static void Show(Component part, string now)
    {
        if (shown.TryGetValue(part, out var before) && before == now) return;
        shown[part] = now;
        Console.WriteLine($"  {part.gameObject.name}: {now}");
    }
}
