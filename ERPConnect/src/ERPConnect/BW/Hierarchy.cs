namespace ERPConnect.BW
{
	/// <summary>A hierarchy of a dimension.</summary>
	public class Hierarchy
	{
		public R3Connection Connection;
		public BWCube Cube;
		public string Name = "";
		public string UniqueName = "";
		public string Caption = "";
	}
}
