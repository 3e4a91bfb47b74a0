// Stand-in for the game's servers: the console program around StandInServer.
//   GameServer [PORT] [--script FILE]      (PORT defaults to 8024; 'quit' or Ctrl+C stops it)
using System;
using System.IO;

public static class GameServerMain
{
    public static int Main(string[] args)
    {
        int port = 8024;
        string script = "";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--script" && i + 1 < args.Length) script = File.ReadAllText(args[++i]);
            else port = int.Parse(args[i]);
        }
        StandInServer server = new StandInServer(port, script, Console.Out);
        server.Start();
        string line;
        while ((line = Console.ReadLine()) != "quit")
        {
            if (line == null)
            {
                // No standard input (started in the background): serve until stopped.
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            line = line.Trim();
            if (line.StartsWith("send "))
            {
                try { server.Push(line.Substring(5)); }
                catch (Exception e) { Console.WriteLine("server: " + e.Message); }
            }
            else if (line.Length > 0) Console.WriteLine("server: commands are 'send OPCODE VALUE...' and 'quit'");
        }
        server.Stop();
        return 0;
    }
}
