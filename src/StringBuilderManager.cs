/*
 * Both methods build strings in one shared static StringBuilder, which each call empties first and
 * then copies out with ToString.
 */
using System.Text;

/// <summary>
/// String building with one shared builder.
/// </summary>
public static class StringBuilderManager
{
    private static StringBuilder mBuilder = new StringBuilder();

    public static string Format(string format, params object[] args)
    {
        // Setting Length to 0 clears the previous call's text but keeps the builder's buffer.
        mBuilder.Length = 0;
        mBuilder.AppendFormat(format, args);
        return mBuilder.ToString();
    }

    /// <summary>The parts joined end to end.</summary>
    public static string FormatStr(params object[] parts)
    {
        mBuilder.Length = 0;
        foreach (object part in parts)
        {
            // Each part adds its ToString text; a null part adds nothing.
            mBuilder.Append(part);
        }
        return mBuilder.ToString();
    }

    public static string FormatString(params object[] parts)
    {
        return FormatStr(parts);
    }
}
