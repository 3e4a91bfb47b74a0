using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

/// <summary>The game session linked to a stand-in server on loopback, and packets for the handlers.</summary>
static class ServerLink
{
    public static StandInServer Connect()
    {
        StandInServer server = new StandInServer(0, "", TextWriter.Null);
        server.Start();
        GameSession.Instance.OpenSession("127.0.0.1", server.Port);
        Assert.True(SpinWait.SpinUntil(() => GameSession.Instance.IsConnectionOk(), 5000));
        return server;
    }

    /// <summary>The uint fields of the next packet the server gets, which must have this opcode.</summary>
    public static uint[] Take(StandInServer server, ushort opCode)
    {
        Assert.True(SpinWait.SpinUntil(() => { lock (server.Received) return server.Received.Count > 0; }, 5000));
        NetPacket packet;
        lock (server.Received)
        {
            packet = server.Received[0];
            server.Received.RemoveAt(0);
        }
        Assert.Equal(opCode, packet.OpCode);
        List<uint> values = new List<uint>();
        while (packet.CanRead())
        {
            packet.Read(out uint value);
            values.Add(value);
        }
        return values.ToArray();
    }

    /// <summary>Hands the game session a packet written as "OPCODE u32:1 ...".</summary>
    public static void Receive(string text)
    {
        NetPacket built = StandInServer.Build(text);
        GameSession.Instance.HandlePacket(NetPacket.FromBody(built.OpCode, built.Content.ToArray()));
    }
}
