/*
 * Stand-in for the accounting packages' connector plug-ins (Collector/GALRENIA.*.dll) and their
 * databases, which are not to be had here. This connector reads the bookkeeping of one or more
 * companies from one data file that a user writes by hand: a DataSet XML file whose elements are
 * the tables (Company, Period, LedgerAccount, Journal, JournalEntry, Dimension, Creditor, Debtor,
 * CreditorEntry, DebtorEntry, Payable, Receivable, TaxCode, User, UserGroup, Login) and whose
 * attributes are the columns; the README shows one. Nothing is canned: every record comes from
 * the file.
 *
 * The wizard's pages follow the parameter groups: "Data file" (file, user, password, log folder;
 * Next connects), "Company" (the company list filled from the connection; Next selects), then the
 * entity page, "Period" (years, periods, open-item date) and "Options" (period basis, journal,
 * settled items, smallest amount; Next selects again).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TALDAVIA.DC;

namespace GALRENIA.DataFile
{
	/// <summary>
	/// The data file connector: Connect opens the file, Select picks a company and a year/period
	/// range, and the company's Import hands out a reader over that company's records.
	/// </summary>
	public class DataFileConnector : Connector
	{
		public const string GroupDataFile = "Data file";
		public const string GroupCompany = "Company";
		public const string GroupPeriod = "Period";
		public const string GroupOptions = "Options";

		/// <summary>The choices of the "periodbasis" drop-down, in index order.</summary>
		public static readonly IList<string> PeriodBases = new List<string> { "Financial period", "Entry date" }.AsReadOnly();

		protected DataFileConnection _connection;

		public DataFileConnector()
		{
			_id = new Guid("5d0c8a36-2f4e-4b7a-9c1e-6a0f3b8d2e41");
			_description = "Bookkeeping data file (DataSet XML)";
			_package = "Data file";
			_database = "XML file";
			_helpName = "Data file";
			_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			_supportedEntities = EntitySelectionFlags.AccountsPayable | EntitySelectionFlags.AccountsReceivable |
			                     EntitySelectionFlags.Creditors | EntitySelectionFlags.CreditorEntries |
			                     EntitySelectionFlags.Debtors | EntitySelectionFlags.DebtorEntries |
			                     EntitySelectionFlags.LedgerAccounts | EntitySelectionFlags.Journals |
			                     EntitySelectionFlags.JournalEntries | EntitySelectionFlags.JournalEntryDimensions |
			                     EntitySelectionFlags.TaxCodes | EntitySelectionFlags.UserNames |
			                     EntitySelectionFlags.Periods;

			int year = DateTime.Now.Year;
			_parameters = new List<IParameter>
			{
				new Parameter
				{
					Name = "filename", DisplayName = "Data file", Type = ParameterType.File, Group = GroupDataFile,
					Description = "The data file that holds the bookkeeping.",
					Default = new ParameterFileName { Filter = "Data files (*.xml)|*.xml|All files (*.*)|*.*", Title = "Select the data file", InitialDirectory = string.Empty }
				},
				new Parameter
				{
					Name = "username", DisplayName = "User name", Type = ParameterType.String, Group = GroupDataFile, Optional = true,
					Description = "A user of the file's Login table, when it has one."
				},
				new Parameter
				{
					Name = "password", DisplayName = "Password", Type = ParameterType.Password, Group = GroupDataFile, Optional = true,
					Description = "That user's password."
				},
				new Parameter
				{
					Name = "logfolder", DisplayName = "Log folder", Type = ParameterType.Directory, Group = GroupDataFile, Optional = true,
					Description = "When given, each import writes what it read from the file to a log in this folder.",
					Default = new ParameterFileName { InitialDirectory = string.Empty }
				},
				new Parameter
				{
					Name = "company", DisplayName = "Company", Type = ParameterType.Company, Group = GroupCompany,
					Scope = ParameterScope.Selection, Description = "The company chosen in the list."
				},
				new CompanyListParameter
				{
					Name = "companies", DisplayName = "Companies", Type = ParameterType.Grid, Group = GroupCompany,
					Scope = ParameterScope.Connection, Description = "The companies in the data file."
				},
				new Parameter
				{
					Name = "yearfirst", DisplayName = "First year", Type = ParameterType.Integer, Group = GroupPeriod,
					Scope = ParameterScope.Selection, Value = year, Default = new ParameterNumberDefault(year, MinYear, MaxYear)
				},
				new Parameter
				{
					Name = "periodfirst", DisplayName = "First period", Type = ParameterType.Integer, Group = GroupPeriod,
					Scope = ParameterScope.Selection, Value = 0, Default = new ParameterNumberDefault(0, 0, 99)
				},
				new Parameter
				{
					Name = "yearlast", DisplayName = "Last year", Type = ParameterType.Integer, Group = GroupPeriod,
					Scope = ParameterScope.Selection, Value = year, Default = new ParameterNumberDefault(year, MinYear, MaxYear)
				},
				new Parameter
				{
					Name = "periodlast", DisplayName = "Last period", Type = ParameterType.Integer, Group = GroupPeriod,
					Scope = ParameterScope.Selection, Value = 12, Default = new ParameterNumberDefault(12, 0, 99)
				},
				new Parameter
				{
					Name = "dateapar", DisplayName = "Open items at", Type = ParameterType.Date, Group = GroupPeriod,
					Scope = ParameterScope.Selection, Value = DateTime.Today,
					Description = "Payables and receivables invoiced after this date are left out."
				},
				new Parameter
				{
					Name = "periodbasis", DisplayName = "Select entries by", Type = ParameterType.Dropbox, Group = GroupOptions,
					Scope = ParameterScope.Selection, Value = 0, Default = PeriodBases,
					Description = "Journal, creditor and debtor entries are chosen by their financial period or by their entry date."
				},
				new JournalListParameter
				{
					Name = "journal", DisplayName = "Journal", Type = ParameterType.DataSourceDropBox, Group = GroupOptions,
					Scope = ParameterScope.Selection, Optional = true,
					Description = "Only the journal entries of this journal; blank for all journals."
				},
				new Parameter
				{
					Name = "closeditems", DisplayName = "Include settled items", Type = ParameterType.Boolean, Group = GroupOptions,
					Scope = ParameterScope.Selection, Value = false,
					Description = "Also export payables and receivables whose open amount is zero."
				},
				new Parameter
				{
					Name = "minamount", DisplayName = "Smallest invoice amount", Type = ParameterType.Integer, Group = GroupOptions,
					Scope = ParameterScope.Selection, Value = 0, Default = new ParameterNumberDefault(0, 0, int.MaxValue),
					Description = "Payables and receivables of a smaller invoice amount are left out."
				},
			};
		}

		/// <summary>
		/// Opens the data file named by "filename" and checks the user and password against its
		/// Login table, when the file has one. A missing, unreadable or wrong file, or a wrong
		/// login, comes back as a ConnectorException whose message the wizard shows.
		/// </summary>
		public override IConnection Connect(IEnumerable<IParameter> parameters)
		{
			if (parameters == null) throw new ArgumentNullException("parameters");

			string fileName = Parameter.Find(parameters, "filename").ValueString;
			var connection = new DataFileConnection(this, fileName,
			                                        Parameter.Find(parameters, "username").ValueString,
			                                        Parameter.Find(parameters, "password").ValueString);
			connection.SetParameters(parameters);
			_connection = connection;
			return connection;
		}

		/// <summary>
		/// Builds the selection for the company chosen in "companies" over the connection of the
		/// last Connect (connecting first when there is none). Year, period and open-item date
		/// values that fall outside the company's periods are replaced by the company's own, so
		/// that the period page proposes them. Returns Selection.Empty when no company is chosen.
		/// </summary>
		public override ISelection Select(IEnumerable<IParameter> parameters)
		{
			if (parameters == null) throw new ArgumentNullException("parameters");

			if (_connection == null)
			{
				Connect(parameters);
			}
			string companyID = ChosenCompanyID(parameters);
			if (string.IsNullOrEmpty(companyID))
			{
				return Selection.Empty;
			}
			ICompany company = _connection.Open(companyID);

			// A new selection takes over the update hooks, so that later edits on the pages reach
			// this selection rather than an earlier one.
			foreach (IParameter parameter in parameters)
			{
				if (parameter.Scope == ParameterScope.Selection)
				{
					parameter.OnUpdate = null;
				}
			}
			ProposeRange(parameters, company);
			IParameter companyParameter = Parameter.Find(parameters, "company");
			if (!companyParameter.IsEmpty)
			{
				companyParameter.Value = company;
			}

			var selection = new Selection();
			// "company" comes before the years, and "yearfirst" before "yearlast", in the
			// parameter order, which the general selection relies on.
			selection.SetParameters(parameters);
			selection.Entities = SupportedEntities;
			return selection;
		}

		/// <summary>
		/// Checks one value as the wizard leaves a page: the data file and log folder must exist, a
		/// company must be chosen, the years must lie within the chosen company's periods, each
		/// period within those of its year, and the range in order.
		/// </summary>
		public override bool Validate(IEnumerable<IParameter> parameters, string name, object value, ref string error)
		{
			string text = value == null ? string.Empty : Convert.ToString(value);
			var company = parameters == null ? null : Parameter.Find(parameters, "company").Value as ICompany;
			switch (name)
			{
				case "filename":
					if (text.Trim().Length == 0)
					{
						error = "Give the data file.";
						return false;
					}
					if (!File.Exists(text))
					{
						error = string.Format("The data file {0} does not exist.", text);
						return false;
					}
					break;
				case "logfolder":
					if (text.Trim().Length > 0 && !Directory.Exists(text))
					{
						error = string.Format("The folder {0} does not exist.", text);
						return false;
					}
					break;
				case "companies":
					if (text.Length == 0)
					{
						error = "Choose a company.";
						return false;
					}
					break;
				case "yearfirst":
				case "yearlast":
					int year = Convert.ToInt32(value);
					if (company != null && company.Periods != null && company.Periods.Count > 0 &&
					    (year < company.LowFinancialYear || year > company.HighFinancialYear))
					{
						error = string.Format("Company {0} has periods in {1} through {2}.", company.ID, company.LowFinancialYear, company.HighFinancialYear);
						return false;
					}
					if (name == "yearlast" && year < Convert.ToInt32(Parameter.Find(parameters, "yearfirst").Value))
					{
						error = "The last year comes before the first year.";
						return false;
					}
					break;
				case "periodfirst":
				case "periodlast":
					int period = Convert.ToInt32(value);
					int periodYear = Convert.ToInt32(Parameter.Find(parameters, name == "periodfirst" ? "yearfirst" : "yearlast").Value);
					if (company != null && company.Periods != null && company.Periods.Count > 0 &&
					    period > company.FindHighPeriod(periodYear).FinancialPeriod)
					{
						error = string.Format("Company {0} has periods up to {1} in {2}.", company.ID, company.FindHighPeriod(periodYear).FinancialPeriod, periodYear);
						return false;
					}
					if (name == "periodlast" &&
					    Convert.ToInt32(Parameter.Find(parameters, "yearfirst").Value) == Convert.ToInt32(Parameter.Find(parameters, "yearlast").Value) &&
					    Convert.ToInt32(value) < Convert.ToInt32(Parameter.Find(parameters, "periodfirst").Value))
					{
						error = "The last period comes before the first period.";
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// The company page needs a connection, and the period and option pages a chosen company.
		/// </summary>
		public override bool IsParameterGroupActive(string parameterGroup, IConnection connection, ICompany company, ISelection selection)
		{
			switch (parameterGroup)
			{
				case GroupCompany:
					return connection != null && !connection.IsEmpty;
				case GroupPeriod:
				case GroupOptions:
					return company != null && !company.IsEmpty;
			}
			return true;
		}

		/// <summary>
		/// The company chosen in the list: its row, or its ID as text when a stored value was
		/// restored and not yet replaced. A file with one company needs no choice.
		/// </summary>
		private string ChosenCompanyID(IEnumerable<IParameter> parameters)
		{
			object chosen = Parameter.Find(parameters, "companies").Value;
			var row = chosen as CompanyChoice;
			if (row != null)
			{
				return row.ID;
			}
			string id = chosen == null ? string.Empty : chosen.ToString();
			if (id.Length == 0 && _connection.Companies.Count == 1)
			{
				id = _connection.Companies[0].ID;
			}
			return id;
		}

		/// <summary>
		/// Puts the year, period and open-item date values within the company's periods, and sets
		/// the number ranges of the year fields to the company's years, and of the period fields to
		/// its periods over all years (Validate checks a period against its year).
		/// </summary>
		private static void ProposeRange(IEnumerable<IParameter> parameters, ICompany company)
		{
			if (company.Periods.Count == 0)
			{
				return;
			}
			int low = company.LowFinancialYear, high = company.HighFinancialYear;

			IParameter yearFirst = Parameter.Find(parameters, "yearfirst");
			IParameter yearLast = Parameter.Find(parameters, "yearlast");
			IParameter periodFirst = Parameter.Find(parameters, "periodfirst");
			IParameter periodLast = Parameter.Find(parameters, "periodlast");
			IParameter dateAPAR = Parameter.Find(parameters, "dateapar");
			if (yearFirst.IsEmpty || yearLast.IsEmpty || periodFirst.IsEmpty || periodLast.IsEmpty || dateAPAR.IsEmpty)
			{
				return;
			}

			int first = Convert.ToInt32(yearFirst.Value);
			if (first < low || first > high)
			{
				first = company.ActualFinancialYear;
				yearFirst.Value = first;
			}
			yearFirst.Default = new ParameterNumberDefault(first, low, high);

			int last = Convert.ToInt32(yearLast.Value);
			if (last < first || last > high)
			{
				last = first;
				yearLast.Value = last;
			}
			yearLast.Default = new ParameterNumberDefault(last, low, high);

			int maxPeriod = 0;
			foreach (Period period in company.Periods)
			{
				maxPeriod = Math.Max(maxPeriod, period.FinancialPeriod);
			}

			int maxFirst = company.FindHighPeriod(first).FinancialPeriod;
			if (Convert.ToInt32(periodFirst.Value) > maxFirst)
			{
				periodFirst.Value = 0;
			}
			periodFirst.Default = new ParameterNumberDefault(0, 0, maxPeriod);

			int maxLast = company.FindHighPeriod(last).FinancialPeriod;
			if (Convert.ToInt32(periodLast.Value) > maxLast)
			{
				periodLast.Value = maxLast;
			}
			periodLast.Default = new ParameterNumberDefault(maxLast, 0, maxPeriod);

			DateTime begin = company.FindLowPeriod(low).DateBegin, end = company.FindHighPeriod(high).DateEnd;
			DateTime date = dateAPAR.Value is DateTime ? (DateTime)dateAPAR.Value : DateTime.MinValue;
			if (date < begin || date > end)
			{
				dateAPAR.Value = company.GetPeriod(last, Convert.ToInt32(periodLast.Value)).DateEnd;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// One line of the company list: shown in the grid, and its ID is what the choice keeps.
	/// </summary>
	public class CompanyChoice
	{
		public string ID { get; set; }
		public string Name { get; set; }
		public string Location { get; set; }

		public override string ToString()
		{
			return ID;
		}
	}

	/// <summary>
	/// One line of the journal look-up; the blank line stands for all journals.
	/// </summary>
	public class JournalChoice
	{
		public string ID { get; set; }
		public string Description { get; set; }

		public override string ToString()
		{
			return ID;
		}
	}

	/// <summary>
	/// The company list, filled from the connection by Refresh(connection).
	/// </summary>
	public class CompanyListParameter : ObjectList<CompanyChoice>
	{
		public override void Refresh(object arg)
		{
			var connection = arg as DataFileConnection;
			if (connection == null) return;
			_list.Clear();
			foreach (CompanyChoice company in connection.Companies)
			{
				_list.Add(company);
			}
		}
	}

	/// <summary>
	/// The journal look-up, filled from the connection by Refresh(connection): the journals of the
	/// company last opened on it, after a blank line for all journals.
	/// </summary>
	public class JournalListParameter : ObjectList<JournalChoice>
	{
		public override void Refresh(object arg)
		{
			var connection = arg as DataFileConnection;
			if (connection == null) return;
			_list.Clear();
			_list.Add(new JournalChoice { ID = string.Empty, Description = "(all journals)" });
			foreach (JournalChoice journal in connection.Journals)
			{
				_list.Add(journal);
			}
		}
	}
}
