using System.Collections.Generic;
using System.Threading;
using Xunit;

/// <summary>What the stand-in game server got from the game.</summary>
static class ServerLink
{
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
}
