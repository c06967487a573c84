using System;

namespace ERPConnect
{
	/// <summary>Conversions between .NET and SAP value formats.</summary>
	public class ConversionUtils
	{
		/// <summary>A date as SAP writes it: YYYYMMDD.</summary>
		public static string NetDate2SAPDate(DateTime Date)
		{
			return Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
