namespace TALDAVIA.DC
{
    public interface ISelectionGL
    {
        /// <summary>
        /// First year and period of selection.
        /// </summary>
        ISelectionDTM First { get; }

        /// <summary>
        /// Last year and period of selection.
        /// </summary>
        ISelectionDTM Last { get; }

        /// <summary>
        /// Master User Defined Dimensions.
        /// </summary>
        ISelectionUDF MasterUDF { get; }

        /// <summary>
        /// Detail User Defined Dimensions.
        /// </summary>
        ISelectionUDF DetailUDF { get; }

        void SetParameter(IParameter parameter);
    }
}
