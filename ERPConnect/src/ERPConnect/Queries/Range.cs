namespace ERPConnect.Queries
{
	/// <summary>A selection range: sign, option, low and high value.</summary>
	public class Range
	{
		private Sign _Sign = Sign.Include;
		private RangeOption _Option = RangeOption.Equals;
		private string _LowValue = "";
		private string _HighValue = "";

		public Range()
		{
		}

		public Range(Sign Sign, RangeOption Option, string LowValue, string HighValue)
		{
			_Sign = Sign;
			_Option = Option;
			this.LowValue = LowValue;
			this.HighValue = HighValue;
		}

		public Sign Sign { get { return _Sign; } set { _Sign = value; } }
		public RangeOption Option { get { return _Option; } set { _Option = value; } }
		public string LowValue { get { return _LowValue; } set { _LowValue = value == null ? "" : value; } }
		public string HighValue { get { return _HighValue; } set { _HighValue = value == null ? "" : value; } }
	}
}
