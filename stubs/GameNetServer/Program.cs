// Starts the stand-in game server (account "player1", password "secret") on 127.0.0.1 at a free
// port, runs the command given with NET_PORT set to that port, and stops when the command ends.
// Usage: dotnet run --project stubs/GameNetServer -- <command> [arguments]
using System;
using System.Diagnostics;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: GameNetServer <command> [arguments]");
            return 2;
        }
        using (GameNetServer server = new GameNetServer("player1", "secret"))
        {
            ProcessStartInfo start = new ProcessStartInfo(args[0]);
            for (int i = 1; i < args.Length; i++) start.ArgumentList.Add(args[i]);
            start.Environment["NET_PORT"] = server.Port.ToString();
            using (Process p = Process.Start(start))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
