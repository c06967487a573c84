// A short tour of TALDAVIA.Base: LongRange, Pair, the DynamicSQL builders, Deflater and the XML
// reader helpers. SQLServerEnumerator is shown last: Mono does not implement the framework's
// SqlDataSourceEnumerator, so there it reports NotImplementedException.
using System;
using System.IO;
using System.Text;
using System.Xml;
using TALDAVIA.Base;
using TALDAVIA.Base.DynamicSQL;

namespace TALDAVIA.Base.Example
{
    internal static class Program
    {
        private static void Main()
        {
            // LongRange: sets of whole numbers kept as intervals.
            LongRange periods = new LongRange(1, 12, "1/3,7/9");
            periods.Insert(4).Remove(8);
            Console.WriteLine("periods {0} (count {1}), missing {2}", periods, periods.Count, periods.Invert());
            long reserved = periods.Reserve();
            Console.WriteLine("reserved {0}, now {1}", reserved, periods);

            // Pair: a value pair that converts to and from KeyValuePair.
            Pair<string, decimal> total = new Pair<string, decimal>("1000", 250.75m);
            Console.WriteLine("pair {0}", total);

            // DynamicSQL: statements built from columns and tables; values travel as parameters.
            SelectStatementBuilder select = new SelectStatementBuilder();
            select.Columns.Add(new Column("a.Code", "Account"), new ComputedColumn("SUM(e.Amount)", "Balance"));
            select.From.Add(new Join(new Table("Ledger", "a"), Join.JoinType.Inner, new Table("Journal Entry", "e"), "a.ID", "e.AccountID"));
            select.Where = "e.Year=@year";
            select.GroupBy = "a.Code";
            select.Parameters["@year"] = 2020;
            Console.WriteLine(select);

            InsertStatementBuilder insert = new InsertStatementBuilder { Into = "Tax Code" };
            insert.Columns.Add(new Column("Code", "", "V21"), new Column("Rate", "", 21.0));
            Console.WriteLine(insert);

            CreateStatementBuilder create = new CreateStatementBuilder { Table = "TaxCode" };
            create.Columns.Add(new Column("Code", "", "V21"), new Column("Rate", "", 21.0));
            Console.WriteLine(create);

            // Deflater: compress and decompress streams (files work the same way).
            byte[] text = Encoding.UTF8.GetBytes(new string('x', 10000));
            MemoryStream packed = new MemoryStream();
            Deflater.Compress(new MemoryStream(text), packed);
            packed.Position = 0;
            MemoryStream unpacked = new MemoryStream();
            Deflater.Decompress(packed, unpacked);
            Console.WriteLine("deflate {0} -> {1} -> {2} bytes", text.Length, packed.Length, unpacked.Length);

            // XML: walk the elements and read their attributes.
            XmlReader reader = XmlReader.Create(new StringReader("<Codes><Code ID='V21' Rate='21'/><Code ID='V9' Rate='9'/></Codes>"));
            while (XML.MoveToNextElement(reader))
            {
                Console.WriteLine("<{0}> {1}", reader.Name, string.Join(" ", XML.GetAttributes(reader)));
            }

            // SQLServerEnumerator: lists the SQL Server instances on the network.
            try
            {
                foreach (string server in SQLServerEnumerator.GetServers())
                {
                    Console.WriteLine("SQL server {0}", server);
                }
            }
            catch (NotImplementedException)
            {
                Console.WriteLine("SQL server browsing is not implemented by this runtime (Mono).");
            }
        }
    }
}
