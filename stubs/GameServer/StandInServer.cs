// Stand-in for the game's servers (login and game server): not a game server. It listens on
// loopback, prints every packet it gets, answers from a reply script and pushes packets typed on
// its standard input. It knows no game rules. Framing is the game's own NetPacket.
//
// Reply script, a line each:   on OPCODE send OPCODE VALUE...      (a line starting with # is a comment)
// Standard input:              send OPCODE VALUE...   |   quit
// A VALUE is TYPE:TEXT with TYPE one of u8 i8 u16 i16 u32 i32 u64 i64 f32 f64 bool str
// (str:"text with spaces" may be quoted), e.g.  on 5 send 6 str:127.0.0.1 u32:9000 u64:1700000000
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class StandInServer
{
    private readonly TcpListener mListener;
    private readonly Dictionary<ushort, List<string>> mReplies = new Dictionary<ushort, List<string>>();
    private readonly List<NetworkStream> mClients = new List<NetworkStream>();
    private readonly TextWriter mLog;

    /// <summary>Every packet received, in order (opcode and body).</summary>
    public readonly List<NetPacket> Received = new List<NetPacket>();

    public StandInServer(int port, string script, TextWriter log)
    {
        mLog = log;
        foreach (string raw in (script ?? "").Split('\n'))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            string[] words = line.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 4 || words[0] != "on" || words[2] != "send")
                throw new FormatException("reply script: " + line);
            ushort on = ushort.Parse(words[1]);
            if (!mReplies.ContainsKey(on)) mReplies[on] = new List<string>();
            mReplies[on].Add(words[3]);
        }
        mListener = new TcpListener(IPAddress.Loopback, port);
    }

    public int Port { get { return ((IPEndPoint)mListener.LocalEndpoint).Port; } }

    public void Start()
    {
        mListener.Start();
        new Thread(AcceptLoop) { IsBackground = true, Name = "StandInServer accept" }.Start();
        mLog.WriteLine("server: listening on 127.0.0.1:" + Port);
    }

    public void Stop()
    {
        mListener.Stop();
        lock (mClients) { foreach (NetworkStream c in mClients) c.Close(); mClients.Clear(); }
    }

    private void AcceptLoop()
    {
        try
        {
            while (true)
            {
                TcpClient client = mListener.AcceptTcpClient();
                NetworkStream stream = client.GetStream();
                lock (mClients) mClients.Add(stream);
                mLog.WriteLine("server: client connected");
                new Thread(() => ReadLoop(stream)) { IsBackground = true, Name = "StandInServer client" }.Start();
            }
        }
        catch (Exception) { }
    }

    private void ReadLoop(NetworkStream stream)
    {
        byte[] header = new byte[NetPacket.HEADER_SIZE];
        try
        {
            while (true)
            {
                ReadFully(stream, header);
                int length = header[0] | (header[1] << 8);
                ushort opCode = (ushort)(header[2] | (header[3] << 8));
                byte[] body = new byte[length];
                ReadFully(stream, body);
                NetPacket packet = NetPacket.FromBody(opCode, body);
                lock (Received) Received.Add(packet);
                mLog.WriteLine("server: got " + opCode + " [" + length + " bytes] " + BitConverter.ToString(body));
                List<string> replies;
                if (mReplies.TryGetValue(opCode, out replies))
                    foreach (string reply in replies) Send(stream, reply);
            }
        }
        catch (Exception) { }
        lock (mClients) mClients.Remove(stream);
        mLog.WriteLine("server: client left");
    }

    private static void ReadFully(Stream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0) throw new EndOfStreamException();
            read += n;
        }
    }

    /// <summary>Sends "OPCODE VALUE..." to every connected client.</summary>
    public void Push(string packetText)
    {
        List<NetworkStream> clients;
        lock (mClients) clients = new List<NetworkStream>(mClients);
        foreach (NetworkStream c in clients) Send(c, packetText);
    }

    private void Send(NetworkStream stream, string packetText)
    {
        NetPacket packet = Build(packetText);
        byte[] bytes = packet.ToBytes();
        lock (stream) stream.Write(bytes, 0, bytes.Length);
        mLog.WriteLine("server: sent " + packetText);
    }

    /// <summary>A packet from "OPCODE VALUE...".</summary>
    public static NetPacket Build(string packetText)
    {
        List<string> words = Split(packetText);
        NetPacket packet = NetPacket.CreateNetPacket(ushort.Parse(words[0]));
        for (int i = 1; i < words.Count; i++)
        {
            int colon = words[i].IndexOf(':');
            if (colon < 0) throw new FormatException("value without a type: " + words[i]);
            string type = words[i].Substring(0, colon), text = words[i].Substring(colon + 1);
            CultureInfo c = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "u8": packet.Write(byte.Parse(text, c)); break;
                case "i8": packet.Write(sbyte.Parse(text, c)); break;
                case "u16": packet.Write(ushort.Parse(text, c)); break;
                case "i16": packet.Write(short.Parse(text, c)); break;
                case "u32": packet.Write(uint.Parse(text, c)); break;
                case "i32": packet.Write(int.Parse(text, c)); break;
                case "u64": packet.Write(ulong.Parse(text, c)); break;
                case "i64": packet.Write(long.Parse(text, c)); break;
                case "f32": packet.Write(float.Parse(text, c)); break;
                case "f64": packet.Write(double.Parse(text, c)); break;
                case "bool": packet.Write(text == "1" || text == "true"); break;
                case "str": packet.Write(text); break;
                default: throw new FormatException("unknown value type: " + type);
            }
        }
        return packet;
    }

    // Words split on blanks; str:"..." keeps its spaces.
    private static List<string> Split(string text)
    {
        List<string> words = new List<string>();
        StringBuilder word = new StringBuilder();
        bool quoted = false;
        foreach (char ch in text.Trim())
        {
            if (ch == '"') { quoted = !quoted; continue; }
            if (!quoted && (ch == ' ' || ch == '\t'))
            {
                if (word.Length > 0) { words.Add(word.ToString()); word.Clear(); }
                continue;
            }
            word.Append(ch);
        }
        if (word.Length > 0) words.Add(word.ToString());
        return words;
    }
}
