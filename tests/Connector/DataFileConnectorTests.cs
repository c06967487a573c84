using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GALRENIA.DataFile;
using ICSharpCode.SharpZipLib.Zip;
using TALDAVIA.DC;
using Xunit;

namespace Backend.Tests.Collector
{
    /// <summary>
    /// The data file connector stand-in as the wizard drives it: found in the plug-in folder,
    /// connected to the example data file, a company chosen from the list the connection fills,
    /// selected for a year/period range, and read within that selection.
    /// </summary>
    public class DataFileConnectorTests : IDisposable
    {
        private static readonly string Example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.xml");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly DataFileConnector _connector = new DataFileConnector();
        private readonly List<IParameter> _parameters;

        public DataFileConnectorTests()
        {
            Directory.CreateDirectory(_folder);
            // The wizard works on clones of the connector's parameters.
            _parameters = _connector.Parameters.Select(p => p.Clone()).ToList();
            Set("filename", Example);
            Set("username", "admin");
            Set("password", "demo");
        }

        public void Dispose()
        {
            _connector.Dispose();
            Directory.Delete(_folder, true);
        }

        private void Set(string name, object value)
        {
            IParameter parameter = Parameter.Find(_parameters, name);
            Assert.False(parameter.IsEmpty, name);
            parameter.Value = value;
        }

        /// <summary>Connects, refreshes the company list as the grid does and picks one row.</summary>
        private ISelection Select(string company, int yearFirst, int periodFirst, int yearLast, int periodLast)
        {
            IConnection connection = _connector.Connect(_parameters);
            IParameter companies = Parameter.Find(_parameters, "companies");
            companies.Refresh(connection);
            companies.Value = ((IEnumerable<CompanyChoice>)companies.Default).Single(c => c.ID == company);
            Set("yearfirst", yearFirst);
            Set("periodfirst", periodFirst);
            Set("yearlast", yearLast);
            Set("periodlast", periodLast);
            return _connector.Select(_parameters);
        }

        private static List<T> Read<T>(ISelection selection, Func<ICompanyReader, IEnumerable<T>> read)
        {
            using (ICompanyReader reader = selection.Company.Import(selection, null))
            {
                return read(reader).ToList();
            }
        }

        [Fact]
        public void The_plug_in_folder_yields_the_stand_in_with_an_accepted_version_and_every_editor_kind()
        {
            string folder = Path.GetDirectoryName(typeof(DataFileConnector).Assembly.Location);
            IConnector connector = TALDAVIA.DC.Connector.EnumerateConnectors(folder).OfType<DataFileConnector>().Single();

            Assert.True(connector.CheckPackageVersion());
            var kinds = new HashSet<ParameterType>(connector.Parameters.Select(p => p.Type));
            foreach (ParameterType kind in new[] { ParameterType.String, ParameterType.Password, ParameterType.Dropbox, ParameterType.Integer,
                                                   ParameterType.Boolean, ParameterType.Date, ParameterType.File, ParameterType.Directory,
                                                   ParameterType.Grid, ParameterType.DataSourceDropBox, ParameterType.Company })
            {
                Assert.Contains(kind, kinds);
            }
        }

        [Fact]
        public void Connect_opens_the_example_and_the_company_list_is_filled_from_the_connection()
        {
            IConnection connection = _connector.Connect(_parameters);
            Assert.False(connection.IsEmpty);
            Assert.Equal(Example, connection.FileName);

            IParameter companies = Parameter.Find(_parameters, "companies");
            companies.Refresh(connection);
            var rows = ((IEnumerable<CompanyChoice>)companies.Default).ToList();
            Assert.Equal(new[] { "100", "200" }, rows.Select(r => r.ID));
            Assert.Equal("Sample Services", rows[1].Name);
            // A stored choice comes back as the ID text; the grid focuses its row.
            Assert.Equal(1, companies.IndexOf("200"));
        }

        [Theory]
        [InlineData(null, "does not exist")]
        [InlineData("this is not xml", "is not a data file")]
        [InlineData("<Books><Journal ID=\"X\" /></Books>", "holds no Company")]
        [InlineData("<Books><Login User=\"admin\" Password=\"other\" /><Company ID=\"1\" /></Books>", "user name or password is wrong")]
        public void A_wrong_or_missing_file_or_login_comes_back_as_the_error_the_wizard_shows(string content, string message)
        {
            string file = Path.Combine(_folder, "books.xml");
            if (content != null) File.WriteAllText(file, content);
            Set("filename", file);

            var e = Assert.Throws<ConnectorException>(() => _connector.Connect(_parameters));
            Assert.Contains(message, e.Message);
        }

        [Fact]
        public void Select_gives_the_chosen_company_with_its_periods_and_the_range()
        {
            ISelection selection = Select("100", 2025, 1, 2025, 4);

            Assert.False(selection.IsEmpty);
            Assert.Equal("100", selection.Company.ID);
            Assert.Equal("Example Trading", selection.Company.Description);
            Assert.Equal(new[] { "Cost centre", "Project" }, selection.Company.DimensionNames);
            Assert.Equal(2025, selection.Company.LowFinancialYear);
            Assert.Equal(2026, selection.Company.HighFinancialYear);
            Assert.Equal(4, selection.Company.FindHighPeriod(2025).FinancialPeriod);
            Assert.Equal(0, selection.Company.FindLowPeriod(2025).FinancialPeriod);
            Assert.Equal(2025, selection.General.YearPeriodFirst.Year);
            Assert.Equal(1, selection.General.YearPeriodFirst.Period);
            Assert.Equal(2025, selection.General.YearPeriodLast.Year);
            Assert.Equal(4, selection.General.YearPeriodLast.Period);
            // The company page's choice travels in the Company-typed parameter.
            Assert.Equal("100", Parameter.Find(selection.Parameters, "company").ValueString);
        }

        [Fact]
        public void Select_puts_years_outside_the_company_within_its_periods_and_needs_a_choice()
        {
            ISelection selection = Select("200", 1990, 0, 1990, 12);

            Assert.Equal(2026, selection.General.YearPeriodFirst.Year);
            Assert.Equal(2026, selection.General.YearPeriodLast.Year);
            Assert.Equal(4, selection.General.YearPeriodLast.Period);
            var range = (ParameterNumberDefault)Parameter.Find(_parameters, "yearfirst").Default;
            Assert.Equal(2026, range.Minimum);
            Assert.Equal(2026, range.Maximum);

            Set("companies", string.Empty);
            Assert.True(_connector.Select(_parameters).IsEmpty);
        }

        [Fact]
        public void Later_edits_reach_the_latest_selection()
        {
            Select("100", 2025, 1, 2025, 4);
            ISelection second = _connector.Select(_parameters);

            Set("periodlast", 2);
            Assert.Equal(2, second.General.YearPeriodLast.Period);
        }

        [Fact]
        public void The_reader_yields_only_the_chosen_company_within_the_range()
        {
            ISelection selection = Select("100", 2025, 1, 2025, 4);
            selection.Entities = _connector.SupportedEntities;

            var entries = Read(selection, r => r.ReadJournalEntries());
            Assert.Equal(new[] { "2", "2", "2", "3", "3", "3" }, entries.Select(e => e.ID));
            Assert.All(entries, e => Assert.Equal(2025, e.FinancialYear));
            JournalEntry sale = entries[1];
            Assert.Equal(new[] { 1, 2 }, sale.Dimensions.Select(d => d.Dimension));
            Assert.Equal("Website project", sale.Dimensions[1].Description);

            Assert.Equal(new[] { "0900", "1000", "1300", "1600", "1800", "4000", "8000" }, Read(selection, r => r.ReadLedgerAccounts()).Select(a => a.ID));
            Assert.Equal(new[] { "C01" }, Read(selection, r => r.ReadCreditors()).Select(c => c.ID));
            Assert.Equal(new[] { "Goods" }, Read(selection, r => r.ReadDebtorEntries()).Select(e => e.Description));
            Assert.Equal(new[] { "H21" }, Read(selection, r => r.ReadTaxCodes()).Select(t => t.ID));
            Assert.Equal(new[] { "JDOE" }, Read(selection, r => r.ReadUsers()).Select(u => u.ID));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Read(selection, r => r.ReadPeriods()).Select(p => p.FinancialPeriod));
            Assert.Equal(new[] { "CC10", "CC20", "P7" }, Read(selection, r => r.ReadJournalEntryDimensions()).Select(d => d.ID));

            // Period 0 holds the opening balance; kinds not chosen yield nothing.
            Set("periodfirst", 0);
            selection.Entities = EntitySelectionFlags.JournalEntries;
            Assert.Equal(8, Read(selection, r => r.ReadJournalEntries()).Count);
            Assert.Empty(Read(selection, r => r.ReadLedgerAccounts()));
        }

        [Fact]
        public void Period_basis_and_journal_choose_the_entries()
        {
            ISelection selection = Select("100", 2025, 3, 2026, 1);
            selection.Entities = EntitySelectionFlags.JournalEntries;
            Assert.Equal(new[] { "3", "3", "3", "4", "4" }, Read(selection, r => r.ReadJournalEntries()).Select(e => e.ID));

            Set("journal", "BANK");
            Assert.Equal(new[] { "4", "4" }, Read(selection, r => r.ReadJournalEntries()).Select(e => e.ID));

            // Without Year and Period attributes both bases agree; an entry dated in period 4 of
            // 2025 but booked in period 1 of 2026 tells them apart.
            File.WriteAllText(Path.Combine(_folder, "books.xml"),
                "<Books><Company ID=\"1\" /><Period Company=\"1\" Year=\"2025\" Number=\"4\" Begin=\"2025-10-01\" End=\"2025-12-31\" />" +
                "<Period Company=\"1\" Year=\"2026\" Number=\"1\" Begin=\"2026-01-01\" End=\"2026-03-31\" />" +
                "<JournalEntry Company=\"1\" ID=\"9\" Year=\"2026\" Period=\"1\" Date=\"2025-12-30\" /></Books>");
            Set("filename", Path.Combine(_folder, "books.xml"));
            Set("journal", string.Empty);
            selection = Select("1", 2026, 1, 2026, 1);
            selection.Entities = EntitySelectionFlags.JournalEntries;
            Assert.Single(Read(selection, r => r.ReadJournalEntries()));
            Set("periodbasis", 1);
            Assert.Empty(Read(selection, r => r.ReadJournalEntries()));
        }

        [Fact]
        public void Open_items_follow_the_date_the_settled_choice_and_the_smallest_amount()
        {
            ISelection selection = Select("100", 2026, 1, 2026, 4);
            selection.Entities = EntitySelectionFlags.AccountsReceivable | EntitySelectionFlags.AccountsPayable;
            Set("dateapar", new DateTime(2026, 5, 31));

            Assert.Equal(new[] { "S26-001" }, Read(selection, r => r.ReadAccountsReceivable()).Select(i => i.InvoiceNumber));
            Assert.Equal(new[] { "C01" }, Read(selection, r => r.ReadAccountsPayable()).Select(i => i.CreditorID));

            Set("dateapar", new DateTime(2026, 12, 31));
            Set("closeditems", true);
            Assert.Equal(new[] { "S25-001", "S26-001", "S26-002" }, Read(selection, r => r.ReadAccountsReceivable()).Select(i => i.InvoiceNumber));
            Set("minamount", 100);
            Assert.Equal(new[] { "S25-001", "S26-001" }, Read(selection, r => r.ReadAccountsReceivable()).Select(i => i.InvoiceNumber));
        }

        [Fact]
        public void The_log_folder_gets_what_was_read()
        {
            Set("logfolder", _folder);
            ISelection selection = Select("200", 2026, 1, 2026, 4);
            selection.Entities = EntitySelectionFlags.JournalEntries;
            Read(selection, r => r.ReadJournalEntries());

            string[] log = File.ReadAllLines(Path.Combine(_folder, "datafile-200.log"));
            Assert.Contains("Journal entries: 2", log);
        }

        [Fact]
        public void Validate_reports_what_the_wizard_shows_beside_the_field()
        {
            string error = null;
            Assert.False(_connector.Validate(_parameters, "filename", Path.Combine(_folder, "none.xml"), ref error));
            Assert.Contains("does not exist", error);
            Assert.False(_connector.Validate(_parameters, "companies", null, ref error));
            Assert.Equal("Choose a company.", error);

            Select("100", 2025, 1, 2025, 4);
            Assert.True(_connector.Validate(_parameters, "yearfirst", 2026m, ref error));
            Assert.False(_connector.Validate(_parameters, "yearlast", 2027m, ref error));
            Assert.Equal("Company 100 has periods in 2025 through 2026.", error);
            Assert.False(_connector.Validate(_parameters, "yearlast", 2024m, ref error));
            Set("periodfirst", 3);
            Assert.False(_connector.Validate(_parameters, "periodlast", 2m, ref error));
            Assert.True(_connector.Validate(_parameters, "periodlast", 3m, ref error));
        }

        [Fact]
        public void Period_and_option_pages_need_a_chosen_company()
        {
            Assert.False(_connector.IsParameterGroupActive("Company", Connection.Empty, Company.Empty, Selection.Empty));
            Assert.False(_connector.IsParameterGroupActive("Period", Connection.Empty, Company.Empty, Selection.Empty));
            ISelection selection = Select("100", 2025, 1, 2025, 4);
            Assert.True(_connector.IsParameterGroupActive("Options", selection.Company.Connection, selection.Company, selection));
        }

        [Fact]
        public void An_import_through_the_CSV_writer_holds_only_the_chosen_company_and_range()
        {
            ISelection selection = Select("100", 2025, 1, 2025, 4);
            var errors = new List<string>();
            // As RENVAFEN.Import does it.
            using (DataWriter writer = new TALDAVIA.DC.CSV.Writer())
            {
                writer.Selection = selection;
                writer.Create(new List<IParameter>
                {
                    new Parameter { Name = "filename", Value = "out.zip" },
                    new Parameter { Name = "pathname", Value = _folder },
                    new Parameter { Name = "password", Value = string.Empty },
                    new Parameter { Name = "linecountlimit", Value = "0" },
                    new Parameter { Name = "usecount", Value = 1 },
                    new Parameter { Name = "DimName1", Value = selection.Company.DimensionNames[0] },
                    new Parameter { Name = "DimName2", Value = selection.Company.DimensionNames[1] },
                });
                using (var importer = new Importer(writer))
                {
                    writer.Selection.Entities = _connector.SupportedEntities;
                    Assert.True(importer.Import(writer.Selection, (main, sub, message, exception, show) =>
                    {
                        if (exception != null) errors.Add(message + exception.Message);
                        return true;
                    }));
                    importer.Close();
                }
            }
            Assert.Empty(errors);

            var text = new Dictionary<string, string>();
            using (var zip = new ZipFile(Path.Combine(_folder, "out.zip")))
            {
                foreach (ZipEntry entry in zip)
                {
                    using (var reader = new StreamReader(zip.GetInputStream(entry), Encoding.UTF8))
                    {
                        text.Add(entry.Name.Substring("out_".Length), reader.ReadToEnd());
                    }
                }
            }
            Assert.Contains("Invoice S25-001", text["journalentries.txt"]);
            Assert.Contains("Paper P-778", text["journalentries.txt"]);
            Assert.DoesNotContain("Opening balance", text["journalentries.txt"]);
            Assert.DoesNotContain("S26-001", text["journalentries.txt"]);
            Assert.DoesNotContain("Fee R-1", text["journalentries.txt"]);
            Assert.Contains("|8000|", text["ledgeraccounts.txt"]);
            Assert.DoesNotContain("|8100|", text["ledgeraccounts.txt"]);
            Assert.Contains("Acme Retail", text["debitors.txt"]);
            Assert.DoesNotContain("Local Council", text["debitors.txt"]);
            Assert.Contains("P-778", text["ap.txt"]);
            Assert.DoesNotContain("R-1", text["ar.txt"]);
            Assert.DoesNotContain("PSMITH", text["users.txt"]);
            Assert.Contains("Website project", text["journalentrydimensions2.txt"]);
            Assert.DoesNotContain("Front desk", text["journalentrydimensions1.txt"]);
        }
    }
}
