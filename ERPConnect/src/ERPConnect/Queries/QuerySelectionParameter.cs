namespace ERPConnect.Queries
{
	/// <summary>A selection parameter or select-option of a query.</summary>
	public class QuerySelectionParameter
	{
		private string _Name = "";
		private string _Type = "";
		private string _DescriptionText = "";
		private int _Length = 0;
		private bool _Obligatory = false;
		private bool _NoDisplay = false;
		private Kind _Kind = Kind.SelectOption;
		private RangeCollection _Ranges = new RangeCollection();

		public QuerySelectionParameter(string Name, string Type, string DescriptionText, int Length, bool Obligatory, bool NoDisplay, Kind Kind)
		{
			_Name = Name.Trim().ToUpper();
			_Type = Type;
			_DescriptionText = DescriptionText;
			_Length = Length;
			_Obligatory = Obligatory;
			_NoDisplay = NoDisplay;
			_Kind = Kind;
		}

		public string Name { get { return _Name; } }
		public string Type { get { return _Type; } }
		public string DescriptionText { get { return _DescriptionText; } }
		public int Length { get { return _Length; } }
		public bool Obligatory { get { return _Obligatory; } }
		public bool NoDisplay { get { return _NoDisplay; } }
		public Kind Kind { get { return _Kind; } }
		public RangeCollection Ranges { get { return _Ranges; } }
	}
}
