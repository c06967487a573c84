/*
 * Disposable writer bound to one ICompany that stores entities one at a time; entries and ledger
 * accounts go through the lowercase write overloads.
 */
using System;

namespace TALDAVIA.DC
{
    public interface ICompanyWriter : IDisposable
    {
        ICompany Company { get; }

        void Write(AccountReceivable accountReceivable);

        void Write(AccountPayable accountPayable);

        void Write(Debtor debtor);

        void write(DebtorEntry debtorEntry);

        void Write(Creditor creditor);

        void write(CreditorEntry creditorEntry);

        void write(LedgerAccount ledgerAccount);
    }
}
