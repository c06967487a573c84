namespace ERPConnect.BW.Loader
{
	/// <summary>One field of an InfoPackage's transfer structure.</summary>
	public class TransferField
	{
		public string InfoObject = "";
		public string FieldName = "";
		public string DataType = "";
		public int Length = 0;
		public int Decimals = 0;
	}
}
