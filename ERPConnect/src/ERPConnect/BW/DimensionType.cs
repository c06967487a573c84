namespace ERPConnect.BW
{
    /// <summary>
    /// Represents the possible types of dimensions. 
    /// </summary>
    /// <remarks>
    /// <para>The values defined are Normal, Time, and Measure.</para>
    /// <para>Dimensions that are not of type Time or Measure are considered Normal.</para>
    /// </remarks>
    public enum DimensionType
    {
        Normal = 0,
        Time = 1,
        Measure = 2
    }
}
