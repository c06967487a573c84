using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the AP/AR entry types.
    /// </summary>
    public enum AccountPayableReceivableType
    {
        /// <summary>Accounts Payable Entry</summary>
        AccountPayable,
        /// <summary>Accounts Receivable Entry</summary>
        AccountReceivable,
        /// <summary>Unknown Entry</summary>
        Unknown = -1
    };

    /// <summary>
    /// Represents the CD entry types.
    /// </summary>
    public enum CreditorDebtorEntryType
    {
        /// <summary>Unknown entry</summary>
        Unknown,
        /// <summary>Invoice</summary>
        Invoice,
        /// <summary>Payment</summary>
        Payment
    };

    /// <summary>
    /// Represents the CD destination types.
    /// </summary>
    public enum CreditorDebtorType
    {
        /// <summary>Unknown type</summary>
        Unknown = -1,
        /// <summary>Creditor type</summary>
        Creditor = 1,
        /// <summary>Debitor type</summary>
        Debtor = 2
    };

    /// <summary>
    /// Represents bitwise entity selection flags.
    /// </summary>
    [Flags]
    public enum EntitySelectionFlags
    {
        /// <summary>Accounts Payable selection flag</summary>
        AccountsPayable = 0x0001,
        /// <summary>Accounts Receivable selection flag</summary>
        AccountsReceivable = 0x0002,
        /// <summary>Creditors selection flag</summary>
        Creditors = 0x0004,
        /// <summary>Creditor Entries</summary>
        CreditorEntries = 0x0008,
        /// <summary>Debtors</summary>
        Debtors = 0x0010,
        /// <summary>Debitor Entries</summary>
        DebtorEntries = 0x0020,
        /// <summary>Ledger Accounts</summary>
        LedgerAccounts = 0x0040,
        /// <summary>Journals</summary>
        Journals = 0x0080,
        /// <summary>Journal Entries</summary>
        JournalEntries = 0x0100,
        /// <summary>Journal Entry Dimensions</summary>
        JournalEntryDimensions = 0x0200,
        /// <summary>Tax Codes</summary>
        TaxCodes = 0x0400,
        /// <summary>Usernames</summary>
        UserNames = 0x0800,
        /// <summary>User Group names</summary>
        UserGroupNames = 0x1000,
        /// <summary>Periods</summary>
        Periods = 0x2000,
        /// <summary>No entity</summary>
        None = 0,
        Creditor = Creditors,
        Debtor = Debtors,
        LedgerAccount = LedgerAccounts,
        Journal = Journals,
        JournalEntry = JournalEntries,
        AccountingDimensions = JournalEntryDimensions,
        TaxCode = TaxCodes,
        UserName = UserNames,
        Period = Periods
    }
}
