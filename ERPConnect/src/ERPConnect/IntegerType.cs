namespace ERPConnect
{
	/// <summary>Byte order of integers in RFC buffers.</summary>
	public enum IntegerType
	{
		LittleEndian,
		BigEndian
	}
}
