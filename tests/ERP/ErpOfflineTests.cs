using System;
using System.Data;
using System.IO;
using System.Linq;
using ERPConnect;
using ERPConnect.BW;
using ERPConnect.Idocs;
using ERPConnect.Queries;
using Xunit;

namespace Backend.Tests.ERP
{
    public class ErpOfflineTests
    {
        private static RFCTable MakeTable()
        {
            RFCTable t = new RFCTable("mara");
            t.Columns.Add("MATNR", 3, RFCTYPE.CHAR);
            t.Columns.Add("QTY", 4, RFCTYPE.INT);
            t.Columns.Add("PRICE", 8, RFCTYPE.FLOAT);
            return t;
        }

        [Fact]
        public void Function_parameters_and_tables_are_built()
        {
            RFCFunction f = new RFCFunction(" bapi_x ");
            f.Exports.Add("name", RFCTYPE.CHAR, 10).ParamValue = "abc";
            f.Imports.Add("count", RFCTYPE.INT);
            f.Tables.Add(MakeTable());
            Assert.Equal("BAPI_X", f.Name);
            Assert.Equal("abc", f.Exports[" NAME"].ParamValue);
            Assert.Equal(0, f.Imports["COUNT"].ParamValue);
            Assert.Same(f.Tables[0], f.Tables["Mara"]);
        }

        [Fact]
        public void Int_and_float_parameters_get_their_default_length()
        {
            RFCParameterCollection p = new RFCParameterCollection();
            Assert.Equal(4, p.Add("I", RFCTYPE.INT).Length);
            RFCParameter fl = p.Add("F", RFCTYPE.FLOAT);
            Assert.Equal(8, fl.Length);
            Assert.Equal(16, fl.Decimals);
            Assert.Equal(10, p.Add("C", RFCTYPE.CHAR, 10).Length);
        }

        [Fact]
        public void Parameter_values_are_converted_to_their_type()
        {
            RFCParameter bcd = new RFCParameter("P", RFCTYPE.BCD, 8, 2);
            bcd.ParamValue = 12;
            Assert.Equal(12m, bcd.ParamValue);
            RFCParameter i = new RFCParameter("I", RFCTYPE.INT);
            i.ParamValue = "42";
            Assert.Equal(42, i.ToInt32());
            RFCParameter x = new RFCParameter("X", RFCTYPE.BYTE, 2);
            x.ParamValue = "0aFF";
            Assert.Equal(new byte[] { 0x0A, 0xFF }, x.ToBytes());
        }

        [Fact]
        public void A_value_of_the_wrong_type_is_refused()
        {
            RFCParameter c = new RFCParameter("C", RFCTYPE.CHAR, 4);
            Assert.ThrowsAny<Exception>(() => c.ParamValue = 5);
            Assert.Equal("", c.ParamValue);
            RFCParameter x = new RFCParameter("X", RFCTYPE.BYTE, 4);
            Assert.ThrowsAny<Exception>(() => x.ParamValue = "0A0B");
        }

        [Fact]
        public void Align_places_columns_on_their_boundaries()
        {
            RFCTable t = MakeTable();
            t.Columns.Align(false);
            Assert.Equal(new[] { 0, 4, 8 }, Enumerable.Range(0, 3).Select(i => t.Columns[i].Offset).ToArray());
            Assert.Equal(16, t.RowLength());
        }

        [Fact]
        public void Rows_are_added_read_enumerated_and_deleted()
        {
            RFCTable t = MakeTable();
            int added = 0, changed = 0, deleted = 0;
            t.ListChanged += (s, e) =>
            {
                if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded) added++;
                if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged) changed++;
                if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted) deleted++;
            };
            RFCStructure r = t.AddRow();
            r["MATNR"] = "A1";
            r["QTY"] = 5;
            t.AddRow()["MATNR"] = "B2";
            Assert.Equal(2, t.RowCount);
            Assert.Equal(5, t[0, "QTY"]);
            Assert.Equal(0, t[1, 1]);
            Assert.Equal(2, ((System.Collections.IEnumerable)t).Cast<RFCStructure>().Count());
            ((System.Collections.IList)t).RemoveAt(0);
            Assert.Equal("B2", t[0, "MATNR"]);
            Assert.Equal((2, 3, 1), (added, changed, deleted));
        }

        [Fact]
        public void A_row_goes_to_bytes_and_back()
        {
            RFCTableColumnCollection cols = new RFCTableColumnCollection();
            cols.Add("C", 3, RFCTYPE.CHAR);
            cols.Add("I", 4, RFCTYPE.INT);
            cols.Add("P", 3, 2, RFCTYPE.BCD);
            cols.Add("F", 8, RFCTYPE.FLOAT);
            cols.Align(false);
            RFCStructure s = new RFCStructure(cols);
            s["C"] = "ab";
            s["I"] = -7;
            s["P"] = -123.45m;
            s["F"] = 2.5;
            byte[] b = s.ToByteArray();
            Assert.Equal(cols.RowLength, b.Length);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x5D }, b.Skip(cols[2].Offset).Take(3).ToArray());
            RFCStructure back = new RFCStructure(cols);
            back.SetData(b);
            Assert.Equal("ab", back["C"]);
            Assert.Equal(-7, back["I"]);
            Assert.Equal(-123.45m, back["P"]);
            Assert.Equal(2.5, back["F"]);
        }

        [Fact]
        public void Table_to_DataTable_with_columns_and_filter()
        {
            RFCTable t = MakeTable();
            for (int i = 1; i <= 3; i++)
            {
                RFCStructure r = t.AddRow();
                r["MATNR"] = "M" + i;
                r["QTY"] = i * 10;
                r["PRICE"] = i * 1.5;
            }
            DataTable all = t.ToADOTable();
            Assert.Equal(3, all.Rows.Count);
            Assert.Equal(typeof(int), all.Columns["QTY"].DataType);
            DataTable some = t.ToADOTable(new[] { " price", "matnr" }, "PRICE > 2");
            Assert.Equal(new[] { "PRICE", "MATNR" }, some.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new[] { "M2", "M3" }, some.Rows.Cast<DataRow>().Select(r => (string)r["MATNR"]).ToArray());
        }

        [Fact]
        public void Server_function_definition_is_saved_and_loaded()
        {
            RFCServerFunction f = new RFCServerFunction("z_test");
            f.Imports.Add("AMOUNT", RFCTYPE.BCD, 8, 2).ParamValue = 12.5m;
            f.Imports.Add("TEXT", RFCTYPE.CHAR, 20).ParamValue = "a<b & c";
            f.Exports.Add("RC", RFCTYPE.INT, 4);
            RFCTableColumnCollection sc = new RFCTableColumnCollection();
            sc.Add("K", 4, 0, RFCTYPE.CHAR, 0);
            sc.Add("N", 4, 0, RFCTYPE.INT, 4);
            f.Exports.Add("ST", sc).ToStructure()["K"] = "key";
            RFCTable t = f.Tables.Add("LINES");
            t.Columns.Add("A", 5, 0, RFCTYPE.CHAR, 0);
            t.AddRow()["A"] = "one";
            t.AddRow()["A"] = "two";

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                f.SaveToXML(file);
                RFCServerFunction g = new RFCServerFunction("other");
                g.LoadFromXML(file);
                Assert.Equal("Z_TEST", g.FunctionName);
                Assert.Equal(12.5m, g.Imports["AMOUNT"].ParamValue);
                Assert.Equal(2, g.Imports["AMOUNT"].Decimals);
                Assert.Equal("a<b & c", g.Imports["TEXT"].ParamValue);
                Assert.Equal(RFCTYPE.INT, g.Exports["RC"].Type);
                Assert.Equal("key", g.Exports["ST"].ToStructure()["K"]);
                Assert.Equal(4, g.Exports["ST"].ToStructure().Columns[1].Offset);
                Assert.Equal(new[] { "one", "two" }, new[] { g.Tables["LINES"][0, "A"], g.Tables["LINES"][1, "A"] });
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void Bw_query_and_idoc_collections()
        {
            ERPConnect.BW.PropertyCollection props = new ERPConnect.BW.PropertyCollection();
            props.Add("0MATL_TYPE", null, "CHAR");
            Assert.True(props.Contains("0MATL_TYPE"));
            Assert.False(props.Contains("0MATERIAL"));
            Assert.Equal("", props[0].Caption);
            HierarchyCollection hiers = new HierarchyCollection();
            hiers.Add(null, null, "H1", "[H1]", "Hierarchy");
            Assert.Equal("[H1]", hiers[0].UniqueName);

            BWVariableCollection vars = new BWVariableCollection();
            BWVariable v = vars.Add(null, "VAR1", "Var", "CHAR", true, BWVariableSelectionType.Interval, "0MATERIAL", BWVariableType.Member);
            Assert.Equal(RangeOption.Between, v.SingleRange.Option);
            Assert.Equal("", v.SingleRange.LowValue);
            v.ComplexRanges.Add(Sign.Exclude, RangeOption.Equals, "X");
            Assert.Equal("", v.ComplexRanges[0].HighValue);
            Assert.Same(v, vars["var1"]);

            QuerySelectionParameter sp = new QuerySelectionParameter("s_matnr", "C", "Material", 18, true, false, Kind.SelectOption);
            Assert.Equal("S_MATNR", sp.Name);
            Assert.Empty(sp.Ranges.Cast<Range>());

            IdocSegmentFieldCollection fields = new IdocSegmentFieldCollection();
            fields.Add("matnr");
            fields.Add("menge", "Quantity", 13, 18, "CHAR", "5");
            Assert.Equal("Quantity", fields["Menge"].Description);
            Assert.Equal("MATNR", fields[0].FieldName);
        }

        [Fact]
        public void ErpException_keeps_its_abap_exception_through_serialization()
        {
            ERPException e = new ERPException("failed", "NOT_FOUND");
            var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, e);
                ms.Position = 0;
                ERPException back = (ERPException)bf.Deserialize(ms);
                Assert.Equal("NOT_FOUND", back.ABAPException);
                Assert.Equal("failed", back.Message);
            }
            Assert.Equal("", new ERPException("x").ABAPException);
        }
    }
}
