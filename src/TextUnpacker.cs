using System;
using System.Globalization;

/// <summary>
/// Reads values one after another from a text such as "1001,5,1002,3|2001,1". A value runs up to
/// the next separator (',', ';' or '|') or the end of the text; each Unpack call consumes the value
/// and the separator after it, and IsDelimiter then tells which separator that was. Numbers are
/// read in the invariant culture.
/// </summary>
public class TextUnpacker
{
    private static readonly char[] Separators = new char[] { ',', ';', '|' };

    private string mText;
    private int mPos;
    // The separator consumed by the last Unpack call; '\0' when it ended at the end of the text.
    private char mDelimiter;

    public TextUnpacker(string text)
    {
        mText = text != null ? text : string.Empty;
        mPos = 0;
        mDelimiter = '\0';
    }

    /// <summary>True when nothing is left to read.</summary>
    public bool IsEmpty()
    {
        return mPos >= mText.Length;
    }

    /// <summary>Whether the separator consumed by the last Unpack call was c.</summary>
    public bool IsDelimiter(char c)
    {
        return mDelimiter == c;
    }

    /// <summary>Consumes c if it is the next character and tells whether it was.</summary>
    public bool IsAnchor(char c)
    {
        if (mPos < mText.Length && mText[mPos] == c)
        {
            mPos++;
            return true;
        }
        return false;
    }

    public int UnpackInt32()
    {
        return int.Parse(Next(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public uint UnpackUInt32()
    {
        return uint.Parse(Next(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public long UnpackInt64()
    {
        return long.Parse(Next(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public ulong UnpackUInt64()
    {
        return ulong.Parse(Next(), NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public double UnpackDouble()
    {
        return double.Parse(Next(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>The text up to the next separator; it cannot itself hold a separator.</summary>
    public string UnpackString()
    {
        return Next();
    }

    /// <summary>
    /// The next value and the separator after it. Reading with nothing left throws
    /// FormatException, as a missing value is a malformed text.
    /// </summary>
    private string Next()
    {
        if (IsEmpty())
        {
            throw new FormatException("no value left in \"" + mText + "\".");
        }
        int end = mText.IndexOfAny(Separators, mPos);
        string value;
        if (end == -1)
        {
            value = mText.Substring(mPos);
            mPos = mText.Length;
            mDelimiter = '\0';
        }
        else
        {
            value = mText.Substring(mPos, end - mPos);
            mPos = end + 1;
            mDelimiter = mText[end];
        }
        return value;
    }
}
