using System;

namespace TALDAVIA.DC
{
    public enum ParameterType
    {
        String,
        StringList,
        Number,
        DateTime,
        Password,
        Object,
        Option,
        SQLServer,
        SQLDatabase,
        Dimension,
        FileName,
        Company,
        Entities,
        ObjectList,
        Directory,
        LookUpEdit,
        Integer = Number,
        Date = DateTime,
        File = FileName,
        Entity = Entities,
        Dropbox = StringList,
        Lookup = Option,
        DataSource = Object,
        Grid = ObjectList,
        DataSourceDropBox = LookUpEdit,
        Boolean,
        PasswordDropbox,
        LookupEditable,
        RemoteDataSourceFile,
        RemoteDataSourceDirectory,
        FilePassword,
    }

    public enum ParameterScope
    {
        Unknown,
        /// <summary>
        /// A parameter used by the connection.
        /// </summary>
        Connection,
        /// <summary>
        /// A parameter used by the selection.
        /// </summary>
        Selection,
        /// <summary>
        /// A parameter that chooses the company (administration).
        /// </summary>
        Company,
        Administration = Company,
    }

    [Flags]
    public enum SelectionFlags
    {
        Empty = 0,
        AccountsPayable = 1,
        AccountsReceivable = 2,
        Creditors = 4,
        CreditorEntries = 8,
        Debtors = 16,
        DebtorEntries = 32,
        LedgerAccounts = 64,
        Journals = 128,
        JournalEntries = 256,
        JournalEntryDimensions = 512,
        TaxCodes = 1024,
        UserNames = 2048,
        UserGroupNames = 4096,
        Periods = 8192,
        AllEntities = AccountsPayable | AccountsReceivable | Creditors | CreditorEntries | Debtors | DebtorEntries | LedgerAccounts | Journals | JournalEntries | JournalEntryDimensions | TaxCodes | UserNames | UserGroupNames | Periods
    }

    public delegate void ParameterUpdate(IParameter parameter);

    public interface IParameter
    {
        string Name { get; }

        object Value { get; set; }

        ParameterType Type { get; }

        ParameterScope Scope { get; }

        SelectionFlags Selection { get; }

        object Default { get; set; }

        string Description { get; }

        string DisplayName { get; }

        string Group { get; }

        bool Optional { get; }

        string Tag { get; set; }

        string ValueString { get; }

        ParameterUpdate OnUpdate { get; set; }

        /// <summary>
        /// True if the reference still points to the default.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// True if the input field is editable.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// True if the input field is visible.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Copy including value and default.
        /// </summary>
        IParameter Clone();

        /// <summary>
        /// Find the index of a value if:
        /// Type is ParameterType.Option, the argument should be a String.
        /// Type is ParameterType.Number, the argument should be an Integer.
        /// Type is ParameterType.Dimension, the argument should be a Dimension.
        /// </summary>
        /// <param name="arg">An object to search for</param>
        /// <returns></returns>
        int IndexOf(object arg);

        /// <summary>
        /// Let a connector refresh a value if another changed:
        /// Type is ParameterType.Option, the argument should be a String.
        /// Type is ParameterType.Number, the argument should be an Integer.
        /// Type is ParameterType.Dimension, the argument should be a Dimension.
        /// </summary>
        /// <param name="arg">An object for a value to be refreshed</param>
        void Refresh(object arg);

        /// <summary>
        /// Let a connector refresh a value without an argument.
        /// </summary>
        void Refresh();
    }
}
