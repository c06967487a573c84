/*
 * Range endpoint for ISelectionGL.First and Last: a date, financial year and period.
 */
using System;

namespace TALDAVIA.DC
{
    public interface ISelectionDTM
    {
        DateTime Date { get; set; }

        int FinancialYear { get; set; }

        int FinancialPeriod { get; set; }

        void SetParameter(IParameter parameter);
    }
}
