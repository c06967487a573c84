/*
 * Describes one company opened through an IConnection: its identity, fiscal calendar bounds,
 * period list, period lookups and dimension names. Its Import method turns a selection into an
 * ICompanyReader. It is disposable and also implements IEmpty.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    public interface ICompany : IDisposable, IEmpty
    {
        IConnection Connection { get; }

        string ID { get; set; }

        string Description { get; set; }

        string Location { get; set; }

        int AuditfileVersion { get; set; }

        IList<Period> Periods { get; set; }

        int ActualFinancialYear { get; set; }

        int ActualFinancialPeriod { get; set; }

        int LowFinancialYear { get; set; }

        int HighFinancialYear { get; set; }

        DateTime FinancialYearStartDate { get; set; }

        DateTime FinancialYearEndDate { get; set; }

        DateTime DateOpenBalance { get; set; }

        DateTime DateAPAR { get; set; }

        IList<string> DimensionNames { get; }

        IList<Dimension> DimensionsInfoList { get; }

        /// <summary>
        /// Progress is reported through ImportProgressCallback, which is declared with ISelection,
        /// and the result is a disposable reader whose Read methods yield the entities.
        /// </summary>
        ICompanyReader Import(ISelection selection, ImportProgressCallback progressCallback);

        Period FindPeriod(DateTime dt);

        Period FindHighPeriod(int year, int? maxPeriod = null);

        Period FindLowPeriod(int year);

        Period GetPeriod(int year, int period);

        void ReadPeriodTable();
    }
}
