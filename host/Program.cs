// The start: does the engine's part. It builds the one scene, then takes typed commands, one a
// line, and prints what the screen shows after each.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneBuilder.Register();
SceneManager.LoadScene(0);
Console.WriteLine(GameScreen.Show());

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;

    int count;
    if (words[0] == "quit")
        break;
    else if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out count))
        Engine.RunFrames(count);
    else if (words[0] == "click" && words.Length == 2)
    {
        if (!GameScreen.Click(words[1]))
            Console.WriteLine("no visible button " + words[1]);
    }
    else if (words[0] == "tap")
    {
        if (!GameScreen.Tap())
            Console.WriteLine("no living enemy above the character");
    }
    else
    {
        Console.WriteLine("commands: frames N, click NAME, tap, quit");
        continue;
    }
    Console.WriteLine(GameScreen.Show());
}
