using System;

namespace TALDAVIA.DC
{
    public interface ISelectionGeneral
    {
        /// <summary>
        /// First year and period of selection.
        /// </summary>
        YearPeriod YearPeriodFirst { get; }

        /// <summary>
        /// Last year and period of selection.
        /// </summary>
        YearPeriod YearPeriodLast { get; }

        /// <summary>
        /// True if the dates are used.
        /// </summary>
        bool UseDate { get;}

        /// <summary>
        /// First date of selection.
        /// </summary>
        DateTime DateFirst { get; }

        /// <summary>
        /// Last date of selection.
        /// </summary>
        DateTime DateLast { get; }

        /// <summary>
        /// If opening balances are imported.
        /// </summary>
        bool ImportOpeningBalance { get; }

        DateTime DateAPAR { get; }

        DateTime DateOpeningBalance { get; }

        /// <summary>
        /// Dimensions of selection.
        /// </summary>
        ISelectionDIM DimensionDIM { get; }

        void SetParameter(IParameter parameter);
    }
}
