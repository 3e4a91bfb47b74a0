using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>Hands packets to the game session, and a stand-in server that takes what it sends.</summary>
public static class Packets
{
    /// <summary>A packet "OPCODE type:value..." as the server would send it.</summary>
    public static void Recv(string text)
    {
        NetPacket p = StandInServer.Build(text);
        GameSession.Instance.HandlePacket(NetPacket.FromBody(p.OpCode, p.Content.ToArray()));
    }

    /// <summary>A packet "OPCODE type:value..." to read from.</summary>
    public static NetPacket Packet(string text)
    {
        NetPacket p = StandInServer.Build(text);
        return NetPacket.FromBody(p.OpCode, p.Content.ToArray());
    }

    /// <summary>A player's guid as a packet value.</summary>
    public static string Player(uint uid)
    {
        return "u64:" + Guid(uid).Value;
    }

    public static ObjGUID Guid(uint uid, ObjectDef.OBJECT_TYPE type = ObjectDef.OBJECT_TYPE.TYPE_PLAYER)
    {
        return ObjectDef.MAKE_GUID(type, uid);
    }

    /// <summary>The game session connected to a stand-in server that answers nothing.</summary>
    public static StandInServer Connect()
    {
        StandInServer server = new StandInServer(0, "", TextWriter.Null);
        server.Start();
        GameSession.Instance.OpenSession("127.0.0.1", server.Port);
        for (int i = 0; i < 400 && !GameSession.Instance.IsConnectionOk(); i++) Thread.Sleep(5);
        return server;
    }

    /// <summary>The packets of an opcode the server got, waiting a moment for them.</summary>
    public static List<NetPacket> Sent(StandInServer server, ushort opCode, int count = 1)
    {
        List<NetPacket> found = new List<NetPacket>();
        for (int i = 0; i < 400; i++)
        {
            lock (server.Received) found = server.Received.FindAll(p => p.OpCode == opCode);
            if (found.Count >= count) break;
            Thread.Sleep(5);
        }
        return found;
    }

    /// <summary>The texts of the prompt bubbles shown.</summary>
    public static List<string> Prompts()
    {
        List<string> texts = new List<string>();
        foreach (BubblingBox box in UnityEngine.Object.FindObjectsOfType<BubblingBox>()) texts.Add(box.tipsLabel.text);
        return texts;
    }

    public static List<string> Chat()
    {
        return GameSession.Instance.m_ChatSocialHandler.m_ChatLines.ConvertAll(l => l.Value);
    }
}
