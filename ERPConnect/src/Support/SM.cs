namespace Support
{
	/// <summary>Constants: dictionary type codes, the server function XML, log texts.</summary>
	internal static class SM
	{
		internal const string BCD = "b", CHAR = "C", DATE = "D", FLOAT = "F", STRING = "g", TABLE = "h",
			INT = "I", NUM = "N", PACKED = "P", INT2 = "s", TIME = "T", STRUCTURE = "u", STRUCTURET = "v",
			BYTE = "X", XSTRING = "y", IDOC = "IDOC";
		internal const string DECIMALSEPARATOR = ".";

		internal const string XMLHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?><RFCDEFINITION>";
		internal const string RFCFuncStart = "<RFCFUNCTION NAME=\"", RFCFuncEnd = "</RFCFUNCTION></RFCDEFINITION>";
		internal const string XMLInnerEnd = "\">";
		internal const string ImportsStart = "<IMPORTS>", ImportsEnd = "</IMPORTS>";
		internal const string ExportsStart = "<EXPORTS>", ExportsEnd = "</EXPORTS>";
		internal const string TablesStart = "<TABLES>", TablesEnd = "</TABLES>";
		internal const string LT = "<", LTend = "</", GT = ">";
		internal const string LINESTART = "<LINE>", LINEEND = "</LINE>";
		internal const string STRUCTUREStart = "<STRUCTURE>", STRUCTUREEND = "</STRUCTURE>";
		internal const string XATT_TYPE = " TYPE=\"", XATT_LENGTH = "\" LENGTH=\"", XATT_OFFSET = "\" OFFSET=\"", XATT_DECIMALS = "\" DECIMALS=\"";
		// Attribute names of a column's XML
		internal const string ATT_TYPE = "TYPE", ATT_LENGTH = "LENGTH", ATT_OFFSET = "OFFSET", ATT_DECIMALS = "DECIMALS", ATT_TAG = "TAG", ATT_NONSTRUCTURELINETYPE = "NONSTRUCTURELINETYPE";

		internal const string Exports_erzeugen = "Creating exports", Tables_erzeugen = "Creating tables",
			Functionscall = "Receiving data", Functionscall_this_code = "Calling the function",
			Error_1 = "Error: ", Error_2 = "Error: ", Callback_successfull = "Call finished",
			RfcGetData = "RfcGetData", RfcReturn = "RfcSendData", No_Function_defined = "No function handler defined",
			Exportstructure_Node_Json = "No STRUCTURE node for parameter ";
		internal const string ERP_ECCTABLE = "ERROR";
	}
}
