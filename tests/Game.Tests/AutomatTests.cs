/*
 * Checks the script automat runner with scripts built in memory. Code encodes instructions, Instr
 * wraps them, and Script lays out the states and transitions. The test then registers handlers
 * that log, set timers, push automats and record turns. It bundles or writes the scripts and runs
 * two AutomatComponents for 90 frames.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class AutomatTests : Scene
{
    /// <summary>
    /// A string is written as an int length followed by its ASCII bytes, not in BinaryWriter's own
    /// length-prefixed form.
    /// </summary>
    static void Str(BinaryWriter w, string s) { w.Write(s.Length); w.Write(Encoding.ASCII.GetBytes(s)); }

    /// <summary>Instruction bytes: numbers are constants, "=x" a string, "k=" a keyword, "f/n" a call of f with n arguments, "#n" an operator or comparison.</summary>
    static byte[] Code(params object[] ops)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        foreach (object op in ops)
        {
            // Numbers must be passed boxed as float (7f, not 7); any other non-string op leaves s
            // null, and the string tests then throw.
            string s = op as string;
            // A float is written as tag 40 and its value. A string is tag 50 and a keyword is tag
            // 60. A call is 30, then 0, then the argument count, then the name with a leading
            // underscore. "#n" writes n with no tag.
            if (op is float f) { w.Write(40); w.Write(f); }
            else if (s.StartsWith("#")) w.Write(int.Parse(s.Substring(1)));
            else if (s.StartsWith("=")) { w.Write(50); Str(w, s.Substring(1)); }
            else if (s.EndsWith("=")) { w.Write(60); Str(w, s.TrimEnd('=')); }
            else { string[] c = s.Split('/'); w.Write(30); w.Write(0); w.Write(int.Parse(c[1])); Str(w, "_" + c[0]); }
        }
        return m.ToArray();
    }

    static void Instr(BinaryWriter w, byte[] code) { w.Write(code.Length); w.Write(code); Str(w, "src"); }

    /// <summary>A script: each state is name, type, instructions, then (target, condition) pairs.</summary>
    static byte[] Script(params object[][] states)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(0); w.Write(0); Str(w, "test"); w.Write(states.Length);
        foreach (object[] st in states)
        {
            Str(w, (string)st[0]); w.Write((int)st[1]);
            byte[][] ins = (byte[][])st[2];
            w.Write(ins.Length);
            foreach (byte[] code in ins) Instr(w, code);
            // Every element after the first three belongs to a (target, condition) pair, so a
            // five-element state such as Entry gives (5 - 3) / 2 = 1 transition.
            w.Write((st.Length - 3) / 2);
            for (int i = 3; i < st.Length; i += 2) { w.Write((int)st[i]); Instr(w, (byte[])st[i + 1]); }
        }
        return m.ToArray();
    }

    [Fact]
    public void ScriptsRunStatesTransitionsCallsTimersAndPushedAutomats()
    {
        TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        // Scripts 9001 and 9003 go into the bundle below. 9002 exists only as a loose file under
        // Graphml/Bin, so the log from script b shows that the loose file is read.
        ClientScriptsDef.mTemplateList = DataManager.LoadTable<ClientScriptsDef>("id\tm_strScriptFileName\n9001\ta9001.bytes\n9002\tb9002.bytes\n9003\tc9003.bytes");
        List<string> log = new List<string>(), turns = new List<string>();
        float timerSet = 0, timerArrived = 0;
        Dictionary<string, AutomatManager.HandlerExeFunc> map = AutomatManager.Instance.handlerMap;
        // Log records its first argument and the keyword k; the expected log has "A:7" from Entry
        // and "B:0" from a call that passes no k.
        map["Log"] = (a, c) => { log.Add(c.GetString(0) + ":" + c.GetNumber("k")); return true; };
        map["SetTimer"] = (a, c) => { a.SetupTimer(0, (int)c.GetNumber(0)); timerSet = Time.time; return true; };
        map["Arrived"] = (a, c) => { bool on = a.IsTimerArrived(0); a.PushNumber(on ? 1 : 0); if (on) timerArrived = Time.time; return true; };
        map["Push"] = (a, c) => { a.LoadAutomat((uint)c.GetNumber(0), false, false); return true; };
        map["Turn"] = (a, c) => { turns.Add(c.GetString(0)); return true; };
        byte[] yes = Code(1f), no = Code(0f);
        // a9001 logs A:7, sets a 1000 timer and waits until Arrived pushes 1. It then goes through
        // Pick and Join to EXIT, which pushes 9002. The asserted "B:0" can only come from that
        // pushed script.
        TestFiles.WriteBundle("Graphml/graphml", "a9001.bytes", Script(
            new object[] { "Entry", 0, new[] { Code(7f, "k=", "=A", "Log/2") }, 1, yes },
            new object[] { "Wait", 0, new[] { Code(1000f, "SetTimer/1") }, 2, Code("Arrived/0") },
            new object[] { "Pick", 2, new[] { Code(2f, 3f, "#1") }, 0, no, 3, yes },
            new object[] { "Join", 1, new byte[0][], 0, no, 4, Code("=a", "=a", "#20") },
            new object[] { "EXIT", 0, new[] { Code(9002f, "Push/1") } }),
            // Two states whose transitions to each other stay true take turns without end.
            "c9003.bytes", Script(
            new object[] { "Entry", 0, new[] { Code("=P", "Turn/1") }, 1, yes },
            new object[] { "Pong", 0, new[] { Code("=Q", "Turn/1") }, 0, yes }));
        string fallback = Path.Combine(Resources.root, "Graphml/Bin/b9002.bytes");
        Directory.CreateDirectory(Path.GetDirectoryName(fallback));
        File.WriteAllBytes(fallback, Script(
            new object[] { "Entry", 0, new[] { Code("=B", "Log/1") }, 1, yes },
            new object[] { "exit", 0, new byte[0][] }));

        Make<AutomatComponent>("Npc", c => { c.bTest = true; c.m_nScriptID = 9001; });
        Make<AutomatComponent>("Guard", c => { c.bTest = true; c.m_nScriptID = 9003; });
        Frames(90);
        // The loose file is deleted only after all 90 frames have run.
        File.Delete(fallback);
        Assert.Equal(new[] { "A:7", "B:0" }, log);
        // The 1000 given to SetTimer is checked as at least one second of game time between
        // SetTimer and the first true Arrived.
        Assert.True(timerArrived - timerSet >= 1f, "the timer waited " + (timerArrived - timerSet));
        // Only the first six turns are compared, because c9003 keeps switching back and forth for
        // as long as frames run.
        Assert.Equal(new[] { "P", "Q", "P", "Q", "P", "Q" }, turns.GetRange(0, 6));
    }
}
