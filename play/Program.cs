/*
 * Drives the game from standard input. It starts the engine at Splash, with Scenes.Build as the
 * builder for every later level, and then turns each typed command into an Engine call: press
 * queues a button for the next frame, axis sets a value that stays until it is set again, wait
 * runs frames at 60 a second, and show prints the scene.
 */
using System;
using System.Globalization;
using UnityEngine;

// Loads Splash and reads typed commands, one a line, until input ends.
Engine.Start("Splash", Scenes.Build);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Blank lines and lines whose first word starts with # are skipped, so a script of commands
    // can carry remarks.
    if (words.Length == 0 || words[0].StartsWith("#"))
        continue;
    try
    {
        switch (words[0])
        {
            case "press":
                Engine.Press(words[1]);
                break;
            case "axis":
                // The invariant culture makes "0.5" parse the same way whatever the machine's
                // locale is.
                Engine.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "wait":
                // Seconds are rounded to whole frames, so "wait 0.5" runs 30 frames and "wait
                // 0.001" runs none.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            default:
                // An unknown command throws the same exception as a bad number, so both print the
                // usage line below, as a missing argument does.
                throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        // The loop carries on after the message, so one bad line does not end the run.
        Console.WriteLine("commands: press NAME | axis NAME VALUE | wait SECONDS | show");
    }
}

// The level, then a line for each live object.
static void Show()
{
    Console.WriteLine("level " + Application.loadedLevelName);
    // Only objects in the live list are printed, so prefab templates and destroyed objects never
    // appear.
    foreach (GameObject go in Engine.live)
    {
        string text = go.name + " at " + go.transform.position + " scale " + go.transform.localScale;
        if (go.renderer != null && go.renderer.material != null)
            text += " material " + go.renderer.material.name + " alpha " + go.renderer.material.color.a.ToString("0.##", CultureInfo.InvariantCulture);
        if (go.GetComponent<TextMesh>() != null)
            text += " text \"" + go.GetComponent<TextMesh>().text + "\"";
        foreach (AudioSource a in go.GetComponents(typeof(AudioSource)))
            text += " audio " + (a.clip != null ? a.clip.name : "none") + (a.isPlaying ? " playing" : " stopped") + (a.mute ? " muted" : "");
        Console.WriteLine(text);
    }
}
