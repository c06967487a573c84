/*
 * Describes what an import should cover: the target company, the entity flags, the parameters, and
 * one sub-selection per entity kind. Each of these takes values through SetParameter. The file
 * also declares the progress delegate that ICompany.Import receives.
 */
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Callers pass two percentage increments and a message, and may add an exception and a
    /// showMessage flag, which default to null and false.
    /// </summary>
    public delegate bool ImportProgressCallback(int mainPercentageIncrement, int subPercentageIncrement, string message,
        System.Exception ex = null, bool showMessage = false);

    public interface ISelection : IEmpty
    {
        ICompany Company { get; set; }

        EntitySelectionFlags Entities { get; set; }

        IEnumerable<IParameter> Parameters { get; }

        ISelectionGeneral General { get; }

        ISelectionGL GeneralLedger { get; }

        ISelectionAP AccountsPayable { get; }

        ISelectionAR AccountsReceivable { get; }

        ISelectionC Creditors { get; }

        ISelectionCE CreditorEntries { get; }

        ISelectionD Debtors { get; }

        ISelectionDE DebtorEntries { get; }

        ISelectionLA LedgerAccounts { get; }

        ISelectionJ Journals { get; }

        ISelectionJE JournalEntries { get; }

        ISelectionJD JournalEntryDimensions { get; }

        ISelectionTC TaxCodes { get; }

        ISelectionUN UserNames { get; }

        ISelectionUG UserGroupNames { get; }

        ISelectionP Periods { get; }

        void SetParameter(IParameter parameter);

        /// <summary>
        /// Returns the IMetadata summary built from this selection.
        /// </summary>
        IMetadata GetMetadata();
    }
}
