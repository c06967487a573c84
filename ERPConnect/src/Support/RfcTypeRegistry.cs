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

		private static readonly Dictionary<string, RFCTYPE> dt = new Dictionary<string, RFCTYPE>(17);
		private static readonly System.Globalization.NumberFormatInfo steiger;

		#endregion

		#region Thread-Specific Static Data Members - Private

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
			dt.Add(SM.BCD, RFCTYPE.INT1);
			dt.Add(SM.CHAR, RFCTYPE.CHAR);
			dt.Add(SM.DATE, RFCTYPE.DATE);
			dt.Add(SM.FLOAT, RFCTYPE.FLOAT);
			dt.Add(SM.STRING, RFCTYPE.STRING);
			dt.Add(SM.TABLE, RFCTYPE.ITAB);
			dt.Add(SM.INT, RFCTYPE.INT);
			dt.Add(SM.NUM, RFCTYPE.NUM);
			dt.Add(SM.PACKED, RFCTYPE.BCD);
			dt.Add(SM.INT2, RFCTYPE.INT2);
			dt.Add(SM.TIME, RFCTYPE.TIME);
			dt.Add(SM.STRUCTURE, RFCTYPE.STRUCTURE);
			dt.Add(SM.STRUCTURET, RFCTYPE.STRUCTURE);
			dt.Add(SM.BYTE, RFCTYPE.BYTE);
			dt.Add(SM.XSTRING, RFCTYPE.XSTRING);
			dt.Add(string.Empty, RFCTYPE.STRUCTURE);
			dt.Add(SM.IDOC, RFCTYPE.STRUCTURE);

			steiger = new System.Globalization.NumberFormatInfo();
			steiger.NumberDecimalSeparator = SM.DECIMALSEPARATOR;
			steiger.NumberGroupSeparator = string.Empty;
		}

		#endregion

		private RfcTypeRegistry()
		{
		}
	}
}
