using System;
using System.Collections;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using TALDAVIA.DC;
using Xunit;

namespace Backend.Tests.DC
{
    public class ConnectorConfigurationTests
    {
        private static readonly Guid First = new Guid("11111111-2222-3333-4444-555555555555");
        private static readonly Guid Second = new Guid("66666666-7777-8888-9999-000000000000");

        private static readonly string Xml =
            "<RENVAFEN><Connectors>" +
            "<Connector ID='" + First + "' Name='Ledger One' Enable='No'>" +
            "<GeneralLedger EnableMaster='yes' EnableDetail='0'/><AccountsPayable EnableMaster='off' EnableDetail=' TRUE '/>" +
            "</Connector>" +
            "<Connector ID='" + Second + "' Name='Ledger Two' Enable='enabled'/>" +
            "</Connectors><StoredParameters Enable='1'/><SAPCompanyParameters Enable='y'/>" +
            "<SAPFunctionModule Name='Z_READ_LEDGER'/><SAPExcludeLastDates Enabled='yes'/></RENVAFEN>";

        [Theory]
        [InlineData("settings.xml")]
        [InlineData("settings.bin")]
        [InlineData("stream")]
        public void Load_reads_connectors_and_switches(string source)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                ConnectorConfiguration configuration;
                string file = Path.Combine(folder, source);
                if (source.EndsWith(".bin"))
                {
                    using (GZipStream zip = new GZipStream(File.Create(file), CompressionMode.Compress))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(Xml);
                        zip.Write(bytes, 0, bytes.Length);
                    }
                    configuration = ConnectorConfiguration.Load(file);
                }
                else if (source.EndsWith(".xml"))
                {
                    File.WriteAllText(file, Xml);
                    configuration = ConnectorConfiguration.Load(file);
                }
                else
                {
                    configuration = ConnectorConfiguration.Load(new MemoryStream(Encoding.UTF8.GetBytes(Xml)));
                }

                Assert.Equal(2, configuration.Connectors.Count);
                Assert.True(configuration.StoredParametersEnabled);
                Assert.True(configuration.SAPCompanyParametersEnabled);
                Assert.Equal("Z_READ_LEDGER", configuration.SAPFunctionModuleName);
                Assert.True(configuration.SAPExcludeLastDates);

                Assert.True(configuration.Contains(First));
                ConnectorConfiguration.Connector one = configuration.Get(First);
                Assert.Equal("Ledger One", one.Name);
                Assert.False(one.Enabled);
                Assert.True(one.GeneralLedger.MasterEnabled);
                Assert.False(one.GeneralLedger.DetailEnabled);
                Assert.False(one.AccountsPayable.MasterEnabled);
                Assert.True(one.AccountsPayable.DetailEnabled);
                Assert.True(one.Payroll.MasterEnabled);

                Assert.True(configuration.Get(Second).Enabled);
                Assert.False(configuration.Contains(Guid.NewGuid()));
                Assert.Same(ConnectorConfiguration.Connector.Empty, configuration.Get(Guid.NewGuid()));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Load_rejects_null_arguments()
        {
            Assert.Equal("fileName", Assert.Throws<ArgumentNullException>(() => ConnectorConfiguration.Load((string)null)).ParamName);
            Assert.Equal("stream", Assert.Throws<ArgumentNullException>(() => ConnectorConfiguration.Load((Stream)null)).ParamName);
        }
    }

    public class TranslateTests
    {
        private static Hashtable Table()
        {
            DataTable table = new DataTable();
            table.Columns.Add("KEY");
            table.Columns.Add("NL");
            table.Columns.Add("EN");
            table.Rows.Add("Next", "Volgende", "Next >");
            table.Rows.Add("Year {0}", "", "Year {0} of {1}");
            Hashtable translations = new Hashtable();
            foreach (DataRow row in table.Rows)
            {
                translations.Add(row["KEY"], row);
            }
            return translations;
        }

        [Theory]
        [InlineData(" Next ", "NL", "Volgende")]
        [InlineData("Next", "EN", "Next >")]
        [InlineData("Next", "DE", "Next >")]
        [InlineData("   ", "NL", "")]
        public void TL_takes_the_language_column_or_else_the_English_one(string text, string language, string expected)
        {
            Assert.Equal(expected, Translate.TL(Table(), text, language));
        }

        [Fact]
        public void TL_formats_parameters_into_the_translation_and_passes_text_without_a_table()
        {
            Assert.Equal("Year 2020 of 2021", Translate.TL(Table(), "Year {0}", "NL", new[] { "2020", "2021" }));
            Assert.Equal("as is", Translate.TL(null, "as is", "NL"));
            Assert.Null(Translate.TranslateText(Table(), null, "NL"));
        }
    }

    public class EnumerateConnectorsTests
    {
        [Fact]
        public void Folder_without_connector_assemblies_gives_none()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "Other.dll"), "not scanned");
                File.WriteAllText(Path.Combine(folder, "GALRENIA.Broken.dll"), "not an assembly");
                Assert.Empty(Connector.EnumerateConnectors(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // {0} is TALDAVIA.DC's major.minor number, {1} its major number alone.
        [Theory]
        [InlineData("{0}", true)]
        [InlineData("{0}.7.1", true)]
        [InlineData("{1}", false)]
        [InlineData("{0}1", false)]
        public void CheckPackageVersion_compares_the_whole_major_and_minor_number(string version, bool accepted)
        {
            Version dc = typeof(Connector).Assembly.GetName().Version;
            Connector connector = new Backend.Tests.Writers.TestConnector { Version = string.Format(version, dc.ToString(2), dc.Major) };
            Assert.Equal(accepted, connector.CheckPackageVersion());
        }

        [Fact]
        public void Null_path_is_rejected_when_enumerated()
        {
            var connectors = Connector.EnumerateConnectors(null);
            Assert.Throws<ArgumentNullException>(() => connectors.ToList());
        }
    }

    public class ConnectorExceptionTests
    {
        [Theory]
        [InlineData(typeof(InvalidOperationException), "InvalidOperation")]
        [InlineData(typeof(Exception), "Exception")]
        [InlineData(typeof(ConnectorException), "Connector")]
        public void Source_is_the_inner_exception_type_without_the_Exception_suffix(Type inner, string source)
        {
            ConnectorException e = new ConnectorException("failed", (Exception)Activator.CreateInstance(inner), "C100", "creditor");
            Assert.Equal(source, e.ExceptionSource);
            Assert.Equal("C100", e.ExceptionID);
            Assert.Equal("creditor", e.ExceptionInfo);
            Assert.Equal("failed", e.Message);
        }

        [Fact]
        public void Without_an_inner_exception_the_source_stays_empty()
        {
            Assert.Null(new ConnectorException("failed", null).ExceptionSource);
        }
    }
}
