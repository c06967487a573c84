namespace ERPConnect.BW
{
    /// <summary>
    /// Represents the type of filter (or slicer) selection used to filter the query results.
    /// </summary>
    /// <remarks>
    /// <para>Two possible values are: SingleMember and Interval.</para>
    /// <para>SingleMember contains characteristics and members that represent the results of the query.</para>
    /// <para>Interval, although less commonly used, is used to specify a range of values for the query results.</para>
    /// <para>For instance, you could use an interval that goes from 0101.2009 to 0331.2009 to specify that only data for the first quarter in 2009 should show in the query results.</para>
    /// </remarks>
    public enum SlicerType
    {
        SingleMember = 0,
        Intervall = 1
    }
}
