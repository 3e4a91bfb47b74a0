/*
 * Runs the host for three frames while recording every log message, then checks the start-up log
 * lines, the game instance, the frame count, and that a run given only --server returns 2.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HostTests : Scene
{
    [Fact]
    public void HostStartsTheGameAndStops()
    {
        List<string> log = new List<string>();
        Application.LogCallback record = (text, trace, type) => log.Add(text);
        // The handler is removed in finally, so a throwing Main leaves no recorder attached for
        // later tests.
        Application.logMessageReceived += record;
        try
        {
            Assert.Equal(0, Program.Main(new[] { "--frames", "3" }));
        }
        finally { Application.logMessageReceived -= record; }
        Assert.Contains("AppStart: awake, server 127.0.0.1", log);
        Assert.Contains("AppStart: started", log);
        Assert.NotNull(AppGame.Instance);
        Assert.Equal(3, Time.frameCount);
        Assert.Equal(2, Program.Main(new[] { "--server", "10.0.0.1" }));
    }
}
