/*
 * Read side of an import: a disposable reader that keeps the ISelection it serves and has one Read
 * method per entity kind. Each method returns an IEnumerable of that entity, so an implementation
 * may put off reading until the result is enumerated.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    public interface ICompanyReader : IDisposable
    {
        ISelection Selection { get; }

        IEnumerable<AccountPayable> ReadAccountsPayable();

        IEnumerable<AccountReceivable> ReadAccountsReceivable();

        IEnumerable<CreditorEntry> ReadCreditorEntries();

        IEnumerable<Creditor> ReadCreditors();

        IEnumerable<DebtorEntry> ReadDebtorEntries();

        IEnumerable<Debtor> ReadDebtors();

        IEnumerable<LedgerAccount> ReadLedgerAccounts();

        IEnumerable<Journal> ReadJournals();

        IEnumerable<JournalEntry> ReadJournalEntries();

        IEnumerable<JournalEntryDimension> ReadJournalEntryDimensions();

        IEnumerable<TaxCode> ReadTaxCodes();

        IEnumerable<UserGroup> ReadUserGroups();

        IEnumerable<User> ReadUsers();

        IEnumerable<Period> ReadPeriods();
    }
}
