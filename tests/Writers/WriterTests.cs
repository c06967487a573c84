using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using TALDAVIA;
using TALDAVIA.DC;
using Xunit;

namespace Backend.Tests.Writers
{
    public class WriterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "writers-" + Guid.NewGuid().ToString("N"));

        public WriterTests() { Directory.CreateDirectory(_folder); }

        public void Dispose() { Directory.Delete(_folder, true); }

        private static TestCompany Source(IConnection connection = null)
        {
            var company = new TestCompany(connection ?? new TestConnection());
            company.Dimensions.AddRange(new[] { "Cost centre", "Project", "Region" });
            company.Reader.Creditors.Add(new Creditor { ID = "C1", CompanyName = "Acme BV", StreetAddress = new Address { Street = "Dam 1", City = "Amsterdam" } });
            company.Reader.JournalEntries.Add(new JournalEntry { ID = "1", LedgerAccountID = "8000", JournalID = "MEM", FinancialYear = 2020, FinancialPeriod = 1, EntryDate = new DateTime(2020, 1, 31), DebitAmount = 100.5m });
            company.Reader.JournalEntries.Add(new JournalEntry { ID = "1", LedgerAccountID = "1300", JournalID = "MEM", FinancialYear = 2020, FinancialPeriod = 1, EntryDate = new DateTime(2020, 1, 31), CreditAmount = 100.5m });
            company.Reader.Dimensions.Add(new JournalEntryDimension { Dimension = 1, ID = "K1", Description = "Kitchen" });
            company.Reader.TaxCodes.Add(new TaxCode { ID = "V21", Description = "High", Percentage = 20.5 });
            company.Reader.Periods.Add(new Period { FinancialYear = 2020, FinancialPeriod = 1, DateBegin = new DateTime(2020, 1, 1), DateEnd = new DateTime(2020, 1, 31) });
            var user = new User { ID = "U1", Name = "Ann" };
            user.Rights.Add(new UserRight { ID = "R1", Name = "Read" });
            user.Groups.Add("G1");
            company.Reader.Users.Add(user);
            return company;
        }

        // As RENVAFEN.Import does it: selection and Create parameters on the writer, then the
        // importer's Import and Close inside the writer's using block.
        private bool Import(DataWriter writer, string fileName, string password, IConnection connection = null)
        {
            var selection = new Selection
            {
                Company = Source(connection),
                Entities = EntitySelectionFlags.Creditors | EntitySelectionFlags.JournalEntries | EntitySelectionFlags.JournalEntryDimensions
                           | EntitySelectionFlags.TaxCodes | EntitySelectionFlags.UserNames | EntitySelectionFlags.Periods
            };
            var errors = new List<string>();
            using (writer)
            {
                writer.Selection = selection;
                writer.Create(new List<IParameter>
                {
                    new Parameter { Name = "filename", Value = fileName },
                    new Parameter { Name = "pathname", Value = _folder },
                    new Parameter { Name = "password", Value = password },
                    new Parameter { Name = "linecountlimit", Value = "0" },
                    new Parameter { Name = "clientname", Value = "Client" },
                    new Parameter { Name = "clientnumber", Value = "42" },
                    new Parameter { Name = "usecount", Value = 1 },
                    new Parameter { Name = "DimName1", Value = "Cost centre" },
                });
                using (var importer = new Importer(writer))
                {
                    var result = importer.Import(selection, (main, sub, message, exception, show) =>
                    {
                        if (exception != null) errors.Add(message + exception);
                        return true;
                    });
                    importer.Close();
                    Assert.Empty(errors);
                    return result;
                }
            }
        }

        private Dictionary<string, byte[]> ReadZip(string fileName)
        {
            var entries = new Dictionary<string, byte[]>();
            using (var zip = new ZipFile(Path.Combine(_folder, fileName)))
            {
                foreach (ZipEntry entry in zip)
                {
                    using (var data = new MemoryStream())
                    {
                        zip.GetInputStream(entry).CopyTo(data);
                        entries.Add(entry.Name, data.ToArray());
                    }
                }
            }
            return entries;
        }

        private static string[] Lines(byte[] data)
        {
            return Encoding.UTF8.GetString(data).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void CsvWriter_WritesOneTextEntryPerKind_WithoutPassword_UnderDutchCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
            try
            {
                Assert.True(Import(new TALDAVIA.DC.CSV.Writer(), "out.zip", string.Empty));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var entries = ReadZip("out.zip");
            Assert.Equal(new[] { "out_creditors.txt", "out_journalentries.txt", "out_taxcodes.txt", "out_periods.txt", "out_users.txt", "out_journalentrydimensions1.txt" },
                         entries.Keys.ToArray());
            var creditors = Lines(entries["out_creditors.txt"]);
            Assert.Equal(2, creditors.Length);
            Assert.StartsWith("0|0|C1|Acme BV|Dam 1||Amsterdam|", creditors[1]);
            var journalEntries = Lines(entries["out_journalentries.txt"]);
            Assert.Equal(3, journalEntries.Length);
            Assert.StartsWith("1|-2|0|8000|MEM|2020001|1|2020-01-31|", journalEntries[1]);   // the running number goes on across files
            Assert.Contains("|100.50|0.00|", journalEntries[1]);
            Assert.Contains("|0.00|100.50|", journalEntries[2]);
            Assert.Equal(new[] { "CompanyUserID|CompanyID|Code|CompanyUserName", "0|0|U1|Ann" }, Lines(entries["out_users.txt"]));
            Assert.EndsWith("|0|2020001|2020-01-01|2020-01-31|2020-01-31", Lines(entries["out_periods.txt"])[1]);
            Assert.Contains("|V21|High|20.5|", Lines(entries["out_taxcodes.txt"])[1]);
        }

        [Fact]
        public void Import_ReadsTheCancelFlag_OfAConnectionNotDerivedFromConnection()
        {
            Assert.True(Import(new TALDAVIA.DC.CSV.Writer(), "out.zip", string.Empty, new OtherConnection()));
            Assert.Equal(2, Lines(ReadZip("out.zip")["out_creditors.txt"]).Length);
        }

        [Fact]
        public void FdbWriter_WritesEncryptedEntriesAndAdmInfo_UnderDutchCulture()
        {
            using (var writer = new TALDAVIA.DC.FDB.Writer())
            {
                Assert.Equal(".czr", writer.FileExtension);   // RENVAFEN's file name proposal: no Create
            }

            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
            try
            {
                Assert.True(Import(new TALDAVIA.DC.FDB.Writer(), "out.czr", "secret12"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var entries = ReadZip("out.czr");
            Assert.Equal(new[] { "Supplier.aac", "LedgerMutation.aac", "JournalMutationDimension.aac", "VATCode.aac", "Employee.aac", "Subject.aac", "UsergroupEmployee.aac", "AdmInfo.xml" },
                         entries.Keys.ToArray());
            var cipher = new PaddedBufferedBlockCipher(new BlowfishEngine(), new ZeroBytePadding());
            Func<string, string[]> decrypt = name =>
            {
                cipher.Init(false, new KeyParameter(Encoding.ASCII.GetBytes("secret12")));
                return Lines(cipher.DoFinal(entries[name]));
            };
            var journalEntries = decrypt("LedgerMutation.aac");
            Assert.Equal(2, journalEntries.Length);
            Assert.Contains(";100,5;", journalEntries[0]);
            Assert.Contains(";2020-01-31;", journalEntries[0]);
            Assert.Contains("Amsterdam", decrypt("Supplier.aac").Single());
            Assert.StartsWith("U1;", decrypt("Subject.aac").Single());
            Assert.StartsWith("U1;G1", decrypt("UsergroupEmployee.aac").Single());

            var xml = Encoding.UTF8.GetString(entries["AdmInfo.xml"]);
            Assert.Contains("<ZipFileName>out.czr</ZipFileName>", xml);
            Assert.Contains("<UseManualPassword>Y</UseManualPassword>", xml);
            Info info;
            using (var reader = XmlReader.Create(new MemoryStream(entries["AdmInfo.xml"])))
            {
                info = Info.Load(reader);
            }
            Assert.Equal("100", info.AdminNumber);
            Assert.Equal("Client", info.CustomerName);
            Assert.Equal("Region", info.Dimension3);
            Assert.Equal("out.czr", info.ZipFileName);
            Assert.Equal("Y", info.UseManualPassword);
            Assert.Equal(new[] { "Supplier:1", "LedgerMutation:2", "JournalMutationDimension:1", "VATCode:1", "Employee:1", "Subject:1", "UsergroupEmployee:1" },
                         info.ExportedTables.Select(t => t.Name + ":" + t.RecordCount).ToArray());
            var ledger = info.ExportedTables[1];
            Assert.Equal(100.5m, ledger.TotalDebit);
            Assert.Equal(100.5m, ledger.TotalCredit);
        }
    }
}
