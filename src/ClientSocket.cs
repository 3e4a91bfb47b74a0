/*
 * Manages one TCP connection to a server, split across two threads. Connect starts a background
 * thread that connects and then reads packets in a loop. That thread puts each whole packet and
 * each state change on thread-safe queues. The main thread drains them with TryTakePacket and
 * TryTakeEvent, and it calls Send directly.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// A TCP connection to a server. Connecting and receiving run on a thread of their own, which
/// queues each whole packet and each change of state; NetSession takes them on the main thread.
/// </summary>
public class ClientSocket
{
    public enum SocketEvent
    {
        Connected,
        ConnectFailed,
        Disconnected,
    }

    private TcpClient mClient;
    private NetworkStream mStream;
    private volatile bool mConnected = false;
    private volatile bool mClosed = false;
    private ConcurrentQueue<NetPacket> mPackets = new ConcurrentQueue<NetPacket>();
    private ConcurrentQueue<SocketEvent> mEvents = new ConcurrentQueue<SocketEvent>();

    public bool IsConnected
    {
        get { return mConnected; }
    }

    public void Connect(string ip, int port)
    {
        Thread thread = new Thread(() => Run(ip, port));
        thread.IsBackground = true;
        thread.Name = "ClientSocket " + ip + ":" + port;
        thread.Start();
    }

    private void Run(string ip, int port)
    {
        try
        {
            TcpClient client = new TcpClient();
            client.NoDelay = true;
            client.Connect(ip, port);
            mClient = client;
            mStream = client.GetStream();
            // Close may run while Connect is blocking; in that case the new connection is dropped
            // and no Connected event is queued.
            if (mClosed)
            {
                client.Close();
                return;
            }
            mConnected = true;
            mEvents.Enqueue(SocketEvent.Connected);
        }
        catch (Exception)
        {
            // A failure caused by Close stays silent; only a failure that was not asked for
            // reports ConnectFailed.
            if (!mClosed)
            {
                mEvents.Enqueue(SocketEvent.ConnectFailed);
            }
            return;
        }

        byte[] header = new byte[NetPacket.HEADER_SIZE];
        try
        {
            while (!mClosed)
            {
                ReadFully(header);
                // The header is little-endian: bytes 0-1 give the body length and bytes 2-3 the
                // opcode. For example, bytes 10 00 05 01 mean a 16-byte body with opcode 0x0105.
                int length = header[0] | (header[1] << 8);
                ushort opCode = (ushort)(header[2] | (header[3] << 8));
                byte[] body = new byte[length];
                ReadFully(body);
                mPackets.Enqueue(NetPacket.FromBody(opCode, body));
            }
        }
        catch (Exception)
        {
        }
        // Close makes the blocked read throw, and this check keeps a deliberate close from being
        // reported as Disconnected.
        if (!mClosed)
        {
            mConnected = false;
            mEvents.Enqueue(SocketEvent.Disconnected);
        }
    }

    private void ReadFully(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            // Read can return fewer bytes than asked, so the loop repeats until the buffer is
            // full; a return of 0 means the peer closed the stream.
            int n = mStream.Read(buffer, read, buffer.Length - read);
            if (n <= 0)
            {
                throw new EndOfStreamException();
            }
            read += n;
        }
    }

    public void Send(NetPacket packet)
    {
        byte[] bytes = packet.ToBytes();
        try
        {
            // Runs on the caller's thread; a failed write closes the socket and reports
            // Disconnected here, because the receive thread then sees mClosed and stays silent.
            mStream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception)
        {
            Close();
            mEvents.Enqueue(SocketEvent.Disconnected);
        }
    }

    public bool TryTakePacket(out NetPacket packet)
    {
        return mPackets.TryDequeue(out packet);
    }

    public bool TryTakeEvent(out SocketEvent socketEvent)
    {
        return mEvents.TryDequeue(out socketEvent);
    }

    /// <summary>Closes the connection and drops whatever was received but not handled.</summary>
    public void Reset()
    {
        Close();
        mPackets.Clear();
        mEvents.Clear();
    }

    private void Close()
    {
        // Set before the client is closed so the receive thread, woken by the close, finds it
        // already true.
        mClosed = true;
        mConnected = false;
        if (mClient != null)
        {
            mClient.Close();
        }
    }
}
