/*
 * Exposes export metadata for one selection, reading each value from the selection's company, that
 * company's connector, and the selection's general period and date settings. The constructor needs
 * a selection whose company, connection and connector are all reachable, because it walks the
 * connector parameters once to capture the client name and number. Every other property reads the
 * selection afresh on each access, so later changes to the selection show up in the next read.
 * Culture-dependent output uses one shared Dutch culture, and entity flags are tested bit by bit
 * against the selection's entity mask.
 */
using System;
using System.Globalization;

namespace TALDAVIA.DC
{
	public class Metadata : IMetadata
	{
		/// <summary>
		/// Held for the object's lifetime, and the derived properties dereference it on every read,
		/// so it must stay non-null.
		/// </summary>
		protected ISelection _selection;

		/// <summary>
		/// These stay empty unless the connector carries a matching parameter, and only the
		/// constructor sets them.
		/// </summary>
		private String ClientName = String.Empty;
		private String ClientNumber = String.Empty;

		/// <summary>
		/// Shared by every instance, this supplies the decimal separator and the culture passed to
		/// date formatting.
		/// </summary>
		private static readonly CultureInfo _format = CultureInfo.GetCultureInfo("nl-NL");

		public String PlugInId
		{
			get { return _selection.Company.Connection.Connector.Author; }
		}

		public String PlugInName
		{
			get { return _selection.Company.Connection.Connector.Description; }
		}

		public String PlugSpecificMessage
		{
			// The "u" pattern writes the value as given without converting it to UTC, and its
			// layout is the same under any culture.
			get { return _selection.Company.Connection.Connector.Released.ToString("u", _format); } // uses yyyy-MM-dd HH:mm:ssZ
		}

		public String CustomerNr
		{
			get { return this.ClientNumber; }
		}

		public String CustomerName
		{
			get { return this.ClientName; }
		}

		public DateTime ExportDateTime
		{
			// Local clock time is read anew on each access, so two reads during one export can
			// differ.
			get { return DateTime.Now; }
		}

		public String AdminNr
		{
			get { return _selection.Company.ID; }
		}

		public String AdminName
		{
			get { return _selection.Company.Description; }
		}

		public Int32 FinancialYearFrom
		{
			get { return _selection.General.YearPeriodFirst.Year; }
		}

		public Int32 FinancialYearTill
		{
			get { return _selection.General.YearPeriodLast.Year; }
		}

		public Int32 FinancialPeriodFrom
		{
			get { return _selection.General.YearPeriodFirst.Period; }
		}

		public Int32 FinancialPeriodTill
		{
			get { return _selection.General.YearPeriodLast.Period; }
		}

		public String FinancialPeriod
		{
			// The year is padded to four digits and the period to three. For example, 2023 period
			// 1 to 2023 period 12 gives "2023001-2023012".
			get { return String.Format("{0:D04}{1:D03}-{2:D04}{3:D03}", _selection.General.YearPeriodFirst.Year, _selection.General.YearPeriodFirst.Period, _selection.General.YearPeriodLast.Year, _selection.General.YearPeriodLast.Period); }
		}

		public String CheckNumber
		{
			get { return String.Empty; }
		}

		public String ComputerName
		{
			get { return Environment.MachineName; }
		}

		public DateTime PeilDatumOpenAccounts
		{
			get
			{
				// A selection date of DateTime.MinValue counts as unset, and the company's date is
				// used instead.
				if (String.IsNullOrEmpty(_selection.General.DateAPAR.ToString()) || _selection.General.DateAPAR == DateTime.MinValue)
				{
					return _selection.Company.DateAPAR;
				}
				return _selection.General.DateAPAR;
			}
		}

		public String ConnectorVersie
		{
			get { return _selection.Company.Connection.Connector.Version; }
		}

		public String DecimalSeparator
		{
			// This comes from the nl-NL culture, which gives a comma, not from the machine's
			// culture.
			get { return _format.NumberFormat.NumberDecimalSeparator; }
		}

		public String Dimension1
		{
			get
			{
				// Each DimensionN returns the name at index N-1, or an empty string when fewer
				// names exist. For example, with three names, Dimension4 through Dimension10 are
				// all empty.
				if (_selection.Company.DimensionNames.Count > 0)
				{
					return _selection.Company.DimensionNames[0];
				}
				return String.Empty;
			}
		}

		public String Dimension2
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 1)
				{
					return _selection.Company.DimensionNames[1];
				}
				return String.Empty;
			}
		}

		public String Dimension3
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 2)
				{
					return _selection.Company.DimensionNames[2];
				}
				return String.Empty;
			}
		}

		public String Dimension4
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 3)
				{
					return _selection.Company.DimensionNames[3];
				}
				return String.Empty;
			}
		}

		public String Dimension5
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 4)
				{
					return _selection.Company.DimensionNames[4];
				}
				return String.Empty;
			}
		}

		public String Dimension6
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 5)
				{
					return _selection.Company.DimensionNames[5];
				}
				return String.Empty;
			}
		}

		public String Dimension7
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 6)
				{
					return _selection.Company.DimensionNames[6];
				}
				return String.Empty;
			}
		}

		public String Dimension8
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 7)
				{
					return _selection.Company.DimensionNames[7];
				}
				return String.Empty;
			}
		}

		public String Dimension9
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 8)
				{
					return _selection.Company.DimensionNames[8];
				}
				return String.Empty;
			}
		}

		public String Dimension10
		{
			get
			{
				if (_selection.Company.DimensionNames.Count > 9)
				{
					return _selection.Company.DimensionNames[9];
				}
				return String.Empty;
			}
		}

		public Boolean IsLedgerAccountsSelected
		{
			// Each IsXSelected property tests one flag of the entity mask, and other bits set
			// alongside it do not affect the result.
			get { return (_selection.Entities & EntitySelectionFlags.LedgerAccounts) != 0; }
		}

		public Boolean IsAccountsPayableSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.AccountsPayable) != 0; }
		}

		public Boolean IsAccountsReceivableSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.AccountsReceivable) != 0; }
		}

		public Boolean IsCreditorEntriesSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.CreditorEntries) != 0; }
		}

		public Boolean IsCreditorsSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.Creditors) != 0; }
		}

		public Boolean IsDebtorEntriesSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.DebtorEntries) != 0; }
		}

		public Boolean IsDebtorsSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.Debtors) != 0; }
		}

		public Boolean IsJournalEntriesSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.JournalEntries) != 0; }
		}

		public Boolean IsJournalEntryDimensionsSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.JournalEntryDimensions) != 0; }
		}

		public Boolean IsJournalsSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.Journals) != 0; }
		}

		public Boolean IsPeriodsSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.Periods) != 0; }
		}

		public Boolean IsTaxCodesSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.TaxCodes) != 0; }
		}

		public Boolean IsUserGroupsSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.UserGroupNames) != 0; }
		}

		public Boolean IsUsersSelected
		{
			get { return (_selection.Entities & EntitySelectionFlags.UserNames) != 0; }
		}

		public Metadata(ISelection selection)
		{
			_selection = selection;
			// Parameter names must match exactly and case-sensitively, and other names are
			// ignored. If a name repeats, its last value wins.
			foreach (var parameter in _selection.Company.Connection.Connector.Parameters)
			{
				switch (parameter.Name)
				{
					case "clientname":
						this.ClientName = parameter.ValueString;
						break;

					case "clientnumber":
						this.ClientNumber = parameter.ValueString;
						break;
				}
			}
		}
	}
}
