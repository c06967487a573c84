using System.Collections;

namespace ERPConnect.BW
{
	/// <summary>The hierarchies of a dimension.</summary>
	public class HierarchyCollection : CollectionBase
	{
		public virtual Hierarchy Add(R3Connection Connection, BWCube Cube, string Name, string UniqueName, string Caption)
		{
			Hierarchy h = new Hierarchy();
			h.Connection = Connection;
			h.Cube = Cube;
			h.Name = Name;
			h.UniqueName = UniqueName;
			h.Caption = Caption == null ? "" : Caption;
			List.Add(h);
			return h;
		}

		public virtual Hierarchy this[int Index]
		{
			get { return (Hierarchy)List[Index]; }
		}
	}
}
