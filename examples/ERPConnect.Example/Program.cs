// The offline jobs of ERPConnect: a function with parameters and a table, the table's layout and
// rows as a DataTable with a filter, and an RFC server function saved to XML and loaded again.
// Then the SAP-facing jobs, against the SAP system that App.config names (the librfc32 stand-in's,
// on this machine): logon, STFC_CONNECTION, CreateFunction, a function with a table, commit and
// rollback, RFC_READ_TABLE, tRFC and an RFC server that receives a call.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using ERPConnect;

class Program
{
    static void Main()
    {
        RFCFunction f = new RFCFunction("Z_READ_ORDERS");
        f.Exports.Add("CUSTOMER", RFCTYPE.CHAR, 10).ParamValue = "1000";
        f.Exports.Add("MAXROWS", RFCTYPE.INT).ParamValue = "50";
        Console.WriteLine("Function {0}: CUSTOMER={1}, MAXROWS={2} (length {3})",
            f.Name, f.Exports["CUSTOMER"].ParamValue, f.Exports["MAXROWS"].ParamValue, f.Exports["MAXROWS"].Length);

        RFCTable orders = f.Tables.Add("ORDERS");
        orders.Columns.Add("ORDERNO", 10, RFCTYPE.CHAR);
        orders.Columns.Add("ITEMS", 4, RFCTYPE.INT);
        orders.Columns.Add("AMOUNT", 8, 2, RFCTYPE.BCD);
        orders.Columns.Align(false);
        foreach (RFCTableColumn c in orders.Columns)
            Console.WriteLine("  column {0,-8} {1,-5} offset {2,2} length {3}", c.Name, c.Type, c.Offset, c.Length);
        Console.WriteLine("  row length {0}", orders.RowLength());

        string[] numbers = { "4711", "4712", "4713" };
        for (int i = 0; i < numbers.Length; i++)
        {
            RFCStructure row = orders.AddRow();
            row["ORDERNO"] = numbers[i];
            row["ITEMS"] = i + 1;
            row["AMOUNT"] = 99.5m * (i + 1);
        }
        DataTable big = orders.ToADOTable("AMOUNT > 100");
        foreach (DataRow r in big.Rows)
            Console.WriteLine("  order {0}: {1} items, {2}", r["ORDERNO"], r["ITEMS"], r["AMOUNT"]);

        RFCServerFunction server = new RFCServerFunction("Z_NOTIFY");
        server.Imports.Add("REQUEST", RFCTYPE.CHAR, 30).ParamValue = "REQU_1";
        server.Exports.Add("RC", RFCTYPE.INT, 4);
        server.Tables.Add("LOG").Columns.Add("TEXT", 0, 0, RFCTYPE.CHAR, 0);
        string file = Path.Combine(Path.GetTempPath(), "Z_NOTIFY.xml");
        server.SaveToXML(file);
        RFCServerFunction loaded = new RFCServerFunction("");
        loaded.LoadFromXML(file);
        File.Delete(file);
        Console.WriteLine("Server function {0} loaded from XML: REQUEST={1}, {2} table(s)",
            loaded.FunctionName, loaded.Imports["REQUEST"].ParamValue, loaded.Tables.Count);

        SapJobs(ConfigurationManager.AppSettings);
    }

    static R3Connection Connection(NameValueCollection s, string password)
    {
        return new R3Connection(s["SapHost"], int.Parse(s["SapSystemNumber"]), s["SapUser"], password, "EN", s["SapClient"]);
    }

    // Z_TABLE_INSERT adds the lines (fields split at '|') to a table of the SAP system.
    static RFCFunction Insert(R3Connection con, string table, params string[] lines)
    {
        RFCFunction f = new RFCFunction(con, "Z_TABLE_INSERT");
        f.Exports.Add("TABNAME", RFCTYPE.CHAR, 30).ParamValue = table;
        f.Exports.Add("DELIMITER", RFCTYPE.CHAR, 1).ParamValue = "|";
        f.Imports.Add("ROWS", RFCTYPE.INT);
        RFCTable t = f.Tables.Add("LINES");
        t.Columns.Add("WA", 512, RFCTYPE.CHAR);
        foreach (string line in lines)
            t.AddRow()["WA"] = line;
        return f;
    }

    // RFC_READ_TABLE: the rows of a table that meet the condition, with the given fields.
    static RFCFunction ReadTable(R3Connection con, string table, string where, params string[] fields)
    {
        RFCFunction f = new RFCFunction(con, "RFC_READ_TABLE");
        f.Exports.Add("QUERY_TABLE", RFCTYPE.CHAR, 30).ParamValue = table;
        f.Exports.Add("DELIMITER", RFCTYPE.CHAR, 1).ParamValue = ";";
        f.Tables.Add("OPTIONS").Columns.Add("TEXT", 72, RFCTYPE.CHAR);
        RFCTable fieldTable = f.Tables.Add("FIELDS");
        fieldTable.Columns.Add("FIELDNAME", 30, RFCTYPE.CHAR);
        fieldTable.Columns.Add("OFFSET", 6, RFCTYPE.NUM);
        fieldTable.Columns.Add("LENGTH", 6, RFCTYPE.NUM);
        fieldTable.Columns.Add("TYPE", 1, RFCTYPE.CHAR);
        fieldTable.Columns.Add("FIELDTEXT", 60, RFCTYPE.CHAR);
        f.Tables.Add("DATA").Columns.Add("WA", 512, RFCTYPE.CHAR);
        f.Tables["OPTIONS"].AddRow()["TEXT"] = where;
        foreach (string field in fields)
            fieldTable.AddRow()["FIELDNAME"] = field;
        f.Execute();
        return f;
    }

    static void SapJobs(NameValueCollection s)
    {
        try
        {
            Connection(s, "wrong").Open();
        }
        catch (ERPException e)
        {
            Console.WriteLine("Logon of {0} with a wrong password: {1}", s["SapUser"], e.Message);
        }

        using (R3Connection con = Connection(s, s["SapPassword"]))
        {
            con.Open();
            Console.WriteLine("Logged on to {0} as {1}: release {2}, code page {3}, Unicode: {4}",
                con.Host, con.UserName, con.PartnerRelease, con.Codepage, con.IsUnicode);

            RFCFunction stfc = new RFCFunction(con, "STFC_CONNECTION");
            stfc.Exports.Add("REQUTEXT", RFCTYPE.CHAR, 255).ParamValue = "Hello from the example";
            stfc.Imports.Add("ECHOTEXT", RFCTYPE.CHAR, 255);
            stfc.Imports.Add("RESPTEXT", RFCTYPE.CHAR, 255);
            stfc.Execute();
            Console.WriteLine("STFC_CONNECTION: ECHOTEXT={0}\n  RESPTEXT={1}",
                stfc.Imports["ECHOTEXT"].ParamValue, stfc.Imports["RESPTEXT"].ParamValue);

            RFCFunction created = con.CreateFunction("STFC_CONNECTION");
            foreach (RFCParameter p in created.Exports)
                Console.WriteLine("CreateFunction: exporting {0} {1}({2})", p.Name, p.Type, p.Length);
            foreach (RFCParameter p in created.Imports)
                Console.WriteLine("CreateFunction: importing {0} {1}({2})", p.Name, p.Type, p.Length);
            created.Exports["REQUTEXT"].ParamValue = "Created from the interface";
            created.Execute();
            Console.WriteLine("  executed: ECHOTEXT={0}", created.Imports["ECHOTEXT"].ParamValue);

            RFCFunction insert = Insert(con, "KNA1", "0000004711|Example GmbH|Berlin|DE", "0000004712|Example SARL|Lyon|FR");
            insert.Execute();
            Console.WriteLine("Z_TABLE_INSERT with 2 lines: KNA1 has {0} rows for this connection", insert.Imports["ROWS"].ParamValue);
            BusinessObjectMethod bapi = new BusinessObjectMethod(con);
            bapi.RollbackWork();
            Console.WriteLine("  after RollbackWork: {0} of them left", ReadTable(con, "KNA1", "KUNNR >= '0000004711'").Tables["DATA"].RowCount);
            Insert(con, "KNA1", "0000004711|Example GmbH|Berlin|DE").Execute();
            bapi.CommitWork(true);
            using (R3Connection other = Connection(s, s["SapPassword"]))
            {
                other.Open();
                Console.WriteLine("  after CommitWork: another connection reads {0} of them",
                    ReadTable(other, "KNA1", "KUNNR >= '0000004711'").Tables["DATA"].RowCount);
            }

            RFCFunction read = ReadTable(con, "KNA1", "LAND1 = 'DE'", "KUNNR", "NAME1", "ORT01");
            Console.WriteLine("RFC_READ_TABLE KNA1 where LAND1 = 'DE':");
            foreach (RFCStructure field in read.Tables["FIELDS"].Rows)
                Console.WriteLine("  field {0,-6} offset {1,2} length {2,2}: {3}", field["FIELDNAME"],
                    int.Parse((string)field["OFFSET"]), int.Parse((string)field["LENGTH"]), field["FIELDTEXT"]);
            foreach (RFCStructure row in read.Tables["DATA"].Rows)
                Console.WriteLine("  " + row["WA"]);

            string tid = Guid.NewGuid().ToString("N").Substring(0, 24).ToUpper();
            RFCFunction trfc = Insert(con, "T001", "4000|Example Trading SA|Paris|FR|EUR");
            trfc.Execute(tid);
            trfc.Execute(tid);
            Console.WriteLine("tRFC Z_TABLE_INSERT run twice with TID {0}: T001 has {1} row(s) of company 4000", tid,
                ReadTable(con, "T001", "BUKRS = '4000'").Tables["DATA"].RowCount);

            RFCServer server = new RFCServer(s["SapHost"], s["GatewayService"], "ZEXAMPLE");
            RFCServerFunction words = server.RegisteredFunctions.Add("Z_SPLIT_WORDS");
            words.Imports.Add("TEXT", RFCTYPE.CHAR, 80);
            words.Exports.Add("COUNT", RFCTYPE.INT);
            words.Tables.Add("WORDS").Columns.Add("WORD", 30, RFCTYPE.CHAR);
            server.IncomingCall += delegate(RFCServer sender, RFCServerFunction f)
            {
                string[] parts = ((string)f.Imports["TEXT"].ParamValue).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Console.WriteLine("RFC server {0} received {1}: TEXT={2}", sender.ProgramID, f.FunctionName, f.Imports["TEXT"].ParamValue);
                foreach (string part in parts)
                    f.Tables["WORDS"].AddRow()["WORD"] = part;
                f.Exports["COUNT"].ParamValue = parts.Length;
            };
            server.Start();
            RFCFunction call = new RFCFunction(con, "Z_SPLIT_WORDS");
            call.Exports.Add("TEXT", RFCTYPE.CHAR, 80).ParamValue = "a call dispatched to the server";
            call.Imports.Add("COUNT", RFCTYPE.INT);
            call.Tables.Add("WORDS").Columns.Add("WORD", 30, RFCTYPE.CHAR);
            call.Execute();
            Console.Write("  the caller got COUNT={0}, WORDS:", call.Imports["COUNT"].ParamValue);
            foreach (RFCStructure w in call.Tables["WORDS"].Rows)
                Console.Write(" " + w["WORD"]);
            Console.WriteLine();
            server.Stop();
            con.Close();
            Console.WriteLine("Connection closed: ready {0}", con.Ready);
        }
    }
}
