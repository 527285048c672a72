// The game's start: does the Unity editor's part (see Host.cs) and reads the player's lines from standard input.
using System;
using UnityEngine;

Console.Write(Host.Start());
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    try
    {
        Console.Write(Host.Do(line));
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}
