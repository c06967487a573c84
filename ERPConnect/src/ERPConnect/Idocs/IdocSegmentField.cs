namespace ERPConnect.Idocs
{
	/// <summary>A field of an IDoc segment.</summary>
	public class IdocSegmentField
	{
		private string _FieldName = "";
		public string Description = "";
		public int Length = 0;
		public int Offset = 0;
		public string DataType = "";
		public object FieldValue = "";

		public IdocSegmentField(string Name)
		{
			FieldName = Name;
		}

		public IdocSegmentField(string Name, string Description, int Length, int Offset, string DataType, object FieldValue)
		{
			FieldName = Name;
			this.Description = Description;
			this.Length = Length;
			this.Offset = Offset;
			this.DataType = DataType;
			this.FieldValue = FieldValue;
		}

		public string FieldName
		{
			get { return _FieldName; }
			set { _FieldName = value.ToUpper().Trim(); }
		}
	}
}
