using System.Collections;

namespace ERPConnect.Queries
{
	/// <summary>The selection parameters of a query.</summary>
	public class QuerySelectionParameterCollection : CollectionBase
	{
		public virtual void Add(QuerySelectionParameter NewParameter)
		{
			List.Add(NewParameter);
		}

		public virtual QuerySelectionParameter this[int Index]
		{
			get { return (QuerySelectionParameter)List[Index]; }
		}
	}
}
