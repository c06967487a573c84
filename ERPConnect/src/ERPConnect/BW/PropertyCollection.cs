using System.Collections;

namespace ERPConnect.BW
{
	/// <summary>The attributes of a dimension.</summary>
	public class PropertyCollection : CollectionBase
	{
		public virtual Property Add(string Name, string Caption, string DataType)
		{
			Property p = new Property();
			p.Name = Name;
			p.Caption = Caption == null ? "" : Caption;
			p.DataType = DataType;
			List.Add(p);
			return p;
		}

		public virtual Property this[int Index]
		{
			get { return (Property)List[Index]; }
		}

		public bool Contains(string Name)
		{
			foreach (Property p in List)
				if (p.Name == Name) return true;
			return false;
		}
	}
}
