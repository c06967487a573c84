using System;

namespace TALDAVIA.DC
{

    /// <summary>
    /// Represents account receivable
    /// </summary>
    public class AccountReceivable : AccountPayableReceivable
    {
        /// <summary>
        /// Gets or sets the debtor identifier
        /// </summary>
        public String DebtorID
        {
            get { return ID; }
            set { ID = value; }
        }

        #region -- Public Methods --

        /// <summary>
        /// Creates an account receivable descriptor
        /// </summary>
        public AccountReceivable()
            : base(AccountPayableReceivableType.AccountReceivable)
        {

        }

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The sell descriptor info</returns>
        public override String ToString()
        {
            return "AR!" + base.ToString();
        }

        /// <summary>
        /// Gets new instance of account receivable entry initialized with default values
        /// </summary>
        public static readonly AccountReceivable Empty = new AccountReceivable();

        #endregion

    }

}
