namespace TALDAVIA.DC.CSV
{
	/// <summary>
	/// The CSV writer's zip: the FDB archive stream, whose plain sub-streams (encrypt false) are
	/// the .txt entries. The third argument is not used.
	/// </summary>
	public class ZipOutputStream : TALDAVIA.DC.FDB.OutputStream
	{
		public ZipOutputStream(string aFileName, string aPassWord, string aUnused)
			: base(aFileName, aPassWord)
		{
		}
	}
}
