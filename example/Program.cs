// The start: does Unity's part. It registers the scenes, loads the first one and runs its frames
// while it reads the player's commands from standard input, one a line. An optional argument seeds
// the random numbers, so that a run repeats.
using System;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        if (args.Length > 0)
            UnityEngine.Random.InitState(int.Parse(args[0]));
        Scenes.Register();
        Player.Start(Scenes.First);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Player.Do(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(Player.Help);
            }
        }
    }
}
