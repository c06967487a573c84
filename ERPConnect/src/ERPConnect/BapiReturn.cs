namespace ERPConnect
{
	/// <summary>One entry of a BAPI's RETURN table or structure.</summary>
	public class BapiReturn
	{
		public string Code = "";
		public string LogMessageNumber = "";
		public string Message = "";
		public string MessageVariable1 = "";
		public string MessageVariable2 = "";
		public string MessageVariable3 = "";
		public string MessageVariable4 = "";
		public string Type = "";

		public BapiReturn()
		{
		}

		public override string ToString()
		{
			return Type + " " + Message;
		}
	}
}
