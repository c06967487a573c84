/*
 * Reads each selected kind of accounting record from a company's reader and streams it into a
 * DataWriter, reporting progress through a callback. Import first logs the connector, version and
 * parameters, then opens a reader through company.Import. It then runs one section per selected
 * EntitySelectionFlags bit, in a fixed order: open the writer for that kind, write every record
 * inside a transaction, commit, report counts and close. A failing section marks the run
 * unsuccessful, but later sections still run. Once the connection's ImportCancelled flag is set,
 * the remaining selected sections are skipped and their names are gathered in _notExtracted for
 * the closing message and the return value.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
	/// <summary>
	/// Importer implementation provides interface to facilitate data import from companies and organizations.
	/// </summary>
	public class Importer : IDisposable
	{
		#region Private data

		/// <summary>
		/// Comma-separated names of selected kinds that were skipped because of cancellation.
		/// NotExtracted fills it, and the end of Import reads it to build the cancel message and
		/// the result.
		/// </summary>
		private string _notExtracted = string.Empty;
		/// <summary>
		/// Owned by this importer: Dispose(true) disposes it, and both Dispose paths then set it to
		/// null. Create, Open and Import therefore need an importer that has not been disposed.
		/// </summary>
		private DataWriter _writer;

		#endregion

		#region Construction

		/// <summary>
		/// Construct <c>Importer</c> implementation.
		/// </summary>
		/// <param name="writer">The data writer that stores the imported entities.</param>
		public Importer(DataWriter writer)
		{
			// Rejecting null here is what lets Create, Open and Import use _writer without checks
			// until Dispose clears it.
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			_writer = writer;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Closes the connection to the data store.
		/// </summary>
		public void Close()
		{
			// The guard lets Close run after Dispose has nulled the writer. Close leaves the field
			// assigned; only Dispose releases the writer.
			if (_writer != null)
			{
				_writer.Close();
			}
		}

		/// <summary>
		/// Create the entities for the data store.
		/// </summary>
		/// <param name="parameters">Collection of parameters required to create the data store.</param>
		public void Create(IList<IParameter> parameters)
		{
			// Passes the parameters straight to the writer; the importer adds no validation of its
			// own.
			_writer.Create(parameters);
		}

		/// <summary>
		/// Import data into a data store.
		/// </summary>
		/// <param name="progressCallback">A ImportProgressCallback providing the callback mechanisme.</param>
		public bool Import(ISelection selection, ImportProgressCallback progressCallback)
		{
			// Only the selection is checked; a null callback is replaced below rather than
			// rejected.
			if (selection == null)
			{
				throw new ArgumentNullException("selection");
			}

			// Only a Connection instance can have its ImportCancelled flag reset. The flag and the
			// list of skipped kinds are reset first so that a cancellation left over from an
			// earlier run does not skip every section of this one. The sections below re-read it
			// before each kind, so a cancel set while the run is in progress takes effect at the
			// next section boundary.
			var connection = selection.Company.Connection;
			if (connection is Connection && connection.ImportCancelled)
			{
				((Connection)connection).ImportCancelled = false;
			}
			_notExtracted = string.Empty;
			// The replacement accepts every report and returns true. Import never inspects the
			// callback's return value, so the replacement only spares null checks at each Invoke.
			if (progressCallback == null)
			{
				// no call back specified, created dummy
				progressCallback = delegate { return true; };
			}

			// keep track of succesfull extraction of selected entities
			var succesfull = true;
			// The outer try catches failures outside the per-kind sections, such as opening the
			// reader, and reports them as a run that extracted nothing. The finally sends the (-1,
			// -1) finishing report on every exit.
			try
			{
				// extract data from company/organization
				var company = selection.Company;
				progressCallback.Invoke(0, 0, "Connector: " + company.Connection.Connector.Description + " (" + company.Connection.Connector.Version + ")", null, false);
				if (company.Connection.Version != string.Empty)
				{
					progressCallback.Invoke(0, 0, " > version=" + company.Connection.Version, null, false);
				}
				// A case-insensitive prefix test on the package name decides whether the auditfile
				// version line is shown. The suffix is '.X' only for version 3 and '.0' otherwise;
				// the int is concatenated with it, so 3 prints '3.X' and 2 prints '2.0'.
				if (company.Connection.Connector.Package.ToLowerInvariant().StartsWith("auditfile"))
				{
					var auditFileVersion = ".0";
					if (selection.Company.AuditfileVersion == 3)
					{
						auditFileVersion = ".X";
					}
					progressCallback.Invoke(0, 0, " > Auditfile version=" + (selection.Company.AuditfileVersion + auditFileVersion), null, false);
				}
				progressCallback.Invoke(0, 0, "Parameters: ", null, false);
				// SelectParameter returns true for every parameter, so the filter that actually
				// applies is the connector's IsParameterGroupActive check on the parameter's
				// group.
				foreach (var parameter in selection.Parameters)
				{
					if (!Parameter.SelectParameter(selection.Entities, parameter))
						continue;
					var name = parameter.Name;
					var value = parameter.ValueString;
					// Password values become one asterisk per character, so 'secret' is logged as
					// '******' and only its length shows.
					if (parameter.Type == ParameterType.Password)
					{
						value = new string('*', value.Length);
					}
					if (company.Connection.Connector.IsParameterGroupActive(parameter.Group, company.Connection, company, selection))
						progressCallback.Invoke(0, 0, " > " + name + "=" + value, null, false);
				}
				// The reader is disposed when every section has run or when an exception leaves
				// the block.
				using (var reader = company.Import(selection, progressCallback))
				{
					progressCallback.Invoke(0, 0, "Company: " + company.Description + ", " + company.Location, null, false);
					progressCallback.Invoke(25, 0, "Reading entities", null, false);
					// Every section reports this same fixed value as its first progress argument;
					// it is never advanced between kinds.
					var percentage = 37;
					// Each section below repeats one pattern in a fixed order. It tests the flag
					// with a full-mask comparison, and if cancelled it records the kind and skips
					// it. Otherwise it announces the kind by writing its Empty instance with
					// State.Open, writes all records in one transaction, commits, and reports the
					// count and any writer message. It always sends State.Close in a finally, even
					// when reading or writing throws.
					if ((selection.Entities & EntitySelectionFlags.AccountsPayable) == EntitySelectionFlags.AccountsPayable)
					{
						// Cancellation is checked only here, before the kind starts, and not
						// inside the record loop below.
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing accounts payable", null, false);
							try
							{
								_writer.Write(AccountPayable.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var accountPayable in reader.ReadAccountsPayable())
										{
											// The pre-increment counts the record before the test,
											// so a tick goes out at records 100, 200, 300 and so
											// on. A kind with 99 records sends none.
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(accountPayable, DataWriter.State.Write);
										}
										// Commit is reached only after the whole enumeration and
										// every Write have succeeded. If either throws, the
										// transaction is disposed without this call, and control
										// passes through the finally to the catch below.
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										// The writer's Message is read after the commit and shown
										// only when it is not empty.
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									// Closing with the kind's Empty instance also runs after an
									// exception, so each opened kind is closed before the next
									// kind begins.
									_writer.Write(AccountPayable.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								// A failure affects only this kind: the flag makes the final
								// result false and the error is reported with the exception, but
								// the following kinds are still processed.
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Accounts payable error occured: ", exception, false);
							}
						}
						else
						{
							// Records this kind so that the closing cancel message can name it.
							NotExtracted(EntitySelectionFlags.AccountsPayable);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.AccountsReceivable) == EntitySelectionFlags.AccountsReceivable)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing accounts receivable", null, false);
							try
							{
								_writer.Write(AccountReceivable.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var accountReceivable in reader.ReadAccountsReceivable())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(accountReceivable, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(AccountReceivable.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Accounts receivable error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.AccountsReceivable);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.Creditors) == EntitySelectionFlags.Creditors)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing creditors", null, false);
							try
							{
								_writer.Write(Creditor.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var creditor in reader.ReadCreditors())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(creditor, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(Creditor.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Creditors error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.Creditors);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.CreditorEntries) == EntitySelectionFlags.CreditorEntries)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing creditor entries", null, false);
							try
							{
								_writer.Write(CreditorEntry.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var creditorEntry in reader.ReadCreditorEntries())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(creditorEntry, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(CreditorEntry.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Creditor entries error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.CreditorEntries);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.Debtors) == EntitySelectionFlags.Debtors)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing debtors", null, false);
							try
							{
								_writer.Write(Debtor.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var debtor in reader.ReadDebtors())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(debtor, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(Debtor.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Debtors error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.Debtors);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.DebtorEntries) == EntitySelectionFlags.DebtorEntries)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing debtor entries", null, false);
							try
							{
								_writer.Write(DebtorEntry.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var debtorEntry in reader.ReadDebtorEntries())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(debtorEntry, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(DebtorEntry.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Debtor entries error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.DebtorEntries);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.LedgerAccounts) == EntitySelectionFlags.LedgerAccounts)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing ledger accounts", null, false);
							try
							{
								_writer.Write(LedgerAccount.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var ledgerAccount in reader.ReadLedgerAccounts())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(ledgerAccount, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(LedgerAccount.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Ledger accounts error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.LedgerAccounts);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.JournalEntries) == EntitySelectionFlags.JournalEntries)
					{
						if (!connection.ImportCancelled)
						{
							// Running totals over every journal entry read. Decimal sums keep the
							// amounts exact, so the balance test below needs no tolerance.
							decimal totalDebit = 0;
							decimal totalCredit = 0;
							progressCallback.Invoke(percentage, 0, "Processing journal entries", null, false);
							try
							{
								// Journal entries and their dimensions are written in separate
								// sections with separate transactions, so one can commit while the
								// other fails.
								_writer.Write(JournalEntry.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var journalEntry in reader.ReadJournalEntries())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											totalDebit += journalEntry.DebitAmount;
											totalCredit += journalEntry.CreditAmount;
											_writer.Write(journalEntry, DataWriter.State.Write);
										}
										transaction.Commit();
										// The balance check only labels the count line; entries
										// are committed whether or not the totals match. Example:
										// debits of 150.00 and 50.00 against one credit of 200.00
										// give a difference of 0 and '(in balance)', while a
										// credit of 199.99 gives '(not in balance!)'.
										if (totalDebit - totalCredit == 0)
											progressCallback.Invoke(percentage, 0, RecordsProcessed(count) + " (in balance)", null, false);
										else
											progressCallback.Invoke(percentage, 0, RecordsProcessed(count) + " (not in balance!)", null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(JournalEntry.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Journal entries error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.JournalEntries);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.Journals) == EntitySelectionFlags.Journals)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing journals", null, false);
							try
							{
								_writer.Write(Journal.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var journal in reader.ReadJournals())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(journal, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(Journal.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Journals error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.Journals);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.JournalEntryDimensions) == EntitySelectionFlags.JournalEntryDimensions)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing dimensions", null, false);
							try
							{
								_writer.Write(JournalEntryDimension.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										// One counter per configured dimension name, with index 0
										// for dimension 1. The loop below zeroes them, which array
										// creation has already done.
										var dimensionCounters = new int[company.DimensionNames.Count];
										for (var i = 0; i < company.DimensionNames.Count; ++i)
										{
											dimensionCounters[i] = 0;
										}
										foreach (var journalEntryDimension in reader.ReadJournalEntryDimensions())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											// Dimension numbers are 1-based: an entry with
											// Dimension 2 increments dimensionCounters[1]. A value
											// of 0, or one above the number of dimension names,
											// throws IndexOutOfRangeException, which fails this
											// whole kind before its commit.
											dimensionCounters[journalEntryDimension.Dimension - 1]++;
											_writer.Write(journalEntryDimension, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										for (var i = 0; i < company.DimensionNames.Count; ++i)
										{
											// After the total, one line per dimension name gives
											// that dimension's own count. These lines use the same
											// (0, 1) arguments as the 100-record ticks.
											progressCallback.Invoke(0, 1, DimensionsProcessed(dimensionCounters[i], company.DimensionNames[i]), null, false);
										}
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(JournalEntryDimension.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Dimensions error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.JournalEntryDimensions);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.TaxCodes) == EntitySelectionFlags.TaxCodes)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing tax codes", null, false);
							try
							{
								_writer.Write(TaxCode.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var taxCode in reader.ReadTaxCodes())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(taxCode, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(TaxCode.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Tax codes error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.TaxCodes);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.UserNames) == EntitySelectionFlags.UserNames)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing users", null, false);
							try
							{
								_writer.Write(User.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var user in reader.ReadUsers())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(user, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(User.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Users error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.UserNames);
						}
					}
					if ((selection.Entities & EntitySelectionFlags.Periods) == EntitySelectionFlags.Periods)
					{
						if (!connection.ImportCancelled)
						{
							progressCallback.Invoke(percentage, 0, "Processing periods", null, false);
							try
							{
								_writer.Write(Period.Empty, DataWriter.State.Open);
								try
								{
									using (var transaction = _writer.BeginTransaction())
									{
										var count = 0;
										foreach (var period in reader.ReadPeriods())
										{
											if (++count % 100 == 0)
											{
												progressCallback.Invoke(0, 1, string.Empty, null, false);
											}
											_writer.Write(period, DataWriter.State.Write);
										}
										transaction.Commit();
										progressCallback.Invoke(percentage, 0, RecordsProcessed(count), null, false);
										var message = _writer.Message;
										if (!string.IsNullOrEmpty(message))
										{
											progressCallback.Invoke(percentage, 0, message, null, false);
										}
									}
								}
								finally
								{
									_writer.Write(Period.Empty, DataWriter.State.Close);
								}
							}
							catch (Exception exception)
							{
								succesfull = false;
								progressCallback.Invoke(0, 0, "ERROR: Periods error occured: ", exception, false);
							}
						}
						else
						{
							NotExtracted(EntitySelectionFlags.Periods);
						}
					}
					// complete
					if (!succesfull)
					{
						// This summary error appears once if any kind failed, in addition to each
						// kind's own error line.
						progressCallback.Invoke(0, 0, "ERROR: Not all selected entities were successfully extracted", null, false);
					}
					// The cancel messages appear only when cancellation actually left a selected
					// kind unprocessed. A cancel set after the last section has started leaves
					// _notExtracted empty and is not reported.
					if (connection.ImportCancelled && _notExtracted.Trim().Length > 0)
					{
						progressCallback.Invoke(0, 0, "CANCEL: Not all selected entities were successfully extracted due to cancellation of the extraction", null, false);
						progressCallback.Invoke(0, 0, string.Format("CANCEL: Therefore the following entities were not extracted: {0}", _notExtracted), null, false);
					}
					// The result is true only when no kind failed and cancellation skipped
					// nothing. Example: if all kinds succeed but the flag is set during ledger
					// accounts, journal entries and later selected kinds are skipped and recorded,
					// and false is returned. If the flag is set during periods, nothing is skipped
					// and true is returned.
					return succesfull && (!connection.ImportCancelled || !(_notExtracted.Trim().Length > 0));
				}
			}
			catch (Exception exception)
			{
				// Reached when setup, opening the reader or anything outside the per-kind catches
				// throws.
				succesfull = false;
				progressCallback.Invoke(0, 0, "ERROR: an exception occured, therefore no entities were extracted: ", exception, false);
				return succesfull;
			}
			finally
			{
				// Runs after the return value has been determined, so this is the last report of
				// every Import call that passed the null check.
				progressCallback.Invoke(-1, -1, "Finalizing import.", null, false);
			}
		}

		/// <summary>
		/// Open the connection to the data store.
		/// </summary>
		/// <param name="connectionString">A string that contains settings for the data connection.</param>
		public void Open(string connectionString)
		{
			// Null is rejected here; any other string, including an empty one, goes to the writer
			// unchanged.
			if (connectionString == null)
			{
				throw new ArgumentNullException("connectionString");
			}
			_writer.Open(connectionString);
		}
		
		/// <summary>
		/// The count line shared by all kinds: a count of 250 gives '+ : 250 records processed'.
		/// </summary>
		string RecordsProcessed(int count)
		{
			return string.Format("+ : {0} records processed", count);
		}

		/// <summary>
		/// An indented per-dimension line with the dimension name before its count.
		/// </summary>
		string DimensionsProcessed(int count, string dimName)
		{
			return string.Format("   >    {0} : {1} records processed", dimName, count);
		}

		/// <summary>
		/// Builds a comma-separated list: the first call appends only the flag name, and later
		/// calls add ', ' first, so JournalEntries then Periods gives 'JournalEntries, Periods'.
		/// String concatenation turns the enum into its name.
		/// </summary>
		void NotExtracted(EntitySelectionFlags notExtracted)
		{
			if (_notExtracted.Length > 0)
			{
				_notExtracted += ", ";
			}
			_notExtracted += notExtracted;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Destruct <c>Importer</c> implementation.
		/// </summary>
		~Importer()
		{
			// The finalizer path passes false, so it only drops the reference and never calls into
			// the writer.
			Dispose(false);
		}

		#endregion

		#region IDisposable

		public void Dispose()
		{
			// Because the writer is disposed first and finalization is then suppressed, the
			// finalizer does not run for an importer that was disposed explicitly.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// True disposes the writer; false only clears the reference. A second call finds _writer
		/// null and does nothing more.
		/// </summary>
		public void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_writer != null)
				{
					_writer.Dispose();
				}
			}
			_writer = null;
		}

		#endregion
	}
}
