using System;

namespace TALDAVIA.DC
{
    public interface ICompanyWriter : IDisposable
    {
        ICompany Company { get; }

        void Write(AccountReceivable accountReceivable);

        void Write(AccountPayable accountPayable);

        void Write(Debtor debtors);

        void write(DebtorEntry debtorEntries);

        void Write(Creditor creditor);

        void write(CreditorEntry creditorEntries);

        void write(LedgerAccount ledgerAccounts);
    }
}
