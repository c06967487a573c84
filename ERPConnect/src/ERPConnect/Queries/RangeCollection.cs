using System.Collections;

namespace ERPConnect.Queries
{
	/// <summary>List of ranges.</summary>
	public class RangeCollection : CollectionBase
	{
		public virtual void Add(Range NewRange)
		{
			List.Add(NewRange);
		}

		public virtual Range Add(Sign Sign, RangeOption Option, string LowValue)
		{
			return Add(Sign, Option, LowValue, "");
		}

		public virtual Range Add(Sign Sign, RangeOption Option, string LowValue, string HighValue)
		{
			Range r = new Range(Sign, Option, LowValue, HighValue);
			List.Add(r);
			return r;
		}

		public virtual Range this[int Index]
		{
			get { return (Range)List[Index]; }
		}
	}
}
