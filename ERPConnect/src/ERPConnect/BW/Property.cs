namespace ERPConnect.BW
{
	/// <summary>An attribute of a dimension.</summary>
	public class Property
	{
		public string Name = "";
		public string Caption = "";
		public string DataType = "";
		public bool SelectForFlatMDX = false;
		public int FlatOrdinal = 0;
	}
}
