using System;

namespace TALDAVIA.DC
{

    /// <summary>
    /// Represents a creditor account payable
    /// </summary>
    public class AccountPayable : AccountPayableReceivable
    {
        /// <summary>
        /// Gets or sets the creditor identifier
        /// </summary>
        public String CreditorID
        {
            get { return ID; }
            set { ID = value; }
        }

        #region -- Public Methods --

        /// <summary>
        /// Creates an account payable descriptor
        /// </summary>
        public AccountPayable()
            : base(AccountPayableReceivableType.AccountPayable)
        {

        }

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The sell descriptor info</returns>
        public override String ToString()
        {
            return "AP!" + base.ToString();
        }

        /// <summary>
        /// Gets new instance of account payable entry initialized with default values
        /// </summary>
        public static readonly AccountPayable Empty = new AccountPayable();

        #endregion
    }
}
