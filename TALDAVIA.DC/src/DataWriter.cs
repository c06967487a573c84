using System;
using System.IO;
using System.Collections.Generic;
using System.Data.Common;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a receiver of records, i.e. master and detail entities
    /// </summary>
    public abstract class DataWriter : IDisposable
    {
        #region -- Public Properties --

        /// <summary>
        /// Gets or sets selection
        /// </summary>
        public ISelection Selection { get; set; }

        /// <summary>
        /// Gets database parameters
        /// </summary>
        public virtual IEnumerable<IParameter> Parameters
        {
            get { yield break; }
        }

        /// <summary>
        /// The file extension to be used for generation of available files
        /// </summary>
        public abstract string FileExtension { get; }

        /// <summary>
        /// Gets number of processed files
        /// </summary>
        public long FileCount { get; set; }

        /// <summary>
        /// Gets processed number of file lines (if file is not csv) or the number of file lines available, that has been processed
        /// </summary>
        public long LineCount { get; set; }

        public abstract string Message { get; }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Begins a transaction when supported
        /// </summary>
        public abstract DbTransaction BeginTransaction();

        public abstract void Create(IList<IParameter> parameters);

        /// <summary>
        /// Opens a new database with a connection string specified by the variable
        /// </summary>
        /// <param name="connectionString">The connection string to a database</param>
        public abstract void Open(string connectionString);

        public abstract void Write(AccountPayable accountPayable, State state);

        public abstract void Write(AccountReceivable accountReceivable, State state);

        public abstract void Write(Creditor creditor, State state);

        public abstract void Write(CreditorEntry creditorEntry, State state);

        public abstract void Write(Debtor debtor, State state);

        public abstract void Write(DebtorEntry debtorEntry, State state);

        public abstract void Write(LedgerAccount ledgerAccount, State state);

        public abstract void Write(JournalEntry journalEntry, State state);

        public abstract void Write(Journal journal, State state);

        public abstract void Write(JournalEntryDimension journalEntryDimension, State state);

        public abstract void Write(TaxCode taxCode, State state);

        public abstract void Write(User user, State state);

        public abstract void Write(UserGroup userGroup, State state);

        public abstract void Write(Period period, State state);

        public abstract void WriteStream(Stream inputStream, string outputFileName);

        /// <summary>
        /// Writes the content of a file into output file
        /// </summary>
        /// <param name="inputFileName">Input (source) file name</param>
        /// <param name="outputFileName">Output (destination) file name</param>
        public void WriteStream(string inputFileName, string outputFileName)
        {
            using (BufferedStream fs = new BufferedStream(new FileStream(inputFileName, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                WriteStream(fs, outputFileName);
            }
        }

        /// <summary>
        /// Release allocated resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region -- Protected Methods --

        /// <summary>
        /// Release allocated resources by the data commiter
        /// </summary>
        /// <param name="disposing">True, to release both managed and unmanaged resources;
        /// False, to release only unmanaged resources</param>
        protected virtual void Dispose(bool disposing)
        {
            Selection = null;
        }
        /// <summary>
        /// Closes the database file
        /// </summary>

        public virtual void Close()
        {
            this.Dispose();
        }

        #endregion

        #region -- Enum --

        public enum State
        {
            Open,
            Write,
            Close,
            // The names the writers read: the same states, hence the same values
            Initialization = Open,
            Entity = Write,
            Termination = Close
        }

        #endregion
    }
}
