using ERPConnect;

namespace Support
{
	internal partial class RfcFunctionFactory
	{
		/// <summary>The dictionary function that gives a structure's columns.</summary>
		internal static RFCFunction GetRetrieveColumnFunction(bool unicode, string release)
		{
			return new RFCFunction("DDIF_FIELDINFO_GET");
		}

		/// <summary>The function that reads a query definition.</summary>
		internal static RFCFunction rfm_rfqreadc(bool unicode)
		{
			return new RFCFunction("RSAQ_REMOTE_QUERY_FIELDLIST");
		}
	}
}
