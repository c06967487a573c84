/*
 * RfcTypeRegistry, marshalling: unmanaged memory for parameters, the
 * conversions between values and RFC bytes, XML names and value texts, and the dictionary helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using ERPConnect;

namespace Support
{
	internal partial class RfcTypeRegistry
	{
		[ThreadStatic]
		internal static IntegerType IntegerType;

		private static Encoding Enc
		{
			get
			{
				if (UseUnicode) return Encoding.Unicode;
				return CurrentEncoding != null ? CurrentEncoding : Encoding.GetEncoding(1252);
			}
		}

		#region memory
		internal static IntPtr Alloc(int size)
		{
			IntPtr p = Marshal.AllocHGlobal(Math.Max(size, 1));
			for (int i = 0; i < Math.Max(size, 1); i++) Marshal.WriteByte(p, i, 0);
			return p;
		}

		internal static void Free(ref IntPtr p)
		{
			if (p != IntPtr.Zero) Marshal.FreeHGlobal(p);
			p = IntPtr.Zero;
		}

		/// <summary>A slot holding a pointer to a zero-terminated copy of the bytes.</summary>
		internal static IntPtr StrAssignFill(byte[] bytes)
		{
			IntPtr str = Alloc(bytes.Length + 2);
			Marshal.Copy(bytes, 0, str, bytes.Length);
			IntPtr slot = Alloc(IntPtr.Size);
			Marshal.WriteIntPtr(slot, str);
			return slot;
		}

		internal static void StrFree(ref IntPtr slot)
		{
			if (slot != IntPtr.Zero)
			{
				IntPtr str = Marshal.ReadIntPtr(slot);
				Free(ref str);
			}
			Free(ref slot);
		}

		internal static void XStrFree(ref IntPtr p)
		{
			Free(ref p);
		}

		internal static IntPtr ByteAssignFill(byte[] bytes, int length)
		{
			IntPtr p = Alloc(length);
			Marshal.Copy(bytes, 0, p, Math.Min(bytes.Length, length));
			return p;
		}

		internal static byte[] ByteValue(IntPtr p, int length)
		{
			byte[] b = new byte[length];
			if (length > 0) Marshal.Copy(p, b, 0, length);
			return b;
		}

		internal static IntPtr WStoByteArray(byte[] bytes, int length)
		{
			return ByteAssignFill(bytes, length + 1);
		}

		/// <summary>Copies a row into a native table line.</summary>
		internal static void xx(byte[] row, int length, IntPtr line)
		{
			Marshal.Copy(row, 0, line, Math.Min(row.Length, length));
		}
		#endregion

		#region codecs
		internal static byte[] StrToByte(string value, int length, RFCTYPE type)
		{
			byte[] b = new byte[length];
			byte[] blank = Enc.GetBytes(type == RFCTYPE.NUM ? "0" : " ");
			for (int i = 0; i + blank.Length <= length; i += blank.Length) Array.Copy(blank, 0, b, i, blank.Length);
			byte[] v = Enc.GetBytes(value == null ? "" : value);
			if (type == RFCTYPE.NUM && v.Length < length)
				Array.Copy(v, 0, b, length - v.Length, v.Length);
			else
				Array.Copy(v, 0, b, 0, Math.Min(v.Length, length));
			return b;
		}

		internal static string ByteToStr(byte[] b, int offset, int length, RFCTYPE type)
		{
			string s = Enc.GetString(b, offset, Math.Min(length, b.Length - offset)).TrimEnd('\0');
			return type == RFCTYPE.CHAR ? s.TrimEnd(' ') : s;
		}

		internal static byte[] IntToByte(int value, int length)
		{
			byte[] b = new byte[length];
			for (int i = 0; i < length; i++)
			{
				byte x = (byte)(value >> (8 * i));
				if (IntegerType == IntegerType.BigEndian) b[length - 1 - i] = x; else b[i] = x;
			}
			return b;
		}

		internal static int ByteToInt(byte[] b, int offset, int length)
		{
			long v = 0;
			for (int i = 0; i < length; i++)
			{
				byte x = IntegerType == IntegerType.BigEndian ? b[offset + length - 1 - i] : b[offset + i];
				v |= (long)x << (8 * i);
			}
			if (length < 4 && length > 1 && (v & (1L << (8 * length - 1))) != 0) v -= 1L << (8 * length);
			return (int)v;
		}

		internal static byte[] DoubleToByte(double value, int length)
		{
			byte[] d = BitConverter.GetBytes(value);
			byte[] b = new byte[length];
			Array.Copy(d, b, Math.Min(8, length));
			return b;
		}

		internal static double ByteToDouble(byte[] b, int offset, int length)
		{
			return BitConverter.ToDouble(b, offset);
		}

		/// <summary>Packed decimal: two digits a byte, the sign (C or D) in the last half byte.</summary>
		internal static byte[] DecimalToByte(decimal value, int length, int decimals)
		{
			decimal scaled = Math.Round(Math.Abs(value) * (decimal)Math.Pow(10, decimals), 0);
			string digits = scaled.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
			int n = 2 * length - 1;
			if (digits.Length > n) throw new ERPException(String.Format(Messages.Unabletoconvertvalue_0_todecimal, value));
			digits = digits.PadLeft(n, '0') + (value < 0 ? "D" : "C");
			byte[] b = new byte[length];
			for (int i = 0; i < length; i++)
				b[i] = Convert.ToByte(digits.Substring(2 * i, 2), 16);
			return b;
		}

		internal static decimal ByteToDecimal(byte[] b, int offset, int length, int decimals)
		{
			decimal v = 0;
			for (int i = 0; i < length; i++)
			{
				int hi = b[offset + i] >> 4, lo = b[offset + i] & 0xF;
				v = v * 10 + hi;
				if (i < length - 1) v = v * 10 + lo;
				else if (lo == 0xD || lo == 0xB) v = -v;
			}
			return v / (decimal)Math.Pow(10, decimals);
		}

		/// <summary>Hex text to bytes.</summary>
		internal static byte[] StrToByteX(string value, out int length)
		{
			value = value.Trim();
			if (value.Length % 2 == 1) value = "0" + value;
			byte[] b = new byte[value.Length / 2];
			for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(value.Substring(2 * i, 2), 16);
			length = b.Length;
			return b;
		}
		#endregion

		#region names and texts
		internal static string EncodeLocalName(string name) { return XmlConvert.EncodeLocalName(name); }
		internal static string ToXmlElementName(string name) { return XmlConvert.EncodeLocalName(name); }
		internal static string FromXmlElementName(string name) { return XmlConvert.DecodeName(name); }
		internal static string CodeElementName(string name) { return XmlConvert.EncodeLocalName(name); }
		internal static string DecodeElementName(string name) { return XmlConvert.DecodeName(name); }

		/// <summary>A value as text: numbers invariant, bytes in hex.</summary>
		internal static string BuildString(object value, RFCTYPE type)
		{
			if (value == null) return "";
			if (value is byte[])
			{
				StringBuilder sb = new StringBuilder();
				foreach (byte x in (byte[])value) sb.Append(x.ToString("X2"));
				return sb.ToString();
			}
			if (value is IFormattable) return ((IFormattable)value).ToString(null, numberFormat);
			return value.ToString();
		}

		internal static object DeBuildString(string text, RFCTYPE type)
		{
			int len;
			switch (type)
			{
				case RFCTYPE.INT:
				case RFCTYPE.INT1:
				case RFCTYPE.INT2: return text.Trim() == "" ? 0 : int.Parse(text, numberFormat);
				case RFCTYPE.FLOAT: return text.Trim() == "" ? 0.0 : double.Parse(text, numberFormat);
				case RFCTYPE.BCD: return text.Trim() == "" ? 0m : decimal.Parse(text, System.Globalization.NumberStyles.Number, numberFormat);
				case RFCTYPE.BYTE:
				case RFCTYPE.XSTRING: return StrToByteX(text, out len);
				default: return text;
			}
		}

		/// <summary>As BuildString, escaped for XML markup.</summary>
		internal static string ConvertTypeToString(object value, RFCTYPE type)
		{
			return RemoveXmlChar(BuildString(value, type));
		}

		internal static object ConvertStringToType(string text, RFCTYPE type, bool raw)
		{
			return DeBuildString(raw ? text : AdjustInput(text), type);
		}

		internal static RFCTYPE NameToType(string name)
		{
			return (RFCTYPE)Enum.Parse(typeof(RFCTYPE), name.Trim(), true);
		}

		internal static string RemoveXmlChar(string value)
		{
			if (value == null) return "";
			return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		internal static string AdjustInput(string value)
		{
			if (value == null) return "";
			return value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}
		#endregion

		#region dictionary helpers
		/// <summary>A dictionary integer field (raw bytes, in the partner's byte order).</summary>
		internal static int xt(byte[] b)
		{
			return ByteToInt(b, 0, Math.Min(b.Length, 4));
		}

		/// <summary>A dictionary length field (raw bytes, unsigned).</summary>
		internal static int xu(byte[] b)
		{
			int v = 0;
			for (int i = 0; i < Math.Min(b.Length, 4); i++)
			{
				int x = IntegerType == IntegerType.BigEndian ? b[i] : b[Math.Min(b.Length, 4) - 1 - i];
				v = (v << 8) | x;
			}
			return v;
		}

		/// <summary>Dictionary type code to RFC type.</summary>
		internal static RFCTYPE yp(string code)
		{
			RFCTYPE t;
			if (code != null && typesByName.TryGetValue(code.Trim(), out t)) return t;
			throw new ERPException(String.Format(Messages.Cannotconvert_0_toaninternalRFCtype, code));
		}

		/// <summary>The .NET type of a column's values.</summary>
		internal static Type yq(RFCTYPE type)
		{
			switch (type)
			{
				case RFCTYPE.INT:
				case RFCTYPE.INT1:
				case RFCTYPE.INT2: return typeof(int);
				case RFCTYPE.FLOAT: return typeof(double);
				case RFCTYPE.BCD: return typeof(decimal);
				case RFCTYPE.STRUCTURE:
				case RFCTYPE.ITAB: return typeof(object);
				default: return typeof(string);
			}
		}
		#endregion
	}
}
