/*
 * Holds static type data for RFC conversions: a map from type names to RFCTYPE, a
 * culture-independent number format, and settings kept separately for each thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using ERPConnect;


namespace Support
{
	internal partial class RfcTypeRegistry
	{
		#region Constant Data Members

		internal const int		MaxFieldLength = 64;

		#endregion

		#region Static Data Members - Private

		/// <summary>
		/// The static constructor adds seventeen names, four of which map to STRUCTURE.
		/// Dictionary.Add throws on a repeated key, so a duplicate would make type initialization
		/// fail.
		/// </summary>
		private static readonly Dictionary<string, RFCTYPE> typesByName = new Dictionary<string, RFCTYPE>(17);
		private static readonly System.Globalization.NumberFormatInfo numberFormat;

		#endregion

		#region Thread-Specific Static Data Members - Private

		/// <summary>
		/// Thread-static fields start as null, false or zero on each thread. CurrentEncoding has no
		/// value on a thread until that thread sets it, as Execute does.
		/// </summary>
		[ThreadStatic]
		internal static System.Text.Encoding CurrentEncoding;
		[ThreadStatic]
		public static bool UseUnicode;
		[ThreadStatic]
		private static int threadGetPacketSizeReturnValue;

		#endregion

		#region Static Constructor

		static RfcTypeRegistry()
		{
			typesByName.Add(SM.BCD, RFCTYPE.INT1);
			typesByName.Add(SM.CHAR, RFCTYPE.CHAR);
			typesByName.Add(SM.DATE, RFCTYPE.DATE);
			typesByName.Add(SM.FLOAT, RFCTYPE.FLOAT);
			typesByName.Add(SM.STRING, RFCTYPE.STRING);
			typesByName.Add(SM.TABLE, RFCTYPE.ITAB);
			typesByName.Add(SM.INT, RFCTYPE.INT);
			typesByName.Add(SM.NUM, RFCTYPE.NUM);
			typesByName.Add(SM.PACKED, RFCTYPE.BCD);
			typesByName.Add(SM.INT2, RFCTYPE.INT2);
			typesByName.Add(SM.TIME, RFCTYPE.TIME);
			typesByName.Add(SM.STRUCTURE, RFCTYPE.STRUCTURE);
			typesByName.Add(SM.STRUCTURET, RFCTYPE.STRUCTURE);
			typesByName.Add(SM.BYTE, RFCTYPE.BYTE);
			typesByName.Add(SM.XSTRING, RFCTYPE.XSTRING);
			typesByName.Add(string.Empty, RFCTYPE.STRUCTURE);
			typesByName.Add(SM.IDOC, RFCTYPE.STRUCTURE);

			// A fixed decimal separator and no group separator keep number text independent of the
			// current culture.
			numberFormat = new System.Globalization.NumberFormatInfo();
			numberFormat.NumberDecimalSeparator = SM.DECIMALSEPARATOR;
			numberFormat.NumberGroupSeparator = string.Empty;
		}

		#endregion

		/// <summary>
		/// The private constructor prevents instances from being created outside the class.
		/// </summary>
		private RfcTypeRegistry()
		{
		}
	}
}
