// The start: does the engine's part for the game's scripts. It builds and starts the scene, then
// reads commands from standard input, one a line:
//   PlayerSkinChange.BuyPlayerSkin2   clicks the button that calls that public method of that script
//   wait 1.5                          runs frames for that much game time
// After each command it prints the scene, one line an object.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scene.Load();
Scene.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line == "")
        continue;
    Console.WriteLine("> " + line);
    try
    {
        if (line.StartsWith("wait "))
        {
            Engine.Run(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
        }
        else
        {
            string[] click = line.Split('.');
            MonoBehaviour script = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).First(s => s.GetType().Name == click[0]);
            script.GetType().GetMethod(click[1]).Invoke(script, null);
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.GetBaseException().Message);
    }
    Scene.Print();
}
