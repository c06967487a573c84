// Test-only source for Importer.Import: a connector, connection and company whose reader hands
// out the records a test puts into its lists.
using System.Collections.Generic;
using TALDAVIA.DC;

namespace Backend.Tests.Writers
{
    class TestConnector : Connector
    {
        public TestConnector() { _description = "Test source"; _version = "1.2.3.4"; }
    }

    class TestConnection : Connection
    {
        public TestConnection() : base(new TestConnector()) { }
    }

    // A connection of the connector's own kind, not derived from Connection.
    class OtherConnection : IConnection
    {
        public IConnector Connector { get; } = new TestConnector();
        public string HostName { get; set; }
        public int HostPort { get; set; }
        public string Database { get; set; }
        public string Prefix { get; set; }
        public string FileName { get; set; }
        public bool IntegratedSecurity { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ConnectionString { get { return string.Empty; } }
        public IEnumerable<IParameter> Parameters { get { return new IParameter[0]; } }
        public string Version { get { return string.Empty; } }
        public bool ImportCancelled { get { return false; } }
        public bool IsEmpty { get { return false; } }
        public ICompany Open(string id) { return null; }
        public IParameter GetParameter(string name) { return Parameter.Empty; }
        public void SetParameter(IParameter parameter) { }
        public void Dispose() { }
    }

    class TestCompany : Company
    {
        public readonly TestReader Reader = new TestReader();
        public readonly List<string> Dimensions = new List<string>();

        public TestCompany() : this(new TestConnection()) { }

        public TestCompany(IConnection connection) { Connection = connection; ID = "100"; Description = "Main Office"; }

        public override IList<string> DimensionNames { get { return Dimensions; } }

        public override ICompanyReader Import(ISelection selection, ImportProgressCallback progressCallback)
        {
            Reader.Selection = selection;
            return Reader;
        }
    }

    class TestReader : ICompanyReader
    {
        public readonly List<Creditor> Creditors = new List<Creditor>();
        public readonly List<JournalEntry> JournalEntries = new List<JournalEntry>();
        public readonly List<JournalEntryDimension> Dimensions = new List<JournalEntryDimension>();
        public readonly List<TaxCode> TaxCodes = new List<TaxCode>();
        public readonly List<User> Users = new List<User>();
        public readonly List<Period> Periods = new List<Period>();

        public ISelection Selection { get; set; }
        public IEnumerable<AccountPayable> ReadAccountsPayable() { return new AccountPayable[0]; }
        public IEnumerable<AccountReceivable> ReadAccountsReceivable() { return new AccountReceivable[0]; }
        public IEnumerable<CreditorEntry> ReadCreditorEntries() { return new CreditorEntry[0]; }
        public IEnumerable<Creditor> ReadCreditors() { return Creditors; }
        public IEnumerable<DebtorEntry> ReadDebtorEntries() { return new DebtorEntry[0]; }
        public IEnumerable<Debtor> ReadDebtors() { return new Debtor[0]; }
        public IEnumerable<LedgerAccount> ReadLedgerAccounts() { return new LedgerAccount[0]; }
        public IEnumerable<Journal> ReadJournals() { return new Journal[0]; }
        public IEnumerable<JournalEntry> ReadJournalEntries() { return JournalEntries; }
        public IEnumerable<JournalEntryDimension> ReadJournalEntryDimensions() { return Dimensions; }
        public IEnumerable<TaxCode> ReadTaxCodes() { return TaxCodes; }
        public IEnumerable<UserGroup> ReadUserGroups() { return new UserGroup[0]; }
        public IEnumerable<User> ReadUsers() { return Users; }
        public IEnumerable<Period> ReadPeriods() { return Periods; }
        public void Dispose() { }
    }
}
