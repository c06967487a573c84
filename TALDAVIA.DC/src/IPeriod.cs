/*
 * Fiscal period model: PeriodType marks a period as opening, regular or closing, and IPeriod gives
 * its date span, year and number.
 */
using System;

namespace TALDAVIA.DC
{
    public enum PeriodType
    {
        Unknown = -1,
        Opening=0,
        Regular=1,
        Closing=2,
    }

    public interface IPeriod
    {
        DateTime DateBegin { get; }

        DateTime DateEnd { get; }

        int FiscalYear { get; }

        int FiscalPeriod { get; }
    }
}
