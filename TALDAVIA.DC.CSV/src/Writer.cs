/*
 * Exports accounting entities into one zip archive of pipe-delimited text entries, with one entry
 * per entity type. Create opens the archive. Each public Write overload is then driven through the
 * Initialization, Entity and Termination states: Initialization opens a new entry and writes its
 * header row, Entity appends one row and rolls over to a numbered entry when LineCountLimit is
 * reached, and Termination closes the entry. All overloads share one current entry writer and one
 * record counter, so one entity type is written at a time, and each is terminated before the next
 * is initialized. Users and journal entry dimensions are only buffered by their Write calls; they
 * are written out in Dispose, just before the archive is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Data.Common;

namespace TALDAVIA.DC.CSV
{
    /// <summary>
    /// Holds one open archive and at most one open entry writer. FileCount and LineCount restart
    /// for each entity type, but the per-type LineCount properties and JournalEntryTotalAmount are
    /// only ever incremented here, so they cover the whole export.
    /// </summary>
    public class Writer : DataWriter
    {
        /*----------------------------------------------------------------------------
         * PRIVATE FIELDS
         *--------------------------------------------------------------------------*/
        public string TestDate1 = "0001-01-01";
        public string TestDate2;
        /// <summary>
        /// Folder where Create places the archive; Create joins it with the full file name to form
        /// _zipStreamName.
        /// </summary>
        private string _pathName;
        /// <summary>
        /// Archive file name without its extension. Every entry name starts with it, e.g.
        /// 'export.zip' gives entries such as 'export_ap.txt'.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Passed unchanged to the archive constructor in Create.
        /// </summary>
        private string _password;      
        private string _zipStreamName;
        /// <summary>
        /// Archive opened in Create and closed in Dispose. It has to stay open until the buffered
        /// users and dimension entries have been written in Dispose.
        /// </summary>
        private ZipOutputStream _zipStream;
        /// <summary>
        /// Name of the entry currently being written, as returned by the matching FileName property
        /// at the time the entry was opened.
        /// </summary>
        private string _csvStreamName;
        /// <summary>
        /// The single writer for the current entry, shared by every entity type. The Create*File
        /// methods set it; rollover closes it, and Termination or the buffered writers close it and
        /// set it to null.
        /// </summary>
        private StreamWriter _csvStreamWriter;
        /// <summary>
        /// Running row counter for the first column of each data row: the value written is
        /// _RecCount times _useCount, and the counter is then incremented. The Write overloads
        /// never reset it, so numbering continues from one entity type to the next; only WriteUsers
        /// and WriteJournalEntryDimensions set it back to zero.
        /// </summary>
        private int _RecCount;
        /// <summary>
        /// Non-empty DimName1 to DimName10 parameter values, in the order Create meets them. Their
        /// count sets how many dimension entries Dispose writes.
        /// </summary>
        private List<String> _DimensionNames = new List<string>();
        /// <summary>
        /// Buffered dimension rows. The list is created on the first Entity call and written only
        /// in Dispose.
        /// </summary>
        private List<JournalEntryDimension> _journal_entry_dimension;
        /// <summary>
        /// Buffered users. The list is created on the first Entity call and written only in
        /// Dispose.
        /// </summary>
        private List<User> _users;
        /*Default dimension names. Will be the same size of the number of dimensions"*/
        private List<String> dimension = new List<string>()
                                               {
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                                   string.Empty,
                                               };
        /// <summary>
        /// Multiplier applied to the record counter. It stays 0 unless a 'usecount' parameter is
        /// given, and with 0 every counter-based ID column is written as 0. With 2 the IDs run 0,
        /// 2, 4.
        /// </summary>
        private int _useCount;

        /*----------------------------------------------------------------------------
         * PUBLIC PROPERTIES
         *--------------------------------------------------------------------------*/

        public override String FileExtension
        {
            // Matches the archive Create opens; the entries inside it use '.txt'.
            get { return ".zip"; }
        }
        
        /// <summary>
        /// Each FileName property reads FileCount at the moment it is called. The rollover code
        /// therefore has to increment FileCount before it asks for the next name.
        /// </summary>
        public string FileNameCreditors
        {
            get { return GetNumberedFileName(EntitySelectionFlags.Creditors, "_creditors", ".txt"); }
        }

        public string FileNameCreditorEntries
        {
            get { return GetNumberedFileName(EntitySelectionFlags.CreditorEntries, "_creditorentries", ".txt"); }
        }

        public string FileNameDebtors
        {
            // Debtor entry names use the spelling '_debitors'.
            get { return GetNumberedFileName(EntitySelectionFlags.Debtors, "_debitors", ".txt"); }
        }

        public string FileNameDebtorEntries
        {
            get { return GetNumberedFileName(EntitySelectionFlags.DebtorEntries, "_debitorentries", ".txt"); }
        }
        public string FileNameJournals
        {
            get { return GetNumberedFileName(EntitySelectionFlags.Journals, "_journals", ".txt"); }
        }

        public string FileNameJournalEntries
        {
            get { return GetNumberedFileName(EntitySelectionFlags.JournalEntries, "_journalentries", ".txt"); }
        }
        public string FileNameJournalEntryDimensions
        {
            // CreateJournalEntryDimensionsFile inserts the dimension number after
            // 'journalentrydimensions' in this name before opening an entry.
            get { return GetNumberedFileName(EntitySelectionFlags.JournalEntryDimensions, "_journalentrydimensions", ".txt"); }
        }

        public string FileNameAP
        {
            get { return GetNumberedFileName(EntitySelectionFlags.AccountsPayable, "_ap", ".txt"); }
        }

        public string FileNameAR
        {
            get { return GetNumberedFileName(EntitySelectionFlags.AccountsReceivable, "_ar", ".txt"); }
        }

        public string FileNameTaxcodes
        {
            get { return GetNumberedFileName(EntitySelectionFlags.TaxCodes, "_taxcodes", ".txt"); }
        }

        public string FileNameLedgerAccounts
        {
            get { return GetNumberedFileName(EntitySelectionFlags.LedgerAccounts, "_ledgeraccounts", ".txt"); }
        }

        public string FileNameUsers
        {
            // Users are written only once, in Dispose. When LineCountLimit is positive, this name
            // carries whatever FileCount the last written entity type left behind.
            get { return GetNumberedFileName(EntitySelectionFlags.UserNames, "_users", ".txt"); }
        }

        public string FileNamePeriods
        {
            get { return GetNumberedFileName(EntitySelectionFlags.Periods, "_periods", ".txt"); }
        }

        /// <summary>
        /// Maximum number of data rows per entry, set from the 'linecountlimit' parameter; the
        /// header row is not counted. A value of 0 or below turns off both splitting and the number
        /// suffix on entry names.
        /// </summary>
        public long LineCountLimit { get; set; }

        /// <summary>
        /// Per-type totals of rows passed to the Entity state.
        /// </summary>
        public long LineCountAccountsPayable { get; set; }
        public long LineCountAccountsReceivable { get; set; }
        public long LineCountCreditors { get; set; }
        public long LineCountCreditorEntries { get; set; }
        public long LineCountDebitors { get; set; }
        public long LineCountDebitorEntries { get; set; }
        public long LineCountLedgerAccounts { get; set; }
        public long LineCountJournals { get; set; }
        public long LineCountJournalEntries { get; set; }
        public long LineCountJournalEntryDimensions { get; set; }
        public long LineCountTaxcodes { get; set; }
        public long LineCountPeriods { get; set; }
        public long LineCountUsers { get; set; }
        public long LineCountUserGroups { get; set; }

        /// <summary>
        /// Always an empty string.
        /// </summary>
        public override String Message { get { return String.Empty; } }
        /// <summary>
        /// Set to zero by each Initialization step and never increased in this class.
        /// </summary>
        public long LineCountAPR { get; set; }
        /// <summary>
        /// Reset only when journal entries are initialized, and not increased in this class.
        /// </summary>
        public long TrialBalanceAccountCount { get; set; }
        public decimal TrialBalanceClosingBalanceTotalAmount { get; set; }
        public decimal TrialBalanceOpeningBalanceTotalAmount { get; set; }
        /// <summary>
        /// Sum of debit plus credit over every journal entry written. It is not reset at
        /// Initialization, so repeated journal entry runs add up.
        /// </summary>
        public decimal JournalEntryTotalAmount { get; set; }

        /*----------------------------------------------------------------------------
         * PUBLIC METHODS
         *--------------------------------------------------------------------------*/

        public override DbTransaction BeginTransaction()
        {
            return new Transaction(this);
        }

        /// <summary>
        /// Reads the named parameters, then opens the archive at pathname joined with filename.
        /// Unknown names are ignored, and a later duplicate overwrites an earlier one, except for
        /// dimension names, which all append. Create has to run before any Write call, because
        /// every entry is opened on _zipStream.
        /// </summary>
        public override void Create(IList<IParameter> parameters)
        {
            String fileName = String.Empty;
            String pathName = String.Empty;
            String password = String.Empty;

            foreach (IParameter parameter in parameters)
            {
                // String switch matching is ordinal and case-sensitive, so 'FileName' does not
                // match 'filename'.
                switch (parameter.Name)
                {
                    case "filename": fileName = parameter.ValueString; break;
                    case "pathname": pathName = parameter.ValueString; break;
                    case "password": password = parameter.ValueString; break;
                    // Convert.ToInt64 throws if the value cannot be converted. If the parameter is
                    // absent, the limit keeps its current value, which starts at 0.
                    case "linecountlimit": LineCountLimit = Convert.ToInt64(parameter.Value); break;
                    case "usecount": _useCount = Convert.ToInt32(parameter.Value); break;
                    // Empty names are skipped rather than kept as gaps. For example, DimName1 'A',
                    // an empty DimName2 and DimName3 'B' give two names, and therefore dimension
                    // entries 1 and 2.
                    case "DimName1": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName2": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName3": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName4": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName5": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName6": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName7": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName8": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName9": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                    case "DimName10": if (String.IsNullOrEmpty(parameter.ValueString) == false) _DimensionNames.Add(parameter.ValueString); break;
                };
            };

            _password = password;
            _pathName = pathName;
            // Only the extension is stripped; the remaining stem prefixes every entry name.
            _fileName = Path.GetFileNameWithoutExtension(fileName);
            // The archive itself keeps the full name as given; Path.Combine joins 'out' and
            // 'export.zip' with the platform's directory separator.
            _zipStreamName = Path.Combine(_pathName, fileName);
            // The archive is opened here, so a failure to create the file surfaces from Create
            // rather than from the first Write.
            _zipStream = new ZipOutputStream(_zipStreamName, _password, String.Empty);
        }

        public override void Open(String connectionString)
        {
            // This writer works only on an archive opened by Create; opening from a connection
            // string is rejected.
            throw new NotSupportedException();
        }

        public override void Write(JournalEntry journalEntry, State state)
        {
            switch (state)
            {
                // Starts a new run of journal entry entries: file number 1, no rows yet, and a
                // header row written by CreateJournalEntriesFile.
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    TrialBalanceAccountCount = 0;
                    CreateJournalEntriesFile();
                    break;

                case State.Entity:
                    // The row is written before the counters change, so the limit check below sees
                    // a count that includes this row.
                    WriteJournalEntry(state, journalEntry);
                    JournalEntryTotalAmount +=
                        journalEntry.DebitAmount + journalEntry.CreditAmount;
                    LineCountJournalEntries += 1;
                    LineCount += 1;

                    // Rolls over after every LineCountLimit-th row. With a limit of 1000, row 1000
                    // closes entry _001 and opens _002 with a new header; if no further row
                    // follows, _002 holds only the header.
                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        // Closing the StreamWriter flushes its buffered text and closes the
                        // underlying entry stream before the next entry is opened on the archive.
                        _csvStreamWriter.Close();

                        // Incremented before the new entry is created, because the FileName
                        // property reads it to build the '_002' suffix.
                        FileCount += 1;
                        CreateJournalEntriesFile();
                    }
                    break;

                case State.Termination:
                    // Setting the field to null after closing makes a repeated Termination do
                    // nothing.
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern as the journal entry overload: creditors go to the creditors
        /// entry and are counted in LineCountCreditors.
        /// </summary>
        public override void Write(Creditor creditor, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateCreditorFile();
                    break;

                case State.Entity:
                    WriteCreditorDebtor(state, creditor, "Creditor");
                    LineCountCreditors += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateCreditorFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern: debtors go to the debtors entry and are counted in
        /// LineCountDebitors.
        /// </summary>
        public override void Write(Debtor debtor, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateDebtorFile();
                    break;

                case State.Entity:
                    WriteCreditorDebtor(state, debtor, "Debtor");
                    LineCountDebitors += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateDebtorFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern for accounts payable. The creditor ID is placed in the third
        /// column, while the first column holds the record counter.
        /// </summary>
        public override void Write(AccountPayable accountPayable, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateAPFile();
                    break;

                case State.Entity:
                    WriteAccountsPayableReceivable(state, accountPayable,
                        accountPayable.CreditorID, "Creditor");
                    LineCountAccountsPayable += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateAPFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern for accounts receivable, with the debtor ID in the third
        /// column.
        /// </summary>
        public override void Write(AccountReceivable accountReceivable, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateARFile();
                    break;

                case State.Entity:
                    WriteAccountsPayableReceivable(state, accountReceivable,
                        accountReceivable.DebtorID, "Debtor");
                    LineCountAccountsReceivable += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateARFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the next AP entry and writes its header. An empty prefix is passed, so the third
        /// header column reads 'Code', not 'CreditorCode'.
        /// </summary>
        private void CreateAPFile()
        {
            _csvStreamName = FileNameAP;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteAccountsPayableReceivable(State.Initialization,
                AccountPayable.Empty, String.Empty, String.Empty);
        }

        /// <summary>
        /// Opens the next AR entry and writes its header. With the empty prefix, the third header
        /// column reads 'Code'.
        /// </summary>
        private void CreateARFile()
        {
            _csvStreamName = FileNameAR;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteAccountsPayableReceivable(State.Initialization,
                AccountReceivable.Empty, String.Empty, String.Empty);
        }

        /// <summary>
        /// With the empty prefix, the first and fourth header columns read 'ID' and 'Name'.
        /// </summary>
        private void CreateCreditorFile()
        {
            _csvStreamName = FileNameCreditors;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteCreditorDebtor(State.Initialization,
                Creditor.Empty, String.Empty);
        }

        /// <summary>
        /// With the empty prefix, the header's first and third columns read 'EntryID' and 'Code'.
        /// </summary>
        private void CreateCreditorEntriesFile()
        {
            _csvStreamName = FileNameCreditorEntries;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteCreditorDebtorEntry(State.Initialization, CreditorEntry.Empty,
                String.Empty, String.Empty);
        }

        private void CreateDebtorFile()
        {
            _csvStreamName = FileNameDebtors;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteCreditorDebtor(State.Initialization,
                Debtor.Empty, String.Empty);
        }

        private void CreateDebtorEntriesFile()
        {
            _csvStreamName = FileNameDebtorEntries;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteCreditorDebtorEntry(State.Initialization, DebtorEntry.Empty,
                String.Empty, String.Empty);
        }

        private void CreateJournalEntriesFile()
        {
            _csvStreamName = FileNameJournalEntries;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteJournalEntry(State.Initialization, JournalEntry.Empty);
        }

        /// <summary>
        /// Unlike the other Create methods, it writes no header; WriteJournalEntryDimensions writes
        /// one that names the dimension number. For ID '2', 'export_journalentrydimensions.txt'
        /// becomes 'export_journalentrydimensions2.txt', while _csvStreamName keeps the unnumbered
        /// name.
        /// </summary>
        private void CreateJournalEntryDimensionsFile(string dimensionID)
        {
            _csvStreamName = FileNameJournalEntryDimensions;
            _csvStreamWriter = new StreamWriter(
                _zipStream.CreateSubStream(_csvStreamName.Replace("journalentrydimensions", string.Format("journalentrydimensions{0}", dimensionID)),
                false));
        }

        private void CreateJournalFile()
        {
            _csvStreamName = FileNameJournals;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteJournal(State.Initialization, Journal.Empty);
        }

        private void CreateTaxcodeFile()
        {
            _csvStreamName = FileNameTaxcodes;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteTaxcodes(State.Initialization, TaxCode.Empty);
        }

        private void CreateLedgerAccountsFile()
        {
            _csvStreamName = FileNameLedgerAccounts;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WriteLedgerAccounts(State.Initialization, LedgerAccount.Empty);
        }

        /// <summary>
        /// Writes no header; WriteUsers writes its own header after calling this.
        /// </summary>
        private void CreateUsersFile()
        {
            _csvStreamName = FileNameUsers;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
        }

        private void CreatePeriodsFile()
        {
            _csvStreamName = FileNamePeriods;
            _csvStreamWriter = new StreamWriter(_zipStream.CreateSubStream(_csvStreamName, false));
            WritePeriods(State.Initialization, Period.Empty);
        }

        /// <summary>
        /// Builds stem plus suffix plus extension, adding a number padded to at least three digits
        /// only when splitting is on. With stem 'export', suffix '_journals' and FileCount 12, the
        /// result is 'export_journals_012.txt'; with LineCountLimit 0 it is 'export_journals.txt'.
        /// Numbers above 999 simply get more digits.
        /// </summary>
        private string GetNumberedFileName(EntitySelectionFlags entity, String suffix, String extension)
        {
            if (LineCountLimit > 0)
            {
                suffix += String.Format("_{0:D03}", FileCount);
            }
            return _fileName + suffix + extension;
        }

        /// <summary>
        /// Builds a composite format string with NumOfFields numbered placeholders, e.g. 3 and '|'
        /// give '{0}|{1}|{2}'. Every placeholder is followed by the separator, and the final
        /// character is then cut off, which removes the whole trailing separator when it is one
        /// character long. A NumOfFields of 0 makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string csvTemplateString(int NumOfFields, string separator)
        {
            string template = String.Empty;
            for (int field = 1; field <= NumOfFields; field++)
            {
                template += "{" + (field - 1).ToString() + "}" + separator;
            }
            return template.Substring(0, template.Length - 1);
        }
        /// <summary>
        /// Writes either the AP/AR header or one data row of 15 pipe-separated columns; any other
        /// state writes nothing. Values are inserted through StreamWriter.WriteLine composite
        /// formatting, so the argument order has to match the header order.
        /// </summary>
        private void WriteAccountsPayableReceivable(State state,
            AccountPayableReceivable account, String ID, String header)
        {
            // Rebuilt on every call; the template depends only on the column count.
            string csvString = csvTemplateString(15, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, "AccountsPayableID", "CompanyID",
                        header + "Code", "InvoiceNumber", "InvoiceDate", "DueDate", "InvoiceAmount",
                        "OpenAmount", "AccountsPayableDescription", "CompanyUserCode", "FinancialYearAndPeriod",
                        "CurrencyCode", "InvoiceAmountCurrency", "OpenAmountCurrency", "ImportBatchID");
                    return;

                case State.Entity:
                    // Columns are the record counter times _useCount, company 0, the caller's ID,
                    // and then the invoice data. Amounts use 'F2' with a dot, so 12.5 becomes
                    // '12.50', and dates use yyyy-MM-dd in the invariant culture.
                    // FinancialYearAndPeriod pads the year to four digits and the period to three,
                    // so year 21 and period 5 give '0021005'. ImportBatchID is always 0.
                    _csvStreamWriter.WriteLine(csvString,
                        (_RecCount++ * _useCount), 0, ID,
                        account.InvoiceNumber,
                        account.InvoiceDate.ToString("yyyy-MM-dd",
                            CultureInfo.InvariantCulture),
                        account.InvoiceDueDate.ToString("yyyy-MM-dd",
                            CultureInfo.InvariantCulture),
                        account.InvoiceAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        account.InvoiceOpenAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        account.Description,
                        account.UserID,
                        String.Format("{0:D04}{1:D03}", account.FinancialYear,
                            account.FinancialPeriod),
                        account.CurrencyCode,
                        account.CurrencyInvoiceAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        account.CurrencyInvoiceOpenAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        0);
                    return;
            }
        }

        /// <summary>
        /// Writes 15 columns for a creditor or debtor. The header argument only prefixes names in
        /// the header row. Only the first two bank accounts are exported, and a missing one is
        /// written as an empty column.
        /// </summary>
        private void WriteCreditorDebtor(State state,
            CreditorDebtor relation, String header)
        {
            string csvString = csvTemplateString(15, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, header + "ID", "CompanyID",
                        "Code", header + "Name", "Address", "ZipCode", "City", "Country",
                        "Telephone", "Fax", "Email", "BankAccount1", "BankAccount2",
                        "TermsOfPayment", "VATnumber");
                    return;

                case State.Entity:
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount), 0, relation.ID,
                        relation.CompanyName, relation.StreetAddress.Street,
                        relation.StreetAddress.PostalCode,
                        relation.StreetAddress.City, relation.StreetAddress.Country,
                        relation.Telephone, relation.Fax, relation.Email,
                        (relation.BankAccount.Count > 0 ? relation.BankAccount[0] : ""),
                        (relation.BankAccount.Count > 1 ? relation.BankAccount[1] : ""),
                        relation.TermsOfPayment,
                        relation.VATNumber);
                    return;
            }
        }

        /// <summary>
        /// Writes 18 columns for a creditor or debtor entry. The relation ID comes from the caller
        /// rather than from the entry, and entry.Type fills SysMutationTypeID.
        /// </summary>
        private void WriteCreditorDebtorEntry(State state,
            CreditorDebtorEntry entry, String ID, String header)
        {
            string csvString = csvTemplateString(18, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, header + "EntryID", "CompanyID",
                        header + "Code", "JournalCode", "FinancialYearAndPeriod",
                        "InvoiceNumber", "InvoiceDate", "DueDate", "EntryDate",
                        "CreditorEntryDescription", "Reference", "NettAmount",
                        "VatAmount", "ReductionAmount", "TotalAmount",
                        "CompanyUserCode", "SysMutationTypeID", "ImportBatchID");
                    return;

                case State.Entity:
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount), 0, ID,
                        entry.JournalID,
                        String.Format("{0:D04}{1:D03}", entry.FinancialYear,
                            entry.FinancialPeriod),
                        entry.InvoiceNumber,
                        entry.InvoiceDate.ToString("yyyy-MM-dd",
                            CultureInfo.InvariantCulture),
                        entry.DueDate.ToString("yyyy-MM-dd",
                            CultureInfo.InvariantCulture),
                        entry.EntryDate.ToString("yyyy-MM-dd",
                            CultureInfo.InvariantCulture),
                        entry.Description, entry.Reference,
                        entry.NettAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        entry.VatAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        entry.ReductionAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        entry.TotalAmount
                            .ToString("F2", CultureInfo.InvariantCulture),
                        entry.UserID, entry.Type, 0);
                    return;
            }
        }

        /// <summary>
        /// Writes 6 columns: journal.ID fills Code, and the description fills JournalName.
        /// </summary>
        private void WriteJournal(State state, Journal journal)
        {
            string csvString = csvTemplateString(6, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, "JournalID", "CompanyID",
                        "Code", "JournalName", "SysJournalTypeID", "LedgerAccountCode");
                    return;

                case State.Entity:
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount), 0, journal.ID,
                        journal.Description, journal.Type, journal.LedgerAccountID);
                    return;
            }
        }

        /// <summary>
        /// Writes the 31-column journal entry layout, with ten trailing dimension code columns.
        /// </summary>
        private void WriteJournalEntry(State state, JournalEntry journalEntry)
        {
            string csvString = csvTemplateString(31, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, "JournalEntryID", "JournalEntryTypeID",
                        "CompanyID", "LedgerAccountCode", "JournalCode",
                        "FinancialYearAndPeriod", "JournalEntryNumber", "EntryDate", "EffectiveDate",
                        "JournalEntryDescription", "DebitAmount", "CreditAmount", "VatAmount",
                        "VatCode", "VatBasePercentage", "DebtorCode", "CreditorCode",
                        "CompanyUserCode", "ImportBatchID", "InvoiceNumber",
                        "DocumentDate", 
                        "DimensionCode1", "DimensionCode2", "DimensionCode3",
                        "DimensionCode4", "DimensionCode5", "DimensionCode6",
                        "DimensionCode7", "DimensionCode8", "DimensionCode9",
                        "DimensionCode10");
                    return;

                case State.Entity:
                    // The shared list is cleared and refilled for each entry, so no dimension
                    // value carries over from the previous one. Values follow the order of
                    // journalEntry.Dimensions: the first ten fill DimensionCode1 to
                    // DimensionCode10, any further ones are dropped, and missing ones become empty
                    // columns. For example, two dimensions give two codes followed by eight empty
                    // columns.
                    dimension.Clear();
                    foreach (JournalEntryDimension Entry in journalEntry.Dimensions)
                    {
                        dimension.Add(Entry.Value);
                    }
                    // JournalEntryTypeID is written as the constant -2, and CompanyID and
                    // ImportBatchID as 0. journalEntry.ID goes into JournalEntryNumber, while the
                    // first column holds the record counter.
                    _csvStreamWriter.WriteLine(csvString,
                                                (_RecCount++ * _useCount),
                                                -2,
                                                0,
                                                journalEntry.LedgerAccountID,
                                                journalEntry.JournalID,
                                                String.Format("{0:D04}{1:D03}", journalEntry.FinancialYear,
                                                                journalEntry.FinancialPeriod),
                                                journalEntry.ID,
                                                journalEntry.EntryDate.ToString("yyyy-MM-dd",
                                                                                CultureInfo.InvariantCulture),
                                                journalEntry.EffectiveDate.ToString("yyyy-MM-dd",
                                                                                CultureInfo.InvariantCulture),
                                                journalEntry.Description,
                                                journalEntry.DebitAmount.ToString("F2",
                                                                                CultureInfo.InvariantCulture),
                                                journalEntry.CreditAmount.ToString("F2",
                                                                                CultureInfo.InvariantCulture),
                                                journalEntry.VATAmount.ToString("F2",
                                                                                CultureInfo.InvariantCulture),
                                                journalEntry.VATCode,
                                                journalEntry.VATPercentage,
                                                journalEntry.DebtorID,
                                                journalEntry.CreditorID,
                                                journalEntry.UserID,
                                                0,
                                                journalEntry.InvoiceNumber,
                                                journalEntry.DocumentDate.ToString("yyyy-MM-dd",
                                                                                CultureInfo.InvariantCulture),
                                                dimension.Count > 0 ? dimension[0] : string.Empty,
                                                dimension.Count > 1 ? dimension[1] : string.Empty,
                                                dimension.Count > 2 ? dimension[2] : string.Empty,
                                                dimension.Count > 3 ? dimension[3] : string.Empty,
                                                dimension.Count > 4 ? dimension[4] : string.Empty,
                                                dimension.Count > 5 ? dimension[5] : string.Empty,
                                                dimension.Count > 6 ? dimension[6] : string.Empty,
                                                dimension.Count > 7 ? dimension[7] : string.Empty,
                                                dimension.Count > 8 ? dimension[8] : string.Empty,
                                                dimension.Count > 9 ? dimension[9] : string.Empty);

                    return;
            }
        }

        /// <summary>
        /// Called from Dispose. Writes one entry for each collected dimension name, numbered 1 to
        /// _DimensionNames.Count, and each entry holds the buffered rows whose Dimension equals its
        /// number. Rows whose Dimension falls outside that range are not written, and these entries
        /// are not split by LineCountLimit.
        /// </summary>
        private void WriteJournalEntryDimensions()
        {
            if (_journal_entry_dimension != null)
            {
                // Sorting by ID first means each dimension entry lists its codes in ID order,
                // because the loop below keeps list order.
                _journal_entry_dimension.Sort(
                    delegate(JournalEntryDimension aP, JournalEntryDimension aQ)
                    {
                        return aP.ID.CompareTo(aQ.ID);
                    }
                );

                string csvString;
                int i, NumberOfColumns;
                NumberOfColumns = _DimensionNames.Count;
                csvString = csvTemplateString(4, "|");
                // With no dimension names the loop never runs, so nothing is written even if rows
                // were buffered.
                for (i = 1; i <= NumberOfColumns; i++)
                {
                    // When LineCountLimit is positive, the name also carries the FileCount left
                    // over from the last entity type written.
                    CreateJournalEntryDimensionsFile(i.ToString());
                    _csvStreamWriter.WriteLine(csvString, "Dimension" + i.ToString() + "ID", 
                        "CompanyID",
                        "Code", "Dimension" + i.ToString() + "Name");

                    foreach (JournalEntryDimension journalEntryDimension in _journal_entry_dimension)
                    {
                        if (journalEntryDimension.Dimension == i)
                        {
                            _csvStreamWriter.WriteLine(csvString, 
                                (_RecCount++ * _useCount), 
                                0, journalEntryDimension.ID,
                                journalEntryDimension.Description);
                        }
                    }
                    // Reset after each entry, so every later dimension entry numbers from 0. The
                    // first entry continues from whatever _RecCount held on arrival, such as the
                    // user count left by WriteUsers.
                    _RecCount = 0;
                    // Closed before the next dimension entry is opened on the archive.
                    _csvStreamWriter.Close();
                    _csvStreamWriter = null;
                }
            }
        }

        /// <summary>
        /// Writes 7 columns. Percentage uses the invariant culture's default formatting rather than
        /// 'F2', so its number of decimals follows the value itself.
        /// </summary>
        private void WriteTaxcodes(State state, TaxCode taxCode)
        {
            string csvString = csvTemplateString(7, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, "VATCodeID", "CompanyID",
                        "Code", "VATCodeName", "Percentage",
                        "LedgerAccountPayableVAT", "LedgerAccountReceivableVAT");
                    return;

                case State.Entity:
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount), 0, taxCode.ID,
                        taxCode.Description, taxCode.Percentage.ToString(CultureInfo.InvariantCulture),
                        taxCode.LedgerAccountPayable,
                        taxCode.LedgerAccountReceivable);
                    return;
            }
        }

        /// <summary>
        /// Writes 5 columns: ID fills Code, and Type fills SysLedgerAccountTypeID.
        /// </summary>
        private void WriteLedgerAccounts(State state, LedgerAccount ledgerAccount)
        {
            string csvString = csvTemplateString(5, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, "LedgerAccountID", "CompanyID",
                        "Code", "LedgerAccountName", "SysLedgerAccountTypeID");
                    return;

                case State.Entity:
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount), 0, ledgerAccount.ID,
                        ledgerAccount.Description, ledgerAccount.Type);
                    return;
            }
        }

        /// <summary>
        /// Called from Dispose to write every buffered user into one users entry. Nothing is
        /// written if no user ever reached the Entity state.
        /// </summary>
        private void WriteUsers()
        {
            if (_users != null)
            {
                string csvString = csvTemplateString(4, "|");
                CreateUsersFile();
                _csvStreamWriter.WriteLine(csvString, "CompanyUserID", "CompanyID", 
                    "Code", "CompanyUserName");
                // Reset so that user IDs start at 0; after the loop it equals the number of users
                // written.
                _RecCount = 0;
                foreach (User user in _users)
                {
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount),
                        0, user.ID, user.Name);
                }
                _csvStreamWriter.Close();
                _csvStreamWriter = null;
            }
            return;
        }

        /// <summary>
        /// Writes 6 columns for a financial period.
        /// </summary>
        private void WritePeriods(State state, Period period)
        {
            string csvString = csvTemplateString(6, "|");

            switch (state)
            {
                case State.Initialization:
                    _csvStreamWriter.WriteLine(csvString, "FinancialPeriodID", "CompanyID",
                        "FinancialYearAndPeriod", "StartDate", "EndDate", "EndDate");
                    return;

                case State.Entity:
                    // FinancialYearAndPeriod is computed as year times 1000 plus period, so year
                    // 21 and period 5 give 21005. The last two columns both carry DateEnd,
                    // matching the two 'EndDate' header names.
                    _csvStreamWriter.WriteLine(csvString, (_RecCount++ * _useCount), 0,
                        (period.FinancialYear * 1000) + period.FinancialPeriod,
                        period.DateBegin.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        period.DateEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        period.DateEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    return;
            }
        }

        /// <summary>
        /// Buffered users and dimensions need the archive to still be open, so they are written
        /// before Flush and Close. Setting _zipStream to null makes a second Dispose skip this
        /// block. With disposing false, the archive is left untouched and only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _zipStream != null)
            {
                WriteUsers();
                WriteJournalEntryDimensions();
                _zipStream.Flush();
                _zipStream.Close();
                _zipStream = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Same three-state pattern: periods go to the periods entry and are counted in
        /// LineCountPeriods.
        /// </summary>
        public override void Write(Period period, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreatePeriodsFile();
                    break;

                case State.Entity:
                    WritePeriods(state, period);
                    LineCountPeriods += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreatePeriodsFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// User groups produce no output and leave LineCountUserGroups unchanged.
        /// </summary>
        public override void Write(UserGroup userGroup, State state)
        {
        }

        /// <summary>
        /// Users are only buffered here. Initialization opens no entry and WriteUsers writes them
        /// in Dispose, so Termination has nothing to close.
        /// </summary>
        public override void Write(User user, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    LineCountAPR = 0;
                    break;

                case State.Entity:
                    // Created lazily, so WriteUsers can tell from null that no user was ever
                    // passed.
                    if (_users == null)
                    {
                        _users = new List<User>();
                    }
                    _users.Add(user);
                    LineCountUsers += 1;
                    break;

                case State.Termination:
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern: tax codes go to the taxcodes entry and are counted in
        /// LineCountTaxcodes.
        /// </summary>
        public override void Write(TaxCode taxCode, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateTaxcodeFile();
                    break;

                case State.Entity:
                    WriteTaxcodes(state, taxCode);
                    LineCountTaxcodes += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateTaxcodeFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Dimension rows are only buffered here; WriteJournalEntryDimensions sorts them and splits
        /// them by dimension number in Dispose.
        /// </summary>
        public override void Write(JournalEntryDimension journalEntryDimension, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    /*do nothing*/
                    break;

                case State.Entity:
                    // Created lazily, so WriteJournalEntryDimensions skips all work when no
                    // dimension row was ever passed.
                    if (_journal_entry_dimension == null)
                    {
                        _journal_entry_dimension = new List<JournalEntryDimension>();
                    }
                    _journal_entry_dimension.Add(journalEntryDimension);
                    LineCountJournalEntryDimensions += 1;
                    break;

                case State.Termination:
                    /*do nothing. The files are written on dispose*/
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern: journals go to the journals entry and are counted in
        /// LineCountJournals.
        /// </summary>
        public override void Write(Journal journal, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateJournalFile();
                    break;

                case State.Entity:
                    WriteJournal(state, journal);
                    LineCountJournals += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateJournalFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern: ledger accounts go to their entry and are counted in
        /// LineCountLedgerAccounts.
        /// </summary>
        public override void Write(LedgerAccount ledgerAccount, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateLedgerAccountsFile();
                    break;

                case State.Entity:
                    WriteLedgerAccounts(state, ledgerAccount);
                    LineCountLedgerAccounts += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateLedgerAccountsFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern for debtor entries. debtorEntry.DebtorID fills the third
        /// column, and rows are counted in LineCountDebitorEntries.
        /// </summary>
        public override void Write(DebtorEntry debtorEntry, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateDebtorEntriesFile();
                    break;

                case State.Entity:
                    WriteCreditorDebtorEntry(state, debtorEntry, debtorEntry.DebtorID, "Debtor");
                    LineCountDebitorEntries += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateDebtorEntriesFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same three-state pattern for creditor entries. creditorEntry.CreditorID fills the third
        /// column, and rows are counted in LineCountCreditorEntries.
        /// </summary>
        public override void Write(CreditorEntry creditorEntry, State state)
        {
            switch (state)
            {
                case State.Initialization:
                    FileCount = 1;
                    LineCount = 0;
                    LineCountAPR = 0;
                    CreateCreditorEntriesFile();
                    break;

                case State.Entity:
                    WriteCreditorDebtorEntry(state, creditorEntry, creditorEntry.CreditorID, "Creditor");
                    LineCountCreditorEntries += 1;
                    LineCount += 1;

                    if (LineCountLimit > 0 && LineCount % LineCountLimit == 0)
                    {
                        _csvStreamWriter.Close();

                        FileCount += 1;
                        CreateCreditorEntriesFile();
                    }
                    break;

                case State.Termination:
                    if (_csvStreamWriter != null)
                    {
                        _csvStreamWriter.Close();
                        _csvStreamWriter = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Copying a raw stream into the archive is not supported by this writer.
        /// </summary>
        public override void WriteStream(System.IO.Stream inputStream, string outputFileName)
        {
            throw new NotSupportedException();
        }
    }
}
