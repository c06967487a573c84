using System;
using System.Data.Common;
using System.Data.SqlClient;
using TALDAVIA.Base.DynamicSQL;
using Xunit;

namespace Backend.Tests.Base
{
    public class DynamicSqlTests
    {
        [Theory]
        [InlineData("Name", "Name", "@name")]
        [InlineData("dbo.Order Lines", "dbo.[Order Lines]", "@dboorderlines")]
        [InlineData("sys$table.col-1", "[sys$table].[col-1]", "@systablecol1")]
        public void Identifier_delimits_parts_that_need_quotes(string name, string delimited, string parameter)
        {
            Identifier identifier = new Identifier(name);
            Assert.Equal(delimited, identifier.Name);
            Assert.Equal(parameter, identifier.Parameter);
        }

        [Fact]
        public void Identifier_writes_an_alias_only_when_it_differs_from_the_name()
        {
            Assert.Equal("a.Amount AS [Total Amount]", new Identifier("a.Amount", "Total Amount").ToString());
            Assert.Equal("Amount", new Identifier("Amount", "AMOUNT").ToString());
        }

        [Fact]
        public void Select_writes_every_clause_and_passes_its_parameters_to_the_command()
        {
            SelectStatementBuilder select = new SelectStatementBuilder { Distinct = true };
            select.Columns.Add(new Column("j.Code", "Journal"));
            select.Columns.Add(new ComputedColumn("SUM(e.Amount)", "Total"));
            select.Columns.Add(new ConstantColumn("Kind", "Entry Kind", "it's"));
            select.From.Add(new Join(new Table("Journal", "j"), Join.JoinType.LeftOuter, new Table("Entry", "e"), "j.ID", "e.JournalID"));
            select.Where = "e.Year=@year";
            select.GroupBy = "j.Code";
            select.Having = "SUM(e.Amount)<>0";
            select.OrderBy = "j.Code";
            select.Parameters["@year"] = 2020;

            string sql = "SELECT DISTINCT j.Code AS Journal,SUM(e.Amount) AS Total,'it''s' AS [Entry Kind]"
                + " FROM Journal AS j LEFT OUTER JOIN Entry AS e ON (j.ID=e.JournalID)"
                + " WHERE (e.Year=@year) GROUP BY j.Code HAVING (SUM(e.Amount)<>0) ORDER BY j.Code";
            Assert.Equal(sql, select.ToString());

            DbCommand command = select.ToCommand(() => new SqlCommand());
            Assert.Equal(sql, command.CommandText);
            Assert.Equal("@year", command.Parameters[0].ParameterName);
            Assert.Equal(2020, command.Parameters[0].Value);

            select.Clear();
            select.From.Add("Journal");
            Assert.Equal("SELECT * FROM Journal", select.ToString());
        }

        [Fact]
        public void Columns_are_keyed_by_name_without_regard_to_case()
        {
            SelectStatementBuilder select = new SelectStatementBuilder();
            select.Columns.Add("Code", "CODE", "", "Name");
            select.From.Add(new Table("Ledger"));
            Assert.Equal(2, select.Columns.Count);
            Assert.True(select.Columns.Contains("name"));
            Assert.True(select.Columns.Remove("NAME"));
            Assert.Equal("SELECT CODE FROM Ledger", select.ToString());
        }

        [Fact]
        public void Insert_names_its_columns_and_binds_their_values_as_parameters()
        {
            InsertStatementBuilder insert = new InsertStatementBuilder { Into = "dbo.Tax Codes" };
            insert.Columns.Add(new Column("Code", "", "V21"), new Column("Rate", "", 21.0));
            Assert.Equal("INSERT INTO dbo.[Tax Codes](Code,Rate)VALUES(@code,@rate)", insert.ToString());

            DbCommand command = insert.ToCommand(() => new SqlCommand());
            Assert.Equal(insert.ToString(), command.CommandText);
            Assert.Equal(2, command.Parameters.Count);
            Assert.Equal("@rate", command.Parameters[1].ParameterName);
            Assert.Equal("Rate", command.Parameters[1].SourceColumn);
            Assert.Equal(21.0, command.Parameters[1].Value);
        }

        [Fact]
        public void Create_maps_column_values_to_dialect_types()
        {
            CreateStatementBuilder create = new CreateStatementBuilder { Table = "Ledger" };
            create.Columns.Add(new Column("ID", "", 1L), new Column("Name"), new Column("Rate", "", 1.5), new Column("Data", "", new byte[0]), new Column("Any", "", null));
            Assert.Equal("CREATE TABLE Ledger(ID INTEGER,Name TEXT,Rate REAL,Data BLOB,Any)", create.ToString());

            create.Columns.Add(new Column("When", "", DateTime.Now));
            Assert.Throws<ArgumentException>(() => create.ToString());
        }

        [Fact]
        public void Compound_operators_and_subselects_combine_statements()
        {
            SelectStatementBuilder a = new SelectStatementBuilder();
            a.From.Add("A");
            SelectStatementBuilder b = new SelectStatementBuilder();
            b.From.Add("B");

            Assert.Equal("SELECT * FROM A UNION SELECT * FROM B", new Union { Source = a, Target = b }.ToString());
            Assert.Equal("SELECT * FROM A UNION ALL SELECT * FROM B", new Union { Source = a, Target = b, All = true }.ToString());
            Assert.Equal("SELECT * FROM A INTERSECT SELECT * FROM B", new Intersect { Source = a, Target = b }.ToString());
            Assert.Equal("SELECT * FROM A EXCEPT SELECT * FROM B", new Except { Source = a, Target = b }.ToString());

            SelectStatementBuilder outer = new SelectStatementBuilder();
            outer.From.Add(new SubSelect(a, "sub"));
            Assert.Equal("SELECT * FROM (SELECT * FROM A) AS sub", outer.ToString());
        }

        [Fact]
        public void Join_clause_without_a_type_is_rejected()
        {
            Join join = new Join("A", new Join.Clause { Target = "B", Expression = "A.x=B.x" });
            Assert.Throws<ArgumentException>(() => join.ToString());
        }

        [Theory]
        [InlineData(Join.JoinType.Cross, "A CROSS JOIN B")]
        [InlineData(Join.JoinType.Natural, "A NATURAL JOIN B")]
        public void Cross_and_natural_joins_take_no_ON_condition(Join.JoinType type, string expected)
        {
            Assert.Equal(expected, new Join("A", new Join.Clause { Target = "B", Type = type, Expression = "A.x=B.x" }).ToString());
        }
    }
}
