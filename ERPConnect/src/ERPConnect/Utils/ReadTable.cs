/*
 * Reads rows of a dictionary table with RFC_READ_TABLE into a DataTable.
 */
using System;
using System.Collections;
using System.Data;

namespace ERPConnect.Utils
{
	public class ReadTable
	{
		private R3Connection connection;
		private ReadTableFieldCollection fields = new ReadTableFieldCollection();
		private ArrayList criteria = new ArrayList();
		private DataTable result = new DataTable();
		private string tableName = "";

		public ReadTable(R3Connection Connection)
		{
			connection = Connection;
		}

		public string TableName
		{
			get { return tableName; }
			set { tableName = value.Trim().ToUpper(); }
		}

		public ReadTableFieldCollection Fields { get { return fields; } }

		public DataTable Result { get { return result; } }

		public void AddField(string FieldName)
		{
			ReadTableField f = new ReadTableField();
			f.FieldName = FieldName;
			fields.Add(f);
		}

		public void AddCriteria(string Criteria)
		{
			criteria.Add(Criteria);
		}

		public void Run()
		{
			RFCFunction f = connection.CreateFunction("RFC_READ_TABLE");
			f.Exports["QUERY_TABLE"].ParamValue = tableName;
			f.Exports["DELIMITER"].ParamValue = "|";
			foreach (ReadTableField field in fields)
				f.Tables["FIELDS"].AddRow()["FIELDNAME"] = field.FieldName;
			foreach (string c in criteria)
				for (int i = 0; i < c.Length; i += 72)
					f.Tables["OPTIONS"].AddRow()["TEXT"] = c.Substring(i, Math.Min(72, c.Length - i));
			f.Execute();

			result = new DataTable(tableName);
			RFCTable fieldTable = f.Tables["FIELDS"];
			foreach (RFCStructure row in fieldTable.Rows)
				result.Columns.Add(row["FIELDNAME"].ToString().Trim());
			foreach (RFCStructure row in f.Tables["DATA"].Rows)
			{
				string[] parts = row["WA"].ToString().Split('|');
				DataRow r = result.NewRow();
				for (int i = 0; i < result.Columns.Count && i < parts.Length; i++)
					r[i] = parts[i];
				result.Rows.Add(r);
			}
		}
	}
}
