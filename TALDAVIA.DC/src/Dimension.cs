namespace TALDAVIA.DC
{
	/// <summary>
	/// Represents the generic dimension entity.
	/// </summary>
	public interface IDimension
	{
		/// <summary>
		/// Gets or sets the type or identifier of the dimension in table IXSANIA
		/// </summary>
		string ID { get; set; }
		/// <summary>
		/// Gets or sets the table name for the dimension description
		/// </summary>
		string TableName { get; set; }
		/// <summary>
		/// Gets or sets the type or identifier of the dimension in table IXSANIA
		/// </summary>
		string Type { get; set; }
		/// <summary>
		/// Gets or sets the record identifier for exchange services
		/// identification
		/// </summary>
		string RecId { get; set; }
	}

	public class Dimension : IDimension
	{
		/// <summary>
		/// Gets or sets the Dimensions code
		/// </summary>
		public string ID { get; set; }
		/// <summary>
		/// Gets or sets the table name for the dimension description
		/// </summary>
		public string TableName { get; set; }
		/// <summary>
		/// Gets or sets the Dimensions type
		/// </summary>
		public string Type { get; set; }
		/// <summary>
		/// The internal source table (Journal Entry Dimension) primary key identifier
		/// </summary>
		public string RecId { get; set; }
	}
}
