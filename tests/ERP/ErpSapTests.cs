using System;
using System.Linq;
using ERPConnect;
using Xunit;

namespace Backend.Tests.ERP
{
    // The SAP-facing jobs of ERPConnect against the librfc32 stand-in and its SAP system
    // (stubs/librfc32, data in sapsystem.txt). Rows added here have keys of their own, since the
    // system keeps its committed rows for the whole test run.
    public class ErpSapTests
    {
        private const string Host = "localhost";   // the stand-in's system runs on this machine

        private static R3Connection Open(string password = "demo1234")
        {
            R3Connection con = new R3Connection(Host, 0, "DEVELOPER", password, "EN", "800");
            con.Open();
            return con;
        }

        private static string Key()
        {
            return (1000000000L + (Guid.NewGuid().GetHashCode() & 0x3FFFFFFF)).ToString("0000000000");
        }

        private static RFCFunction Insert(R3Connection con, params string[] lines)
        {
            RFCFunction f = new RFCFunction(con, "Z_TABLE_INSERT");
            f.Exports.Add("TABNAME", RFCTYPE.CHAR, 30).ParamValue = "KNA1";
            f.Exports.Add("DELIMITER", RFCTYPE.CHAR, 1).ParamValue = "|";
            f.Imports.Add("ROWS", RFCTYPE.INT);
            f.Tables.Add("LINES").Columns.Add("WA", 512, RFCTYPE.CHAR);
            foreach (string line in lines)
                f.Tables["LINES"].AddRow()["WA"] = line;
            return f;
        }

        private static RFCFunction Read(R3Connection con, string table, string where, params string[] fields)
        {
            RFCFunction f = new RFCFunction(con, "RFC_READ_TABLE");
            f.Exports.Add("QUERY_TABLE", RFCTYPE.CHAR, 30).ParamValue = table;
            f.Exports.Add("DELIMITER", RFCTYPE.CHAR, 1).ParamValue = ";";
            f.Tables.Add("OPTIONS").Columns.Add("TEXT", 72, RFCTYPE.CHAR);
            f.Tables["OPTIONS"].AddRow()["TEXT"] = where;
            RFCTable fieldTable = f.Tables.Add("FIELDS");
            fieldTable.Columns.Add("FIELDNAME", 30, RFCTYPE.CHAR);
            fieldTable.Columns.Add("OFFSET", 6, RFCTYPE.NUM);
            fieldTable.Columns.Add("LENGTH", 6, RFCTYPE.NUM);
            foreach (string field in fields)
                fieldTable.AddRow()["FIELDNAME"] = field;
            f.Tables.Add("DATA").Columns.Add("WA", 512, RFCTYPE.CHAR);
            f.Execute();
            return f;
        }

        private static string[] Rows(R3Connection con, string key)
        {
            return Read(con, "KNA1", "KUNNR = '" + key + "'", "NAME1", "ORT01").Tables["DATA"].Rows
                .Cast<RFCStructure>().Select(r => (string)r["WA"]).ToArray();
        }

        [Fact]
        public void Open_reads_the_partners_release_and_close_ends_the_connection()
        {
            R3Connection con = Open();
            Assert.True(con.Ready);
            Assert.Equal("620", con.PartnerRelease);
            Assert.Equal("1100", con.Codepage);
            Assert.False(con.IsUnicode);
            con.Close();
            Assert.False(con.Ready);
        }

        [Fact]
        public void A_wrong_password_fails_with_the_systems_message()
        {
            ERPException e = Assert.Throws<ERPException>(() => Open("wrong"));
            Assert.Contains("password is incorrect", e.Message);
        }

        [Fact]
        public void Stfc_connection_echoes_the_text_and_names_the_logon()
        {
            using (R3Connection con = Open())
            {
                RFCFunction f = new RFCFunction(con, "STFC_CONNECTION");
                f.Exports.Add("REQUTEXT", RFCTYPE.CHAR, 255).ParamValue = "ping 42";
                f.Imports.Add("ECHOTEXT", RFCTYPE.CHAR, 255);
                f.Imports.Add("RESPTEXT", RFCTYPE.CHAR, 255);
                f.Execute();
                Assert.Equal("ping 42", f.Imports["ECHOTEXT"].ParamValue);
                Assert.Contains("client 800, user DEVELOPER", (string)f.Imports["RESPTEXT"].ParamValue);
            }
        }

        [Fact]
        public void CreateFunction_takes_the_parameters_from_the_systems_interface()
        {
            using (R3Connection con = Open())
            {
                RFCFunction f = con.CreateFunction("stfc_connection");
                Assert.Equal(RFCTYPE.CHAR, f.Exports["REQUTEXT"].Type);
                Assert.Equal(255, f.Exports["REQUTEXT"].Length);
                Assert.Equal(new[] { "ECHOTEXT", "RESPTEXT" }, f.Imports.Cast<RFCParameter>().Select(p => p.Name).ToArray());
                f.Exports["REQUTEXT"].ParamValue = "created";
                f.Execute();
                Assert.Equal("created", f.Imports["ECHOTEXT"].ParamValue);
            }
        }

        [Fact]
        public void A_function_with_a_table_sends_its_rows()
        {
            string a = Key(), b = (long.Parse(a) + 1).ToString("0000000000");
            using (R3Connection con = Open())
            {
                RFCFunction f = Insert(con, a + "|Table Row A|Graz|AT", b + "|Table Row B|Linz|AT");
                f.Execute();
                int rows = Read(con, "KNA1", "").Tables["DATA"].RowCount;
                Assert.Equal(rows, f.Imports["ROWS"].ParamValue);
                Assert.Equal(new[] { "Table Row A                        ;Graz" }, Rows(con, a).Select(r => r.TrimEnd()).ToArray());
            }
        }

        [Fact]
        public void Read_table_gives_the_rows_that_meet_the_options_with_the_chosen_fields()
        {
            using (R3Connection con = Open())
            {
                RFCFunction f = Read(con, "T001", "WAERS = 'EUR' AND LAND1 <> 'NL'", "BUKRS", "ORT01");
                RFCTable fields = f.Tables["FIELDS"];
                Assert.Equal(new[] { "BUKRS:000000:000004", "ORT01:000005:000025" },
                    fields.Rows.Cast<RFCStructure>().Select(r => r["FIELDNAME"] + ":" + r["OFFSET"] + ":" + r["LENGTH"]).ToArray());
                Assert.Equal(new[] { "2000;Hamburg" }, f.Tables["DATA"].Rows.Cast<RFCStructure>().Select(r => ((string)r["WA"]).TrimEnd()).ToArray());
            }
        }

        [Fact]
        public void A_trfc_with_the_same_transaction_id_runs_once()
        {
            string key = Key(), tid = Guid.NewGuid().ToString("N").Substring(0, 24);
            using (R3Connection con = Open())
            {
                RFCFunction f = Insert(con, key + "|Once Only|Basel|CH");
                f.Execute(tid);
                f.Execute(tid);
                Assert.Single(Rows(con, key));
                Insert(con, key + "|Once Only|Basel|CH").Execute(Guid.NewGuid().ToString("N").Substring(0, 24));
                Assert.Equal(2, Rows(con, key).Length);
            }
        }

        [Fact]
        public void Commit_work_shows_the_changes_to_other_connections()
        {
            string key = Key();
            using (R3Connection con = Open())
            using (R3Connection other = Open())
            {
                Insert(con, key + "|Committed|Wien|AT").Execute();
                Assert.Single(Rows(con, key));
                Assert.Empty(Rows(other, key));
                new BusinessObjectMethod(con).CommitWork(true);
                Assert.Single(Rows(other, key));
            }
        }

        [Fact]
        public void Rollback_work_drops_the_changes()
        {
            string key = Key();
            using (R3Connection con = Open())
            {
                Insert(con, key + "|Rolled Back|Wien|AT").Execute();
                new BusinessObjectMethod(con).RollbackWork();
                Assert.Empty(Rows(con, key));
            }
        }

        [Fact]
        public void A_function_the_system_does_not_hold_fails_with_its_message()
        {
            using (R3Connection con = Open())
            {
                ERPException e = Assert.Throws<ERPException>(() => new RFCFunction(con, "Z_NOWHERE").Execute());
                Assert.Contains("\"Z_NOWHERE\" not found", e.Message);
            }
        }

        [Fact]
        public void An_rfc_server_receives_the_call_of_its_function()
        {
            RFCServer server = new RFCServer(Host, "sapgw00", "ZTESTS");
            RFCServerFunction sf = server.RegisteredFunctions.Add("Z_UPPER");
            sf.Imports.Add("TEXT", RFCTYPE.CHAR, 40);
            sf.Exports.Add("LENGTH", RFCTYPE.INT);
            sf.Tables.Add("OUT").Columns.Add("LINE", 40, RFCTYPE.CHAR);
            server.IncomingCall += (s, f) =>
            {
                string text = (string)f.Imports["TEXT"].ParamValue;
                f.Exports["LENGTH"].ParamValue = text.Length;
                f.Tables["OUT"].AddRow()["LINE"] = text.ToUpper();
            };
            server.Start();
            try
            {
                using (R3Connection con = Open())
                {
                    RFCFunction f = new RFCFunction(con, "Z_UPPER");
                    f.Exports.Add("TEXT", RFCTYPE.CHAR, 40).ParamValue = "served here";
                    f.Imports.Add("LENGTH", RFCTYPE.INT);
                    f.Tables.Add("OUT").Columns.Add("LINE", 40, RFCTYPE.CHAR);
                    f.Execute();
                    Assert.Equal(11, f.Imports["LENGTH"].ParamValue);
                    Assert.Equal("SERVED HERE", f.Tables["OUT"][0, "LINE"]);
                }
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
