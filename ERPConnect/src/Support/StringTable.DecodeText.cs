/*
 * Each method turns one fixed slice of the shared byte array EncodedData into a string, using the
 * shared TextEncoding. The offset and byte count are hard-coded in the call. Nothing here caches
 * the result, so each call decodes again. Callers depend only on the method they call, so the
 * methods can be called in any order. EncodedData and TextEncoding must both be set before the
 * first call.
 */
using System.Runtime.CompilerServices;

namespace Support
{
	internal sealed partial class StringTable
	{
		/// <summary>
		/// The offset is a byte index into EncodedData and the count is a byte count, so this call
		/// reads bytes 9372 through 9425 (9372 + 54 - 1).
		/// </summary>
		internal static string DecodeText01()
		{
			// Encoding.GetString throws ArgumentOutOfRangeException if offset plus count runs past
			// the end of EncodedData. So if the array is ever rebuilt, every offset in this file
			// has to be checked against its new length.
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 9372, 54);
		}

		/// <summary>
		/// The slices are not stored in index order. This one starts at byte 38538, while the one
		/// before it starts at 9372, so an entry's position in the array can't be worked out from
		/// its number.
		/// </summary>
		internal static string DecodeText02()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 38538, 38);
		}

		internal static string DecodeText03()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 4260, 54);
		}

		internal static string DecodeText04()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 24134, 22);
		}

		internal static string DecodeText05()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 13624, 14);
		}

		internal static string DecodeText06()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 22144, 38);
		}

		internal static string DecodeText07()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 40442, 14);
		}

		internal static string DecodeText08()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 1018, 12);
		}

		internal static string DecodeText09()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 38988, 28);
		}

		/// <summary>
		/// This reads only 2 bytes, starting near the front of the array at byte 42. How many
		/// characters that gives depends on TextEncoding, not on the count.
		/// </summary>
		internal static string DecodeText10()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 42, 2);
		}

		/// <summary>
		/// This is also a 2-byte read, from byte 840. Its output has the same byte size as the read
		/// just above, though it comes from a different place in the array.
		/// </summary>
		internal static string DecodeText11()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 840, 2);
		}

		internal static string DecodeText12()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 27164, 20);
		}

		internal static string DecodeText13()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 18440, 10);
		}

		internal static string DecodeText14()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 15756, 50);
		}

		internal static string DecodeText15()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 46626, 26);
		}

		internal static string DecodeText16()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 45968, 86);
		}

		internal static string DecodeText17()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 42370, 14);
		}

		internal static string DecodeText18()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 33236, 58);
		}

		internal static string DecodeText19()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 32300, 32);
		}

		internal static string DecodeText20()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 3676, 10);
		}

		/// <summary>
		/// This is one more 2-byte read, at byte 18586.
		/// </summary>
		internal static string DecodeText21()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 18586, 2);
		}

		internal static string DecodeText22()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 33374, 12);
		}

		internal static string DecodeText23()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 15946, 18);
		}

		internal static string DecodeText24()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 34170, 30);
		}

		internal static string DecodeText25()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 31308, 44);
		}

		internal static string DecodeText26()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 3470, 22);
		}

		internal static string DecodeText27()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 23702, 40);
		}

		internal static string DecodeText28()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 25326, 18);
		}

		internal static string DecodeText29()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 46722, 34);
		}

		internal static string DecodeText30()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 37640, 40);
		}

		internal static string DecodeText31()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 4584, 24);
		}

		internal static string DecodeText32()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 5366, 12);
		}

		internal static string DecodeText33()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 18902, 18);
		}

		internal static string DecodeText34()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 35646, 12);
		}

		internal static string DecodeText35()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 20832, 60);
		}

		internal static string DecodeText36()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 6408, 74);
		}

		internal static string DecodeText37()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 28588, 58);
		}

		internal static string DecodeText38()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 9056, 60);
		}

		internal static string DecodeText39()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 37110, 58);
		}

		internal static string DecodeText40()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 41584, 50);
		}

		/// <summary>
		/// This one and the next both read 98 bytes, the longest slices in this file, but they
		/// start at different offsets, 40142 and 36206.
		/// </summary>
		internal static string DecodeText41()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 40142, 98);
		}

		internal static string DecodeText42()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 36206, 98);
		}

		/// <summary>
		/// This starts at the same offset as the method above, 36206, but reads only its first 60
		/// of 98 bytes. Both methods decode the same leading bytes, so a change to those bytes
		/// alters both results.
		/// </summary>
		internal static string DecodeText43()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 36206, 60);
		}

		internal static string DecodeText44()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 46414, 30);
		}

		internal static string DecodeText45()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 11374, 64);
		}

		internal static string DecodeText46()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 9894, 46);
		}

		internal static string DecodeText47()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 4374, 34);
		}

		/// <summary>
		/// This reads 6 bytes from byte 3818. That range sits between the slice at 3676 (10 bytes)
		/// and the one at 4260, with no overlap.
		/// </summary>
		internal static string DecodeText48()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 3818, 6);
		}

		/// <summary>
		/// This reads bytes 3582 through 3621 (3582 + 40 - 1), so it ends before the 10-byte slice
		/// that starts at 3676.
		/// </summary>
		internal static string DecodeText49()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 3582, 40);
		}

		/// <summary>
		/// This reads 40 bytes from byte 33868. Like every other method here, it depends only on
		/// EncodedData and TextEncoding.
		/// </summary>
		internal static string DecodeText50()
		{
			return StringTable.TextEncoding.GetString(StringTable.EncodedData, 33868, 40);
		}
	}
}
