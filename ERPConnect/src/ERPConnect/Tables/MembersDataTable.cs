using System.Data;

namespace ERPConnect.Tables
{
	/// <summary>Members of a BW dimension or variable: key, description, text and level.</summary>
	public class MembersDataTable : DataTable
	{
		public MembersDataTable() : base("Members")
		{
			Columns.Add("InternalKey");
			Columns.Add("Description");
			Columns.Add("Text");
			Columns.Add("HierarchyLevel");
		}

		public DataRow AddMembersRow(string InternalKey, string Description, string Text, string HierarchyLevel)
		{
			return Rows.Add(InternalKey, Description, Text, HierarchyLevel);
		}
	}
}
