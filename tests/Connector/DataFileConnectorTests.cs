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
    /// The program's plug-in loading and Importer run through the data file connector stand-in:
    /// found in the plug-in folder, and an import of one company and range with nothing else.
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

        [Fact]
        public void The_plug_in_folder_yields_the_stand_in_with_an_accepted_version_and_every_editor_kind()
        {
            string folder = Path.GetDirectoryName(typeof(DataFileConnector).Assembly.Location);
            IConnector connector = TALDAVIA.DC.Connector.EnumerateConnectors(folder).Single(c => c.GetType() == typeof(DataFileConnector));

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
