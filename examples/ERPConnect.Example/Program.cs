// The offline jobs of ERPConnect: a function with parameters and a table, the table's layout and
// rows as a DataTable with a filter, and an RFC server function saved to XML and loaded again.
using System;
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
    }
}
