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

    /// <summary>The hero's data as the game server sends it: player 1 "Hero", level 10, class 1, map 1, clock 1000.</summary>
    public static readonly string HeroData = "101 " + Player(1) + " str:Hero i32:10 i32:1 i32:1 u32:0 u32:1 u64:0 u64:0 u32:1000";

    /// <summary>
    /// The started game enters: the login session gets a character list that names a stand-in game
    /// server on loopback, which answers the enter request with the hero's data (and the script's
    /// lines). Returns once the hero is in the scene, with what the server got so far cleared.
    /// </summary>
    public static StandInServer Connect(string script = "")
    {
        StandInServer server = new StandInServer(0, "on 100 send " + HeroData + "\n" + script, TextWriter.Null);
        server.Start();
        // The character cache outlives a test: this one lists only the stand-in's character.
        ServerDataCache.Instance.CharacterList.m_Characters.Clear();
        GlobalSession.m_Instance.HandlePacket(Packet("27 u32:1 str:Game u32:1 u32:1 str:127.0.0.1 u16:" + server.Port + " u32:1 " + Player(1) + " str:Hero u32:10"));
        Until(() => Hero.MyHero.Controller != null);
        lock (server.Received) server.Received.Clear();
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

    /// <summary>Runs frames, giving the network time, until the condition holds (at most 5 s).</summary>
    public static bool Until(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(10);
        }
        return condition();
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
