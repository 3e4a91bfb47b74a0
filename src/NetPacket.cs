using System;
using System.IO;

/// <summary>
/// One message to or from a server: an opcode and a body read and written in order. The body is
/// in the StreamHelper format (little-endian numbers, a string as a uint UTF-8 byte count then the
/// bytes), so Content can also be handed to StreamHelper, which reads from its Position. On the
/// wire (ToBytes / FromBody) a packet is a ushort body length, a ushort opcode, then the body.
/// </summary>
public class NetPacket
{
    public const int HEADER_SIZE = 4;

    private ushort mOpCode;
    private int mCapacity;
    private MemoryStream mContent;

    private NetPacket(ushort opCode, int capacity)
    {
        mOpCode = opCode;
        mCapacity = capacity;
        mContent = new MemoryStream(capacity);
    }

    /// <summary>A packet to send, with an empty body; capacity only sizes the first buffer.</summary>
    public static NetPacket CreateNetPacket(ushort opCode, int capacity = 0)
    {
        return new NetPacket(opCode, capacity);
    }

    /// <summary>A received packet: its body is read from the start.</summary>
    public static NetPacket FromBody(ushort opCode, byte[] body)
    {
        NetPacket packet = new NetPacket(opCode, body.Length);
        packet.mContent.Write(body, 0, body.Length);
        packet.mContent.Position = 0;
        return packet;
    }

    public ushort OpCode
    {
        get { return mOpCode; }
    }

    public MemoryStream Content
    {
        get { return mContent; }
    }

    /// <summary>Empties the body, so that writing starts anew.</summary>
    public void InitMemory()
    {
        mContent = new MemoryStream(mCapacity);
    }

    /// <summary>Whether any of the body is left to read.</summary>
    public bool CanRead()
    {
        return mContent.Position < mContent.Length;
    }

    /// <summary>The framed packet: body length and opcode (ushorts, little-endian), then the body.</summary>
    public byte[] ToBytes()
    {
        int length = (int)mContent.Length;
        if (length > ushort.MaxValue)
        {
            throw new InvalidOperationException("packet " + mOpCode + " has a body of " + length + " bytes, more than a frame holds.");
        }
        byte[] bytes = new byte[HEADER_SIZE + length];
        bytes[0] = (byte)length;
        bytes[1] = (byte)(length >> 8);
        bytes[2] = (byte)mOpCode;
        bytes[3] = (byte)(mOpCode >> 8);
        Array.Copy(mContent.GetBuffer(), 0, bytes, HEADER_SIZE, length);
        return bytes;
    }

    // Reading past the end of the body throws EndOfStreamException; StreamHelper reads the buffer
    // directly and would otherwise go on into unused capacity.
    private void Need(int size)
    {
        if (mContent.Length - mContent.Position < size)
        {
            throw new EndOfStreamException("packet " + mOpCode + ": " + size + " bytes wanted at " + mContent.Position + " of " + mContent.Length + ".");
        }
    }

    public void Read(out bool value)
    {
        Need(1);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out sbyte value)
    {
        Need(1);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out byte value)
    {
        Need(1);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out short value)
    {
        Need(2);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out ushort value)
    {
        Need(2);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out int value)
    {
        Need(4);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out uint value)
    {
        Need(4);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out long value)
    {
        Need(8);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out ulong value)
    {
        Need(8);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out float value)
    {
        Need(4);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out double value)
    {
        Need(8);
        StreamHelper.FromStream(out value, mContent);
    }

    public void Read(out string value)
    {
        Need(4);
        StreamHelper.FromStream(out value, mContent);
    }

    /// <summary>An enum field, read little-endian at the width of its underlying type.</summary>
    public void Read<T>(out T value) where T : struct, Enum
    {
        int size = System.Runtime.InteropServices.Marshal.SizeOf(Enum.GetUnderlyingType(typeof(T)));
        Need(size);
        byte[] buffer = mContent.GetBuffer();
        long start = mContent.Position;
        ulong raw = 0;
        for (int i = 0; i < size; i++)
        {
            raw |= (ulong)buffer[start + i] << (8 * i);
        }
        mContent.Position += size;
        // Enum.ToObject truncates to the underlying width, which keeps the sign of signed values.
        value = (T)Enum.ToObject(typeof(T), raw);
    }

    public void Read(out ObjGUID value)
    {
        ulong guid;
        Read(out guid);
        value = new ObjGUID(guid);
    }

    public void Read(out SIDUID value)
    {
        value = new SIDUID();
        Read(out value.sidUID);
    }

    public void Write(bool value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(sbyte value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(byte value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(short value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(ushort value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(int value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(uint value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(long value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(ulong value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(float value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(double value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(string value)
    {
        StreamHelper.ToStream(value, mContent);
    }

    public void Write(ObjGUID value)
    {
        Write(value.Value);
    }

    public void Write(SIDUID value)
    {
        Write(value.sidUID);
    }
}
