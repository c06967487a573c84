using System;
using System.Data;
using System.Data.Common;

namespace TALDAVIA.DC
{
    /// <summary>
    /// The transaction a file writer returns from BeginTransaction: records go to the file as they
    /// are written, so Commit has nothing left to do and a rollback cannot be had.
    /// </summary>
    public class Transaction : DbTransaction
    {
        private readonly DataWriter _writer;

        public Transaction(DataWriter writer)
        {
            _writer = writer;
        }

        public override IsolationLevel IsolationLevel
        {
            get { return IsolationLevel.Unspecified; }
        }

        protected override DbConnection DbConnection
        {
            get { return null; }
        }

        public override void Commit()
        {
        }

        public override void Rollback()
        {
            throw new NotSupportedException();
        }
    }
}
