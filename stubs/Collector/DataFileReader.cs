/*
 * Stand-in for an accounting package's record reader: yields the records of one company of the
 * data file connector's file (see DataFileConnector.cs) that fall within a selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using TALDAVIA;
using TALDAVIA.DC;

namespace GALRENIA.DataFile
{
	/// <summary>
	/// Reads one company's records within the selection: only the kinds chosen in
	/// Selection.Entities; journal, creditor and debtor entries within the year/period range (by
	/// financial period or by entry date, as "periodbasis" says) and, for journal entries, of the
	/// chosen journal; payables and receivables invoiced on or before the open-item date, open
	/// unless "closeditems" is set, and of at least "minamount". When "logfolder" is given, Dispose
	/// writes what was read to a log there.
	/// </summary>
	public class DataFileReader : ICompanyReader
	{
		private readonly DataFileCompany _company;
		private readonly ISelection _selection;
		private readonly List<string> _log = new List<string>();

		public DataFileReader(DataFileCompany company, ISelection selection)
		{
			_company = company;
			_selection = selection;
		}

		public ISelection Selection
		{
			get { return _selection; }
		}

		#region Selection

		private bool Wanted(EntitySelectionFlags entity)
		{
			return (_selection.Entities & entity) == entity;
		}

		private IParameter Option(string name)
		{
			return Parameter.Find(_selection.Parameters, name);
		}

		private bool ByEntryDate
		{
			get { return Option("periodbasis").ValueString == DataFileConnector.PeriodBases[1]; }
		}

		/// <summary>
		/// Whether a financial year and period lie within the selection's first and last year and
		/// period.
		/// </summary>
		private bool InRange(int year, int period)
		{
			YearPeriod first = _selection.General.YearPeriodFirst, last = _selection.General.YearPeriodLast;
			return year >= first.Year && year <= LastYear &&
			       (year != first.Year || period >= first.Period) && (year != last.Year || period <= last.Period);
		}

		/// <summary>
		/// The last year of the selection; the first year when no last year is set.
		/// </summary>
		private int LastYear
		{
			get { return _selection.General.YearPeriodLast.Year == 0 ? _selection.General.YearPeriodFirst.Year : _selection.General.YearPeriodLast.Year; }
		}

		/// <summary>
		/// Whether an entry date lies from the first day of the first period through the last day
		/// of the last period of the selection.
		/// </summary>
		private bool InRange(DateTime date)
		{
			ISelectionGeneral general = _selection.General;
			DateTime begin = _company.GetPeriod(general.YearPeriodFirst.Year, general.YearPeriodFirst.Period).DateBegin;
			int lastYear = LastYear;
			int lastPeriod = general.YearPeriodLast.Year == lastYear ? general.YearPeriodLast.Period : _company.FindHighPeriod(lastYear).FinancialPeriod;
			DateTime end = _company.GetPeriod(lastYear, lastPeriod).DateEnd;
			return date >= begin && date <= end;
		}

		/// <summary>
		/// An entry's year and period: its Year and Period attributes, else those of the period
		/// that holds its date.
		/// </summary>
		private void FinancialPeriodOf(DataRow row, DateTime date, out int year, out int period)
		{
			if (Data.Text(row, "Year").Length > 0)
			{
				year = Data.Int(row, "Year");
				period = Data.Int(row, "Period");
			}
			else
			{
				Period found = _company.FindPeriod(date);
				year = found.FinancialYear;
				period = found.FinancialPeriod;
			}
		}

		private bool EntryInRange(int year, int period, DateTime date)
		{
			return ByEntryDate ? InRange(date) : InRange(year, period);
		}

		/// <summary>
		/// Whether an open item passes the open-item date, the settled-items choice and the smallest
		/// amount.
		/// </summary>
		private bool OpenItemWanted(DateTime invoiceDate, decimal amount, decimal openAmount)
		{
			DateTime dateAPAR = _selection.General.DateAPAR;
			if (dateAPAR != DateTime.MinValue && invoiceDate > dateAPAR) return false;
			if (openAmount == 0 && !Convert.ToBoolean(Option("closeditems").Value)) return false;
			decimal minimum = Convert.ToDecimal(Option("minamount").Value);
			return Math.Abs(amount) >= minimum;
		}

		private IEnumerable<T> Logged<T>(string kind, IEnumerable<T> records)
		{
			int count = 0;
			foreach (T record in records)
			{
				count++;
				yield return record;
			}
			_log.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", kind, count));
		}

		#endregion

		#region ICompanyReader

		public IEnumerable<AccountPayable> ReadAccountsPayable()
		{
			return Logged("Accounts payable", Wanted(EntitySelectionFlags.AccountsPayable) ? OpenItems<AccountPayable>("Payable", "Creditor") : new AccountPayable[0]);
		}

		public IEnumerable<AccountReceivable> ReadAccountsReceivable()
		{
			return Logged("Accounts receivable", Wanted(EntitySelectionFlags.AccountsReceivable) ? OpenItems<AccountReceivable>("Receivable", "Debtor") : new AccountReceivable[0]);
		}

		public IEnumerable<Creditor> ReadCreditors()
		{
			return Logged("Creditors", Wanted(EntitySelectionFlags.Creditors) ? Relations<Creditor>("Creditor") : new Creditor[0]);
		}

		public IEnumerable<Debtor> ReadDebtors()
		{
			return Logged("Debtors", Wanted(EntitySelectionFlags.Debtors) ? Relations<Debtor>("Debtor") : new Debtor[0]);
		}

		public IEnumerable<CreditorEntry> ReadCreditorEntries()
		{
			return Logged("Creditor entries", Wanted(EntitySelectionFlags.CreditorEntries) ? RelationEntries<CreditorEntry>("CreditorEntry", "Creditor") : new CreditorEntry[0]);
		}

		public IEnumerable<DebtorEntry> ReadDebtorEntries()
		{
			return Logged("Debtor entries", Wanted(EntitySelectionFlags.DebtorEntries) ? RelationEntries<DebtorEntry>("DebtorEntry", "Debtor") : new DebtorEntry[0]);
		}

		public IEnumerable<LedgerAccount> ReadLedgerAccounts()
		{
			return Logged("Ledger accounts", Wanted(EntitySelectionFlags.LedgerAccounts) ? LedgerAccounts() : new LedgerAccount[0]);
		}

		public IEnumerable<Journal> ReadJournals()
		{
			return Logged("Journals", Wanted(EntitySelectionFlags.Journals) ? Journals() : new Journal[0]);
		}

		public IEnumerable<JournalEntry> ReadJournalEntries()
		{
			return Logged("Journal entries", Wanted(EntitySelectionFlags.JournalEntries) ? JournalEntries() : new JournalEntry[0]);
		}

		public IEnumerable<JournalEntryDimension> ReadJournalEntryDimensions()
		{
			return Logged("Dimensions", Wanted(EntitySelectionFlags.JournalEntryDimensions) ? Dimensions() : new JournalEntryDimension[0]);
		}

		public IEnumerable<TaxCode> ReadTaxCodes()
		{
			return Logged("Tax codes", Wanted(EntitySelectionFlags.TaxCodes) ? TaxCodes() : new TaxCode[0]);
		}

		public IEnumerable<User> ReadUsers()
		{
			return Logged("Users", Wanted(EntitySelectionFlags.UserNames) ? Users() : new User[0]);
		}

		public IEnumerable<UserGroup> ReadUserGroups()
		{
			return Logged("User groups", Wanted(EntitySelectionFlags.UserGroupNames) ? UserGroups() : new UserGroup[0]);
		}

		public IEnumerable<Period> ReadPeriods()
		{
			return Logged("Periods", Wanted(EntitySelectionFlags.Periods) ? Periods() : new Period[0]);
		}

		#endregion

		#region Records

		private IEnumerable<T> OpenItems<T>(string table, string relation) where T : AccountPayableReceivable, new()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows(table))
			{
				decimal amount = Data.Number(row, "Amount");
				decimal open = Data.Text(row, "Open").Length > 0 ? Data.Number(row, "Open") : amount;
				DateTime invoiceDate = Data.Date(row, "InvoiceDate");
				if (!OpenItemWanted(invoiceDate, amount, open)) continue;

				int year, period;
				FinancialPeriodOf(row, invoiceDate, out year, out period);
				var item = new T
				{
					EID = ++eid,
					FinancialYear = year,
					FinancialPeriod = period,
					Description = Data.Text(row, "Description"),
					InvoiceNumber = Data.Text(row, "Invoice"),
					InvoiceDate = invoiceDate,
					InvoiceDueDate = Data.Date(row, "DueDate"),
					InvoiceAmount = amount,
					InvoiceOpenAmount = open,
					InvoiceVatAmount = Data.Number(row, "VAT"),
					CurrencyCode = Data.Text(row, "Currency"),
					CurrencyInvoiceAmount = Data.Text(row, "CurrencyAmount").Length > 0 ? Data.Number(row, "CurrencyAmount") : amount,
					CurrencyInvoiceOpenAmount = Data.Text(row, "CurrencyOpen").Length > 0 ? Data.Number(row, "CurrencyOpen") : open,
					CurrencyInvoiceVatAmount = Data.Number(row, "VAT"),
					UserID = Data.Text(row, "User")
				};
				var payable = item as AccountPayable;
				if (payable != null) payable.CreditorID = Data.Text(row, relation);
				var receivable = item as AccountReceivable;
				if (receivable != null) receivable.DebtorID = Data.Text(row, relation);
				yield return item;
			}
		}

		private IEnumerable<T> Relations<T>(string table) where T : CreditorDebtor, new()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows(table))
			{
				var relation = new T
				{
					EID = ++eid,
					ID = Data.Text(row, "ID"),
					CompanyName = Data.Text(row, "Name"),
					StreetAddress = new Address
					{
						Street = Data.Text(row, "Street"),
						PostalCode = Data.Text(row, "PostalCode"),
						City = Data.Text(row, "City"),
						Region = Data.Text(row, "Region"),
						Country = Data.Text(row, "Country")
					},
					PostalAddress = new Address(),
					Telephone = Data.Text(row, "Telephone"),
					Fax = Data.Text(row, "Fax"),
					Email = Data.Text(row, "Email"),
					Website = Data.Text(row, "Website"),
					TermsOfPayment = Data.Text(row, "Terms"),
					VATNumber = Data.Text(row, "VATNumber")
				};
				if (Data.Text(row, "BankAccount").Length > 0)
				{
					relation.BankAccount.Add(Data.Text(row, "BankAccount"));
				}
				yield return relation;
			}
		}

		private IEnumerable<T> RelationEntries<T>(string table, string relation) where T : CreditorDebtorEntry, new()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows(table))
			{
				DateTime date = Data.Date(row, "Date");
				int year, period;
				FinancialPeriodOf(row, date, out year, out period);
				if (!EntryInRange(year, period, date)) continue;

				decimal amount = Data.Number(row, "Amount"), vat = Data.Number(row, "VAT");
				string type = Data.Text(row, "Type");
				var entry = new T
				{
					EID = ++eid,
					Description = Data.Text(row, "Description"),
					JournalID = Data.Text(row, "Journal"),
					UserID = Data.Text(row, "User"),
					Reference = Data.Text(row, "Reference"),
					FinancialYear = year,
					FinancialPeriod = period,
					InvoiceNumber = Data.Text(row, "Invoice"),
					EntryDate = date,
					InvoiceDate = Data.Text(row, "InvoiceDate").Length > 0 ? Data.Date(row, "InvoiceDate") : date,
					DueDate = Data.Date(row, "DueDate"),
					TotalAmount = amount,
					VatAmount = vat,
					ReductionAmount = Data.Number(row, "Discount"),
					NettAmount = amount - vat,
					Type = type.Length > 0 ? (CreditorDebtorEntryType)Enum.Parse(typeof(CreditorDebtorEntryType), type, true) : CreditorDebtorEntryType.Unknown
				};
				var creditorEntry = entry as CreditorEntry;
				if (creditorEntry != null) creditorEntry.CreditorID = Data.Text(row, relation);
				var debtorEntry = entry as DebtorEntry;
				if (debtorEntry != null) debtorEntry.DebtorID = Data.Text(row, relation);
				yield return entry;
			}
		}

		private IEnumerable<LedgerAccount> LedgerAccounts()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows("LedgerAccount"))
			{
				string type = Data.Text(row, "Type");
				yield return new LedgerAccount
				{
					EID = ++eid,
					ID = Data.Text(row, "ID"),
					Description = Data.Text(row, "Description"),
					Type = type.Length > 0 ? (LedgerAccountType)Enum.Parse(typeof(LedgerAccountType), type, true) : LedgerAccountType.Unknown,
					LeadReference = Data.Text(row, "Lead"),
					LeadCrossReference = Data.Text(row, "LeadCross")
				};
			}
		}

		private IEnumerable<Journal> Journals()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows("Journal"))
			{
				string type = Data.Text(row, "Type");
				yield return new Journal
				{
					EID = ++eid,
					ID = Data.Text(row, "ID"),
					Description = Data.Text(row, "Description"),
					Type = type.Length > 0 ? (JournalType)Enum.Parse(typeof(JournalType), type, true) : JournalType.Unknown,
					LedgerAccountID = Data.Text(row, "LedgerAccount")
				};
			}
		}

		/// <summary>
		/// The code and description of each dimension value of the company, by dimension number.
		/// </summary>
		private Dictionary<string, string> DimensionDescriptions()
		{
			var result = new Dictionary<string, string>();
			foreach (DataRow row in _company.Rows("Dimension"))
			{
				result[Data.Text(row, "Number") + "|" + Data.Text(row, "Code")] = Data.Text(row, "Description");
			}
			return result;
		}

		private IEnumerable<JournalEntry> JournalEntries()
		{
			string journal = Option("journal").ValueString.Trim();
			Dictionary<string, string> descriptions = DimensionDescriptions();
			int eid = 0;
			foreach (DataRow row in _company.Rows("JournalEntry"))
			{
				if (journal.Length > 0 && Data.Text(row, "Journal") != journal) continue;
				DateTime date = Data.Date(row, "Date");
				int year, period;
				FinancialPeriodOf(row, date, out year, out period);
				if (!EntryInRange(year, period, date)) continue;

				var entry = new JournalEntry
				{
					EID = ++eid,
					ID = Data.Text(row, "ID"),
					JournalID = Data.Text(row, "Journal"),
					LedgerAccountID = Data.Text(row, "Account"),
					FinancialYear = year,
					FinancialPeriod = period,
					EntryDate = date,
					EffectiveDate = Data.Text(row, "EffectiveDate").Length > 0 ? Data.Date(row, "EffectiveDate") : date,
					DocumentDate = Data.Text(row, "DocumentDate").Length > 0 ? Data.Date(row, "DocumentDate") : date,
					Description = Data.Text(row, "Description"),
					DebitAmount = Data.Number(row, "Debit"),
					CreditAmount = Data.Number(row, "Credit"),
					VATCode = Data.Text(row, "VATCode"),
					VATAmount = Data.Number(row, "VATAmount"),
					VATPercentage = Data.Text(row, "VATPercentage"),
					CreditorID = Data.Text(row, "Creditor"),
					DebtorID = Data.Text(row, "Debtor"),
					InvoiceNumber = Data.Text(row, "Invoice"),
					UserID = Data.Text(row, "User")
				};
				for (int number = 1; number <= 10; number++)
				{
					string code = Data.Text(row, "Dimension" + number);
					if (code.Length == 0) continue;
					string description;
					descriptions.TryGetValue(number + "|" + code, out description);
					entry.Dimensions.Add(new JournalEntryDimension { Dimension = number, ID = code, Value = code, Description = description ?? string.Empty });
				}
				yield return entry;
			}
		}

		private IEnumerable<JournalEntryDimension> Dimensions()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows("Dimension"))
			{
				string code = Data.Text(row, "Code");
				yield return new JournalEntryDimension
				{
					EID = ++eid,
					Dimension = Data.Int(row, "Number"),
					ID = code,
					Value = code,
					Description = Data.Text(row, "Description")
				};
			}
		}

		private IEnumerable<TaxCode> TaxCodes()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows("TaxCode"))
			{
				yield return new TaxCode
				{
					EID = ++eid,
					ID = Data.Text(row, "ID"),
					Description = Data.Text(row, "Description"),
					Percentage = (double)Data.Number(row, "Percentage"),
					LedgerAccountPayable = Data.Text(row, "Payable"),
					LedgerAccountReceivable = Data.Text(row, "Receivable")
				};
			}
		}

		private IEnumerable<User> Users()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows("User"))
			{
				var user = new User { EID = ++eid, ID = Data.Text(row, "ID"), Name = Data.Text(row, "Name") };
				foreach (string group in Data.Text(row, "Groups").Split(';'))
				{
					if (group.Trim().Length > 0) user.Groups.Add(group.Trim());
				}
				yield return user;
			}
		}

		private IEnumerable<UserGroup> UserGroups()
		{
			int eid = 0;
			foreach (DataRow row in _company.Rows("UserGroup"))
			{
				yield return new UserGroup { EID = ++eid, ID = Data.Text(row, "ID"), Name = Data.Text(row, "Name") };
			}
		}

		/// <summary>
		/// The company's periods within the selection's years and periods.
		/// </summary>
		private IEnumerable<Period> Periods()
		{
			foreach (Period period in _company.Periods)
			{
				if (InRange(period.FinancialYear, period.FinancialPeriod))
				{
					yield return period;
				}
			}
		}

		#endregion

		#region IDisposable

		/// <summary>
		/// Writes the log of what was read to "datafile-&lt;company&gt;.log" in the log folder, when
		/// one is given.
		/// </summary>
		public void Dispose()
		{
			string folder = Option("logfolder").ValueString.Trim();
			if (folder.Length == 0 || _log.Count == 0) return;

			string name = _company.ID;
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(c, '_');
			}
			var lines = new List<string>
			{
				"Data file: " + _company.File.FileName,
				"Company: " + _company.ID + " " + _company.Description,
				string.Format(CultureInfo.InvariantCulture, "Range: {0}/{1} through {2}/{3}", _selection.General.YearPeriodFirst.Year, _selection.General.YearPeriodFirst.Period,
				              LastYear, _selection.General.YearPeriodLast.Period)
			};
			lines.AddRange(_log);
			File.WriteAllLines(Path.Combine(folder, "datafile-" + name + ".log"), lines.ToArray());
			_log.Clear();
		}

		#endregion
	}
}
