// The short example doing Unity's part: makes the AppStart object with settings from the command
// line, runs frames, and prints what the game logs (Debug writes to the console).
using System;
using System.Net;
using System.Threading;
using UnityEngine;

/// <summary>
/// Names the kinds of combat tip: hits and criticals dealt or taken, dodges, recovery, exp and
/// special results.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string server = "127.0.0.1";
        int frames = -1;
        uint accountType = 0;
        // Arguments are read as flag and value pairs: a last flag without a value is ignored, and
        // any unknown flag prints usage and returns 2.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--server": server = args[i + 1]; break;
                case "--port": GlobalSession.LOCAL_SERVER_PORT = int.Parse(args[i + 1]); break;
                case "--frames": frames = int.Parse(args[i + 1]); break;
                case "--account-type": accountType = uint.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("usage: host [--server 127.0.0.1] [--port 8024] [--frames N] [--account-type N]"); return 2;
            }
        }
        // Only a literal loopback address passes, so a host name such as "localhost" fails
        // TryParse and is refused.
        if (!IPAddress.TryParse(server, out IPAddress address) || !IPAddress.IsLoopback(address))
        {
            Console.Error.WriteLine("host: the server must be on this machine (a loopback address)");
            return 2;
        }

        bool stop = false;
        // Ctrl+C only sets stop, so the frame loop ends and the object is still destroyed.
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };

        GameObject go = new GameObject("AppStart");
        // AppStart's Awake waits until SetActive(true), so it connects with Server_IP and
        // accountType already set.
        go.SetActive(false);
        AppStart start = go.AddComponent<AppStart>();
        start.Server_IP = server;
        start.accountType = accountType;
        go.SetActive(true);

        // A negative frame count runs until Ctrl+C; "--frames 3" runs three frames.
        for (int frame = 0; !stop && (frames < 0 || frame < frames); frame++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep((int)(PlayerLoop.frameTime * 1000));
        }
        UnityEngine.Object.DestroyImmediate(go);
        Console.WriteLine("host: stopped after " + Time.frameCount + " frames");
        return 0;
    }
}
