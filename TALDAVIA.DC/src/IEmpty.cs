namespace TALDAVIA.DC
{
    public interface IEmpty
    {
        /// <summary>
        /// True if the reference still points to the default.
        /// </summary>
        bool IsEmpty { get; }
    }
}
