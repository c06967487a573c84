/*
 * Stand-in for an accounting package's company (administration): one company of the data file
 * connector's file (see DataFileConnector.cs), with its periods and dimension names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using TALDAVIA.DC;

namespace GALRENIA.DataFile
{
	/// <summary>
	/// One company of the data file. Its Company element gives ID, Name, Location and the
	/// dimension names (Dimensions="Cost centre;Project"); its Period elements give the periods.
	/// </summary>
	public class DataFileCompany : Company
	{
		private readonly DataRow _row;
		private readonly List<string> _names = new List<string>();

		public DataFileCompany(DataFileConnection connection, DataRow row)
		{
			Connection = connection;
			_row = row;
			ID = Data.Text(row, "ID");
			Description = Data.Text(row, "Name");
			Location = Data.Text(row, "Location");
			foreach (string name in Data.Text(row, "Dimensions").Split(';'))
			{
				if (name.Trim().Length > 0)
				{
					_names.Add(name.Trim());
				}
			}
			ReadPeriodTable();
		}

		public override IList<string> DimensionNames
		{
			get { return _names; }
		}

		internal DataFileConnection File
		{
			get { return (DataFileConnection)Connection; }
		}

		/// <summary>
		/// The rows of a table of the file that belong to this company.
		/// </summary>
		internal IEnumerable<DataRow> Rows(string table)
		{
			foreach (DataRow row in File.Table(table).Rows)
			{
				if (Data.Text(row, "Company") == ID)
				{
					yield return row;
				}
			}
		}

		/// <summary>
		/// Reads the company's periods, ordered by year and number, and sets the lowest, highest
		/// and actual financial year from them: the actual year and period are those of today when
		/// the periods cover it, else the last period's. A company without periods gets -1 as its
		/// lowest and highest year, which the wizard reports.
		/// </summary>
		public override void ReadPeriodTable()
		{
			var periods = new List<Period>();
			foreach (DataRow row in Rows("Period"))
			{
				int number = Data.Int(row, "Number");
				string type = Data.Text(row, "Type");
				periods.Add(new Period
				{
					FinancialYear = Data.Int(row, "Year"),
					FinancialPeriod = number,
					DateBegin = Data.Date(row, "Begin"),
					DateEnd = Data.Date(row, "End"),
					Description = Data.Text(row, "Description"),
					Type = type.Length > 0 ? (PeriodType)Enum.Parse(typeof(PeriodType), type, true) : (number == 0 ? PeriodType.Opening : PeriodType.Regular)
				});
			}
			periods.Sort(PeriodFinancialYearPeriodComparer.Default);
			Periods = periods;

			if (periods.Count == 0)
			{
				LowFinancialYear = -1;
				HighFinancialYear = -1;
				return;
			}
			LowFinancialYear = periods[0].FinancialYear;
			HighFinancialYear = periods[periods.Count - 1].FinancialYear;
			Period actual = FindPeriod(DateTime.Today);
			if (actual.IsEmptyPeriod())
			{
				actual = periods[periods.Count - 1];
			}
			ActualFinancialYear = actual.FinancialYear;
			ActualFinancialPeriod = actual.FinancialPeriod;
			DateOpenBalance = FindLowPeriod(ActualFinancialYear).DateBegin;
			DateAPAR = FindHighPeriod(ActualFinancialYear).DateEnd;
		}

		/// <summary>
		/// A reader over this company's records within the selection.
		/// </summary>
		public override ICompanyReader Import(ISelection selection, ImportProgressCallback progressCallback)
		{
			if (selection == null) throw new ArgumentNullException("selection");
			return new DataFileReader(this, selection);
		}
	}

	/// <summary>
	/// Reads the text of the file's attributes: numbers and dates in the invariant culture (dates
	/// as yyyy-MM-dd), a missing attribute as empty, zero or no date.
	/// </summary>
	internal static class Data
	{
		public static string Text(DataRow row, string column)
		{
			if (!row.Table.Columns.Contains(column) || row.IsNull(column)) return string.Empty;
			return Convert.ToString(row[column], CultureInfo.InvariantCulture).Trim();
		}

		public static decimal Number(DataRow row, string column)
		{
			string text = Text(row, column);
			if (text.Length == 0) return 0m;
			decimal value;
			if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
			{
				throw new ConnectorException(string.Format("{0} {1}=\"{2}\" is not a number.", row.Table.TableName, column, text));
			}
			return value;
		}

		public static int Int(DataRow row, string column)
		{
			return (int)Number(row, column);
		}

		public static DateTime Date(DataRow row, string column)
		{
			string text = Text(row, column);
			if (text.Length == 0) return DateTime.MinValue;
			DateTime value;
			if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
			{
				throw new ConnectorException(string.Format("{0} {1}=\"{2}\" is not a date.", row.Table.TableName, column, text));
			}
			return value;
		}

		public static bool IsEmptyPeriod(this Period period)
		{
			return ReferenceEquals(period, Period.Empty);
		}
	}
}
