/*
 * Holds the pieces the script runtime shares. CallFunc is a parsed script call with positional and
 * keyword argument tokens, and Execute dispatches it by name to a handler registered in
 * AutomatManager. AutomatCommon holds byte-order helpers, raw readers for a MemoryStream, a shared
 * random source, and the instruction and update-mode codes. Every CallFunc getter goes through the
 * two GetToken overloads and falls back to 0, null or the caller's default when the argument is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.IO;


public class CallFunc
{
    public string funcName;
    /// <summary>
    /// These counts are stored for callers; the getters go by the list Count instead.
    /// </summary>
    public int argc;
    public int kwargc;

    // regular arguments
    public List<AutomatToken> argcs = new List<AutomatToken>();

    // keyword arguments
    public string[] kwargc_names = new string[16];
    /// <summary>
    /// Parallel to kwargc_names: the token at index i belongs to the name at index i. Only the
    /// first kwargcs.Count names are read, and the array caps keyword arguments at 16.
    /// </summary>
    public List<AutomatToken> kwargcs = new List<AutomatToken>();

    /// <summary>
    /// Copies the positional token at idx into tok. An index outside 0..Count-1 returns false and
    /// leaves tok unchanged.
    /// </summary>
    public bool GetToken(int idx, ref AutomatToken tok)
    {
        if (idx >= 0 && idx < argcs.Count)
        {
            tok = argcs[idx];
            return true;
        }
        return false;
    }

    /// <summary>
    /// Linear search using ordinal string equality. With a duplicate name, the first match wins.
    /// </summary>
    public bool GetToken(string name, ref AutomatToken tok)
    {
        for (int i = 0; i < kwargcs.Count; ++i)
        {
            if (name == kwargc_names[i])
            {
                tok = kwargcs[i];
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the token's float slot whatever its type. A string token therefore yields 0 unless
    /// its number was set, and a missing argument also gives 0.
    /// </summary>
    public float GetNumber(int idx)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(idx, ref tok))
        {
            return tok.number;
        }
        return 0.0f;
    }

    public float GetNumber(string name)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(name, ref tok))
        {
            return tok.number;
        }
        return 0.0f;
    }

    public float GetNumber(int idx, float defaultvalue)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(idx, ref tok))
        {
            return tok.number;
        }
        return defaultvalue;
    }

    public float GetNumber(string name, float defaultvalue)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(name, ref tok))
        {
            return tok.number;
        }
        return defaultvalue;
    }

    /// <summary>
    /// A missing argument gives null. A numeric token returns its string slot, which is null unless
    /// it was set.
    /// </summary>
    public string GetString(int idx)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(idx, ref tok))
        {
            return tok.str;
        }
        return null;
    }

    public string GetString(string name)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(name, ref tok))
        {
            return tok.str;
        }
        return null;
    }

    public string GetString(int idx, string defaultvalue)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(idx, ref tok))
        {
            return tok.str;
        }
        return defaultvalue;
    }

    public string GetString(string name, string defaultvalue)
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);
        if (GetToken(name, ref tok))
        {
            return tok.str;
        }
        return defaultvalue;
    }

    /// <summary>
    /// Leaves kwargc_names as they are; the stale names are never read because lookups stop at
    /// kwargcs.Count.
    /// </summary>
    public void Clear()
    {
        funcName = string.Empty;
        argc = 0;
        kwargc = 0;
        kwargcs.Clear();
        argcs.Clear();
    }

    /// <summary>
    /// Returns the handler's own result, or false when no handler is registered under funcName.
    /// funcName must not be null, because a Dictionary lookup with a null key throws.
    /// </summary>
    public bool Execute(AutomatComponent automat)
    {
        AutomatManager.HandlerExeFunc handler = null;
        AutomatManager.Instance.handlerMap.TryGetValue(funcName, out handler);
        if (handler != null)
        {
            return handler(automat, this);
        }
        else
        {
            UnityEngine.Debug.Log("Script function Not find");
        }
        return false;
    }
};

public class AutomatCommon
{
    private static bool s_bEndianInit = false;
    private static bool s_bIsBigEndian = false;

    /// <summary>
    /// Computed once and cached in the two static flags. The value 1u is stored as 01 00 00 00 on a
    /// little-endian machine and as 00 00 00 01 on a big-endian one, so a zero first byte means
    /// big-endian.
    /// </summary>
    public static bool IsBigEndian()
    {
        if (s_bEndianInit)
            return s_bIsBigEndian;

        uint number = 1;
        byte[] bytes = BitConverter.GetBytes(number);
        if (bytes[0] == 0)
            s_bIsBigEndian = true;

        s_bEndianInit = true;

        return s_bIsBigEndian;
    }

    /// <summary>Performs necessary endian swaps if needed, otherwise returns the number unaltered</summary>
    public static int Swap(int value, bool doSwap)
    {
        // Reverses the four bytes, so 0x01020304 becomes 0x04030201.
        if (doSwap)
        {
            // Swap the endian-ness
            byte[] buff = BitConverter.GetBytes(value);
            byte temp = buff[0];
            buff[0] = buff[3];
            buff[3] = temp;
            temp = buff[1];
            buff[1] = buff[2];
            buff[2] = temp;
            return BitConverter.ToInt32(buff, 0);
        }

        return value;
    }

    public static int RandomInt(int minValue, int maxValue)
    {
        // maxValue is exclusive: RandomInt(0, 3) returns 0, 1 or 2. Equal bounds return minValue,
        // and minValue > maxValue throws.
        return random.Next(minValue, maxValue);
    }

    /// <summary>Swap the endian-ness of the provided value</summary>
    public static float Swap(float value, bool doSwap)
    {
        // Reverses the bytes of the IEEE bit pattern, so 1.0f (bits 0x3F800000) comes back with
        // bits 0x0000803F.
        if (doSwap)
        {
            // Swap the endian-ness
            byte[] buff = BitConverter.GetBytes(value);
            byte temp = buff[0];
            buff[0] = buff[3];
            buff[3] = temp;
            temp = buff[1];
            buff[1] = buff[2];
            buff[2] = temp;
            return BitConverter.ToSingle(buff, 0);
        }
        else
            return value;
    }

    public static void ReadInt32(MemoryStream memorystream, out int value)
    {
        // Reads four bytes in the machine's own byte order with no swap, and the stream advances
        // by the bytes read.
        byte[] buffer = new byte[4];
        memorystream.Read(buffer, 0, 4);
        value = BitConverter.ToInt32(buffer, 0);
    }

    public static void ReadUInt32(MemoryStream memorystream, out uint value)
    {
        byte[] buffer = new byte[4];
        memorystream.Read(buffer, 0, 4);
        value = BitConverter.ToUInt32(buffer, 0);
    }

    /// <summary>
    /// Length-prefixed: a 4-byte count followed by that many raw bytes, returned undecoded. A
    /// negative count makes the array allocation throw.
    /// </summary>
    public static void ReadString(MemoryStream memorystream, out byte[] value)
    {
        int len;
        ReadInt32(memorystream, out len);
        value = new byte[len];
        memorystream.Read(value, 0, len);
    }

    /// <summary>
    /// Same as above, but the caller supplies the byte count instead of the stream.
    /// </summary>
    public static void ReadString(MemoryStream memorystream, out byte[] value, int size)
    {
        value = new byte[size];
        memorystream.Read(value, 0, size);
    }

    /// <summary>
    /// One instance shared by every RandomInt call.
    /// </summary>
    static Random random = new Random();
    /// <summary>
    /// Arithmetic operators take 0 to 12, comparisons 20 to 25, calls 30 and 31, and the other
    /// kinds 40, 50 and 60. The FIRST and LAST aliases bound each range, so a code can be classed
    /// by comparing against them.
    /// </summary>
    public enum EInstr
    {
        OP_FIRST_OP = 0,
        OP_ADD = 0, // 加法运算  
        OP_SUB,	// 减法运算
        OP_MUL, // 乘法运算
        OP_DIV,	// 除法运算
        OP_MOD,        // 取模运算
        OP_NOT,		// 非运算
        OP_AND,		// 与运算
        OP_OR, 		// 或运算
        OP_BITAND,	// 位与运算
        OP_BITOR,	// 位或运算
        OP_BITXOR,	// 异或运算
        OP_UADD,    // 正
        OP_USUB,    // 负
        OP_LAST_OP = OP_USUB,

        CMP_FIRST_CMP = 20,	// 比较运算的开始
        CMP_EQ = CMP_FIRST_CMP,
        CMP_NEQ,
        CMP_LT,
        CMP_GT,
        CMP_LTE,
        CMP_GTE,
        CMP_LAST_CMP = CMP_GTE,

        FUNC = 30,
        FAST_FUNC,

        CONSTANT = 40,
        STRING = 50,
        PARAM = 60
    }

    // 脚本系统状态
    public enum UpdateMode
    {
        STATE_UPDATE = 0,
        STATE_CTOR,
        STATE_DTOR,
    }
};
