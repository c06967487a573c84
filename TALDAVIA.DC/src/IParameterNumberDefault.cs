namespace TALDAVIA.DC
{
    public interface IParameterNumberDefault
    {
        /// <summary>
        /// The default value for results.
        /// </summary>
        int Default { get; set; }

        /// <summary>
        /// The maximum allowed.
        /// </summary>
        int Maximum { get; set; }

        /// <summary>
        /// The minimum allowed.
        /// </summary>
        int Minimum { get; set; }
    }
}
