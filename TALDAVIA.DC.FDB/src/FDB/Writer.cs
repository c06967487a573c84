using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace TALDAVIA.DC.FDB
{
	/// <summary>
	/// Writes the records into one FDB archive: a zip with one encrypted file per kind of record,
	/// named by EntityFileName, and a plain AdmInfo.xml with the selection's metadata and a table
	/// per file. A line holds one record's settable scalar fields (an address's fields in line),
	/// separated by ';', numbers with the AdmInfo's decimal separator and dates as yyyy-MM-dd.
	/// </summary>
	public class Writer : DataWriter
	{
		private OutputStream _stream;
		private Info _info;
		private NumberFormatInfo _number_format;
		private StreamWriter _entity_writer;
		private Info.Table _table;
		private readonly List<object> _rights = new List<object>();
		private readonly List<object> _members = new List<object>();

		public override string FileExtension
		{
			get { return ".czr"; }
		}

		public override string Message
		{
			get { return string.Empty; }
		}

		public override DbTransaction BeginTransaction()
		{
			return new Transaction(this);
		}

		public override void Create(IList<IParameter> aParameters)
		{
			string fileName = string.Empty;
			string pathName = string.Empty;
			string password = string.Empty;
			string clientName = null;
			string clientNumber = null;

			foreach (IParameter parameter in aParameters)
			{
				switch (parameter.Name)
				{
					case "filename": fileName = parameter.ValueString; break;
					case "pathname": pathName = parameter.ValueString; break;
					case "password": password = parameter.ValueString; break;
					case "clientname": clientName = parameter.ValueString; break;
					case "clientnumber": clientNumber = parameter.ValueString; break;
				}
			}

			_info = Selection != null ? new Info(Selection.GetMetadata()) : new Info();
			_info.ZipFileName = fileName;
			_info.UseManualPassword = string.IsNullOrEmpty(password) ? "N" : "Y";
			_info.CustomerName = clientName ?? _info.CustomerName;
			_info.CustomerNumber = clientNumber ?? _info.CustomerNumber;
			_number_format = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
			_number_format.NumberDecimalSeparator = _info.DecimalSeparator;

			string file = Path.Combine(pathName, fileName);
			_stream = string.IsNullOrEmpty(password) ? new OutputStream(file) : new OutputStream(file, password);
		}

		public override void Open(string aConnectionString)
		{
			throw new NotSupportedException();
		}

		public override void Write(AccountPayable aAccountPayable, State aState)
		{
			WriteEntity(Entity.AccountPayable, aAccountPayable, aState);
		}

		public override void Write(AccountReceivable aAccountReceivable, State aState)
		{
			WriteEntity(Entity.AccountReceivable, aAccountReceivable, aState);
		}

		public override void Write(Creditor aCreditor, State aState)
		{
			WriteEntity(Entity.Creditor, aCreditor, aState);
		}

		public override void Write(CreditorEntry aCreditorEntry, State aState)
		{
			WriteEntity(Entity.CreditorEntry, aCreditorEntry, aState);
		}

		public override void Write(Debtor aDebtor, State aState)
		{
			WriteEntity(Entity.Debtor, aDebtor, aState);
		}

		public override void Write(DebtorEntry aDebtorEntry, State aState)
		{
			WriteEntity(Entity.DebtorEntry, aDebtorEntry, aState);
		}

		public override void Write(LedgerAccount aLedgerAccount, State aState)
		{
			WriteEntity(Entity.LedgerAccount, aLedgerAccount, aState);
		}

		public override void Write(JournalEntry aJournalEntry, State aState)
		{
			WriteEntity(Entity.JournalEntry, aJournalEntry, aState, aJournalEntry.DebitAmount, aJournalEntry.CreditAmount);
		}

		public override void Write(Journal aJournal, State aState)
		{
			WriteEntity(Entity.Journal, aJournal, aState);
		}

		public override void Write(JournalEntryDimension aJournalEntryDimension, State aState)
		{
			WriteEntity(Entity.JournalEntryDimension, aJournalEntryDimension, aState);
		}

		public override void Write(TaxCode aTaxCode, State aState)
		{
			WriteEntity(Entity.TaxCode, aTaxCode, aState);
		}

		/// <summary>
		/// Users go to Employee; their rights (Subject) and group memberships (UsergroupEmployee),
		/// each led by the user's ID, follow as files of their own when the users are closed.
		/// </summary>
		public override void Write(User aUser, State aState)
		{
			WriteEntity(Entity.User, aUser, aState);
			if (aState == State.Write)
			{
				foreach (UserRight right in aUser.Rights)
					_rights.Add(new object[] { aUser.ID, right });
				foreach (string group in aUser.Groups)
					_members.Add(new object[] { aUser.ID, group });
			}
			else if (aState == State.Close)
			{
				WriteEntities(Entity.UserRight, _rights);
				WriteEntities(Entity.UserGroupUser, _members);
			}
		}

		/// <summary>
		/// User groups go to Usergroup and their rights, led by the group's ID, to UsergroupSubject.
		/// </summary>
		public override void Write(UserGroup aUserGroup, State aState)
		{
			WriteEntity(Entity.UserGroup, aUserGroup, aState);
			if (aState == State.Write)
			{
				foreach (UserGroupRight right in aUserGroup.Rights)
					_rights.Add(new object[] { aUserGroup.ID, right });
			}
			else if (aState == State.Close)
			{
				WriteEntities(Entity.UserGroupRight, _rights);
			}
		}

		/// <summary>
		/// An FDB archive has no file for periods; the period range is in AdmInfo's FinancialPeriod.
		/// </summary>
		public override void Write(Period aPeriod, State aState)
		{
		}

		public override void WriteStream(Stream aInputStream, string aOutputFileName)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && _stream != null)
			{
				using (XmlWriter writer = XmlWriter.Create(_stream.CreateSubStream(EntityFileName.Get(Entity.AdmInfo, false), false), new XmlWriterSettings { Indent = true, CloseOutput = true }))
				{
					_info.Save(writer);
				}
				_stream.Close();
				_stream = null;
			}
			base.Dispose(aDisposing);
		}

		private void WriteEntity(Entity aEntity, object aRecord, State aState, decimal aDebit = 0, decimal aCredit = 0)
		{
			switch (aState)
			{
				case State.Open:
					_table = new Info.Table { Name = Path.GetFileNameWithoutExtension(EntityFileName.Get(aEntity, true)) };
					_entity_writer = new StreamWriter(_stream.CreateSubStream(EntityFileName.Get(aEntity, true), true));
					break;

				case State.Write:
					_entity_writer.WriteLine(string.Join(";", Fields(aRecord)));
					_table.RecordCount += 1;
					_table.TotalDebit += aDebit;
					_table.TotalCredit += aCredit;
					break;

				case State.Close:
					if (_entity_writer != null)
					{
						_entity_writer.Close();
						_entity_writer = null;
						_info.ExportedTables.Add(_table);
					}
					break;
			}
		}

		private void WriteEntities(Entity aEntity, List<object> aRecords)
		{
			WriteEntity(aEntity, null, State.Open);
			foreach (object record in aRecords)
				WriteEntity(aEntity, record, State.Write);
			WriteEntity(aEntity, null, State.Close);
			aRecords.Clear();
		}

		private IEnumerable<string> Fields(object aRecord)
		{
			if (aRecord == null || IsScalar(aRecord.GetType()))
			{
				yield return Format(aRecord);
			}
			else if (aRecord is object[])
			{
				foreach (object part in (object[])aRecord)
					foreach (string field in Fields(part))
						yield return field;
			}
			else
			{
				foreach (PropertyInfo property in aRecord.GetType().GetProperties())
				{
					if (property.CanWrite && (IsScalar(property.PropertyType) || property.PropertyType == typeof(Address)))
						foreach (string field in Fields(property.GetValue(aRecord, null)))
							yield return field;
				}
			}
		}

		private static bool IsScalar(Type aType)
		{
			return aType.IsPrimitive || aType.IsEnum || aType == typeof(string) || aType == typeof(decimal) || aType == typeof(DateTime);
		}

		private string Format(object aValue)
		{
			if (aValue is DateTime)
				return ((DateTime)aValue).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			if (aValue is IFormattable && !(aValue is Enum))
				return ((IFormattable)aValue).ToString(null, _number_format);
			return Convert.ToString(aValue, CultureInfo.InvariantCulture);
		}
	}
}
