// The player: a console program doing what the engine's player does on a phone. It starts the game,
// then reads commands from standard input, one a line, and runs them in order until end of input or quit.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        PlayerHost.Start();
        string line;
        while (!PlayerHost.Finished && (line = Console.In.ReadLine()) != null) PlayerHost.Run(line);
        if (!PlayerHost.Finished) PlayerHost.Quit();
        Host.WaitForRequests(5000); // let requests already sent (analytics) reach their server
        return 0;
    }
}
