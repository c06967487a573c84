/*
 * Read-only export summary returned by ISelection.GetMetadata. It holds plug-in and customer
 * identity, the export time, the administration, the year and period bounds, up to ten dimension
 * names, and one flag per entity kind.
 */
using System;

namespace TALDAVIA.DC
{
    public interface IMetadata
    {
        string PlugInId { get; }

        string PlugInName { get; }

        string PlugSpecificMessage { get; }

        string CustomerNr { get; }

        string CustomerName { get; }

        DateTime ExportDateTime { get; }

        string AdminNr { get; }

        string AdminName { get; }

        /// <summary>
        /// Year and period bounds are plain integers here, while FinancialPeriod below is a
        /// separate string.
        /// </summary>
        int FinancialYearFrom { get; }

        int FinancialYearTill { get; }

        int FinancialPeriodFrom { get; }

        int FinancialPeriodTill { get; }

        string FinancialPeriod { get; }

        string CheckNumber { get; }

        string ComputerName { get; }

        DateTime PeilDatumOpenAccounts { get; }

        string ConnectorVersie { get; }

        string DecimalSeparator { get; }

        /// <summary>
        /// There are ten fixed dimension slots, the same count as the Dimension fields of
        /// ISelectionDIM.
        /// </summary>
        string Dimension1 { get; }

        string Dimension2 { get; }

        string Dimension3 { get; }

        string Dimension4 { get; }

        string Dimension5 { get; }

        string Dimension6 { get; }

        string Dimension7 { get; }

        string Dimension8 { get; }

        string Dimension9 { get; }

        string Dimension10 { get; }

        /// <summary>
        /// These fourteen flags cover the same entity kinds as the fourteen Read methods of
        /// ICompanyReader.
        /// </summary>
        bool IsLedgerAccountsSelected { get; }

        bool IsAccountsPayableSelected { get; }

        bool IsAccountsReceivableSelected { get; }

        bool IsCreditorEntriesSelected { get; }

        bool IsCreditorsSelected { get; }

        bool IsDebtorEntriesSelected { get; }

        bool IsDebtorsSelected { get; }

        bool IsJournalEntriesSelected { get; }

        bool IsJournalEntryDimensionsSelected { get; }

        bool IsJournalsSelected { get; }

        bool IsPeriodsSelected { get; }

        bool IsTaxCodesSelected { get; }

        bool IsUserGroupsSelected { get; }

        bool IsUsersSelected { get; }
    }
}
