namespace TALDAVIA.DC
{
    public interface ISelectionUDF
    {
        /// <summary>
        /// Dimension 1 user defined.
        /// </summary>
        ISelectionFLD Field1 { get; }

        /// <summary>
        /// Dimension 2 user defined.
        /// </summary>
        ISelectionFLD Field2 { get; }

        /// <summary>
        /// Dimension 3 user defined.
        /// </summary>
        ISelectionFLD Field3 { get; }

        void SetParameter(IParameter parameter);
    }
}
