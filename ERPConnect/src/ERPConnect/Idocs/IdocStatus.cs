namespace ERPConnect.Idocs
{
	/// <summary>A status record of an IDoc.</summary>
	public class IdocStatus
	{
		public string Status = "";
		public string Description = "";
	}
}
