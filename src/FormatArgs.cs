/*
 * Formats a message template whose placeholders give an argument number and a wire type, such as
 * {0(u32)} or {1(f32):F2}, and fills the values from a NetPacket or a TextUnpacker. Each public
 * entry point runs the same four steps in order: split the template into specifiers, group them by
 * argument number, read one value per argument, then print. Arguments are read in ascending
 * number, not in the order they appear in the text, so the source must hold argument 0 first.
 * Malformed placeholders, unknown types and gaps in the numbering raise FormatException.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

public static class FormatArgs
{
	/// <summary>
	/// Every type a placeholder may name; GetArgType rejects anything else, and the four lists
	/// below sort these by the field a value is widened into.
	/// </summary>
	private static string[] ArgTypes = new string[] {
		"s8", "u8", "s16", "u16", "s32", "u32", "s64", "u64", "f32", "f64",
		"s", "ns", "lv"
	};
	private static string[] ArgSTypes = new string[] {
		"s8", "s16", "s32", "s64"
	};
	private static string[] ArgUTypes = new string[] {
		"u8", "u16", "u32", "u64"
	};
	private static string[] ArgFTypes = new string[] {
		"f32", "f64"
	};
	/// <summary>
	/// These three all print from strVal: "s" reads text directly, while "ns" and "lv" read a
	/// number and store the text looked up from it.
	/// </summary>
	private static string[] ArgStrTypes = new string[] {
		"s", "ns", "lv"
	};

	private class Specifier
	{
		/// <summary>
		/// Offset of the opening brace. For a placeholder, stop is the offset of its closing brace;
		/// for an escape, it is the second brace. In both cases printing resumes at stop + 1.
		/// </summary>
		public int start;
		public int stop;
		public string type;

		/// <summary>
		/// Both index and fmt stay unset for escaped braces, and a null fmt is how the later steps
		/// tell an escape apart from a placeholder.
		/// </summary>
		public int index;
		public string fmt;

		public Specifier(int start, int stop, string type)
		{
			this.start = start;
			this.stop = stop;
			this.type = type;
		}
	}

	private class Parameter
	{
		public long s64Val;
		public ulong u64Val;
		public double f64Val;
		public string strVal;

		/// <summary>
		/// The first specifier seen for this argument number; its type decides how the value is
		/// read and which field it is printed from.
		/// </summary>
		public Specifier specifier;
		public Parameter(Specifier specifier)
		{
			this.specifier = specifier;
		}
	}

	/// <summary>
	/// Returns the text strictly between the parentheses at start and stop, e.g. "u32" for "(u32)",
	/// or throws if that text is not in ArgTypes.
	/// </summary>
	private static string GetArgType(string fmt, int start, int stop)
	{
		string type = fmt.Substring(start + 1, stop - start - 1);
		if (Array.IndexOf(ArgTypes, type) == -1) {
			throw new FormatException("type is invalid.");
		}

		return type;
	}

	/// <summary>
	/// Scans left to right for braces. A doubled brace becomes an escape specifier; any other brace
	/// must be a '{' with a later '}' and a '(' ... ')' between them. For "{3(s32):N0}", index is
	/// 3, type is "s32" and the suffix is ":N0". A lone '}' or a '{' with no closing brace throws.
	/// </summary>
	private static List<Specifier> ParseFormatSpecifier(string fmt)
	{
		List<Specifier> specs = new List<Specifier>();

		char[] sep = new char[] { '{', '}' };
		int start = 0;
		while (true) {
			int pos = fmt.IndexOfAny(sep, start);
			if (pos == -1) {
				break;
			}

			// Checking pos + 1 first keeps a brace at the very end of the template from indexing
			// past it; such a brace falls through and is rejected below.
			if (pos + 1 < fmt.Length && (fmt[pos] == '{' && fmt[pos + 1] == '{' ||
				fmt[pos] == '}' && fmt[pos + 1] == '}')) {
				specs.Add(new Specifier(pos, pos + 1, fmt.Substring(pos, 1)));
				start = pos + 2;
			} else {
				int end = -1;
				if (fmt[pos] != '{' ||
					(end = fmt.IndexOf('}', pos + 1)) == -1) {
					throw new FormatException("format is invalid.");
				}

				int openParen = -1;
				int closeParen = -1;
				// Both searches are limited to the placeholder's own text, so a parenthesis after
				// its '}' is never picked up.
				if ((openParen = fmt.IndexOf('(', pos + 1, end - pos - 1)) == -1 ||
					(closeParen = fmt.IndexOf(')', openParen + 1, end - openParen - 1)) == -1) {
					throw new FormatException("type is invalid.");
				}

				Specifier spec = new Specifier(pos, end, GetArgType(fmt, openParen, closeParen));
				// The argument number is whatever text comes before '('. int.Parse throws if it is
				// not a number, e.g. for "{(s)}", where nothing comes before the parenthesis.
				spec.index = int.Parse(fmt.Substring(pos + 1, openParen - pos - 1));
				// The braces in the pattern are escaped, so the result reads as argument 0
				// followed by the suffix; each value is printed on its own, so the placeholder's
				// own number is not needed here.
				spec.fmt = StringBuilderManager.Format("{{0{0}}}", fmt.Substring(closeParen + 1, end - closeParen - 1));
				specs.Add(spec);

				start = end + 1;
			}
		}

		return specs;
	}

	/// <summary>
	/// Builds a list indexed by argument number and skips escapes. The list grows with null slots
	/// up to the highest number seen, and only the first specifier for a number creates its
	/// Parameter. For "{2(u8)}" alone the list is [null, null, p2], which the read step rejects.
	/// </summary>
	private static List<Parameter> ParseFormatParameter(List<Specifier> specifiers)
	{
		List<Parameter> parameters = new List<Parameter>();
		foreach (Specifier spec in specifiers) {
			if (spec.fmt == null) {
				continue;
			}

			if (spec.index >= parameters.Count) {
				parameters.AddRange(Enumerable.Repeat((Parameter)null, spec.index - parameters.Count + 1));
			}

			if (parameters[spec.index] == null) {
				parameters[spec.index] = new Parameter(spec);
			}
		}
		return parameters;
	}

	/// <summary>
	/// Walks the specifiers in template order. For each one it copies the literal text before it,
	/// then the escaped brace or the formatted value; after the last one it copies any remaining
	/// text.
	/// </summary>
	private static string PrintFormatParameter(string fmt, List<Specifier> specifiers, List<Parameter> parameters)
	{
		StringBuilder sb = new StringBuilder();
		
		int start = 0;
		foreach (Specifier spec in specifiers) {
			if (start < spec.start) {
				sb.Append(fmt, start, spec.start - start);
			}

			if (spec.type == "{" || spec.type == "}") {
				sb.Append(spec.type);
			} else if (Array.IndexOf(ArgSTypes, parameters[spec.index].specifier.type) != -1) {
				// Each kind prints from the 64-bit or string field its index's first tag widened it
				// into when read.
				sb.AppendFormat(spec.fmt, parameters[spec.index].s64Val);
			} else if (Array.IndexOf(ArgUTypes, parameters[spec.index].specifier.type) != -1) {
				sb.AppendFormat(spec.fmt, parameters[spec.index].u64Val);
			} else if (Array.IndexOf(ArgFTypes, parameters[spec.index].specifier.type) != -1) {
				sb.AppendFormat(spec.fmt, parameters[spec.index].f64Val);
			} else if (Array.IndexOf(ArgStrTypes, parameters[spec.index].specifier.type) != -1) {
				sb.AppendFormat(spec.fmt, parameters[spec.index].strVal);
			}

			start = spec.stop + 1;
		}

		if (start < fmt.Length) {
			sb.Append(fmt, start, fmt.Length - start);
		}

		return sb.ToString();
	}

    /// <summary>
    /// Turns a string id into its text through DataManager; the "ns" type uses it in both readers.
    /// </summary>
    public static string I18N_StrID(uint strid)
    {
        return DataManager.GetStringLangById(strid);
    }

	/// <summary>
	/// Reads each argument at its exact wire width, in list order, and widens it into the 64-bit or
	/// string field; e.g. a u16 of 500 ends up as u64Val 500. A null slot means an argument number
	/// had no placeholder, and it throws before any later argument is read.
	/// </summary>
	private static void ReadFormatParameter(List<Parameter> parameters, NetPacket args)
	{
		foreach (Parameter param in parameters) {
			if (param == null) {
				throw new FormatException("parameter type is missing.");
			}

			switch (param.specifier.type) {
			case "s8": {
					sbyte val;
					args.Read(out val);
					param.s64Val = val;
				}
				break;

			case "u8": {
					byte val;
					args.Read(out val);
					param.u64Val = val;
				}
				break;

			case "s16": {
					short val;
					args.Read(out val);
					param.s64Val = val;
				}
				break;

			case "u16": {
					ushort val;
					args.Read(out val);
					param.u64Val = val;
				}
				break;

			case "s32": {
					int val;
					args.Read(out val);
					param.s64Val = val;
				}
				break;

			case "u32": {
					uint val;
					args.Read(out val);
					param.u64Val = val;
				}
				break;

			case "s64": {
					long val;
					args.Read(out val);
					param.s64Val = val;
				}
				break;

			case "u64": {
					ulong val;
					args.Read(out val);
					param.u64Val = val;
				}
				break;

			case "f32": {
					float val;
					args.Read(out val);
					param.f64Val = val;
				}
				break;

			case "f64": {
					double val;
					args.Read(out val);
					param.f64Val = val;
				}
				break;

			case "s": {
					string val;
					args.Read(out val);
					param.strVal = val;
				}
				break;

            case "ns":
                {
                    uint val;
                    args.Read(out val);
                    param.strVal = I18N_StrID(val);
                }
                break;

            case "lv":
                {
                    uint val;
                    args.Read(out val);
                    param.strVal = DataManager.GetLevelRealmStringByLevel(val, 0);
             }
                break;

			default:
				break;
			}
		}
	}

	/// <summary>
	/// The whole template is parsed before anything is read, because the placeholders carry the
	/// types that decide how each value is taken from the packet.
	/// </summary>
	public static string NetPacket_Format(string fmt, NetPacket args)
	{
		List<Specifier> specifiers = ParseFormatSpecifier(fmt);
		List<Parameter> parameters = ParseFormatParameter(specifiers);

		ReadFormatParameter(parameters, args);

		return PrintFormatParameter(fmt, specifiers, parameters);
	}

	/// <summary>
	/// The text source does not distinguish widths: every signed type is unpacked as Int64, every
	/// unsigned type as UInt64, and both float types as double. Only "ns" and "lv" take a UInt32.
	/// </summary>
	private static void ReadFormatParameter(List<Parameter> parameters, TextUnpacker args)
	{
		foreach (Parameter param in parameters) {
			if (param == null) {
				throw new FormatException("parameter type is missing.");
			}

			switch (param.specifier.type) {
			case "s8":
			case "s16":
			case "s32":
			case "s64":
				param.s64Val = args.UnpackInt64();
				break;

			case "u8":
			case "u16":
			case "u32":
			case "u64":
				param.u64Val = args.UnpackUInt64();
				break;

			case "f32":
			case "f64":
				param.f64Val = args.UnpackDouble();
				break;

			case "s":
				param.strVal = args.UnpackString();
				break;

			case "ns":
				param.strVal = I18N_StrID(args.UnpackUInt32());
				break;

			case "lv":
				param.strVal = DataManager.GetLevelRealmStringByLevel(args.UnpackUInt32(), 0);
				break;

			default:
				break;
			}
		}
	}

	public static string TextUnpacker_Format(string fmt, TextUnpacker args)
	{
		List<Specifier> specifiers = ParseFormatSpecifier(fmt);
		List<Parameter> parameters = ParseFormatParameter(specifiers);

		ReadFormatParameter(parameters, args);

		return PrintFormatParameter(fmt, specifiers, parameters);
	}
}
