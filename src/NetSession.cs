/*
 * Owns at most one ClientSocket at a time. OpenSession drops the old socket before it connects,
 * and SendPacket drops packets while not connected. Update, called each frame, drains socket
 * events before packets. Subclasses override HandlePacket, OnConnect and OnDisconnect; the base
 * versions only log.
 */
using UnityEngine;

/// <summary>
/// A session with one server. OpenSession connects in the background; Update, on the main thread,
/// reports the connection (OnConnect / OnDisconnect) and hands each received packet to
/// HandlePacket.
/// </summary>
public class NetSession
{
    public delegate void HandleFunc(NetPacket packet);

    public static class CONNECTRESULT_CODE
    {
        public const int CONNECTED = 0;
        /// <summary>The attempt failed; the session keeps trying.</summary>
        public const int CONNECTING = 1;
    }

    public WaitingBox m_WaitingBox;

    private ClientSocket mSocket;

    public void OpenSession(string ip, int port)
    {
        // Resetting the old socket first keeps its late events and packets from reaching this
        // session.
        StopSession();
        mSocket = new ClientSocket();
        mSocket.Connect(ip, port);
    }

    public void StopSession()
    {
        if (mSocket != null)
        {
            mSocket.Reset();
            mSocket = null;
        }
    }

    public bool IsConnectionOk()
    {
        return mSocket != null && mSocket.IsConnected;
    }

    public ClientSocket GetClientSocket()
    {
        return mSocket;
    }

    public void SendPacket(NetPacket packet)
    {
        if (!IsConnectionOk())
        {
            Debug.LogWarning("NetSession: not connected, packet " + packet.OpCode + " dropped");
            return;
        }
        mSocket.Send(packet);
    }

    public virtual void Update()
    {
        // The local copy lets both loops stop as soon as a callback opens or stops a session;
        // whatever the old socket still held is then left untaken.
        ClientSocket socket = mSocket;
        if (socket == null)
        {
            return;
        }
        ClientSocket.SocketEvent socketEvent;
        while (socket == mSocket && socket.TryTakeEvent(out socketEvent))
        {
            switch (socketEvent)
            {
                case ClientSocket.SocketEvent.Connected:
                    OnConnect(CONNECTRESULT_CODE.CONNECTED);
                    break;
                case ClientSocket.SocketEvent.ConnectFailed:
                    // A failed attempt is reported as CONNECTING, not as a separate error code.
                    OnConnect(CONNECTRESULT_CODE.CONNECTING);
                    break;
                case ClientSocket.SocketEvent.Disconnected:
                    // Disconnects always pass 0; no reason is given.
                    OnDisconnect(0);
                    break;
            }
        }
        NetPacket packet;
        while (socket == mSocket && socket.TryTakePacket(out packet))
        {
            HandlePacket(packet);
        }
    }

    public virtual void HandlePacket(NetPacket packet)
    {
        Debug.LogWarning("NetSession: no handler for packet " + packet.OpCode);
    }

    public virtual void OnConnect(int errCode)
    {
        Debug.Log("NetSession: " + (errCode == CONNECTRESULT_CODE.CONNECTED ? "connected" : "connecting"));
    }

    public virtual void OnDisconnect(int errCode)
    {
        Debug.Log("NetSession: disconnected");
    }
}
