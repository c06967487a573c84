using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a debitor entry
    /// </summary>
    public class DebtorEntry : CreditorDebtorEntry
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the debtor identifier
        /// </summary>
        public String DebtorID
        {
            get { return ID; }
            set { ID = value; }
        }
        #endregion
        #region -- Public Methods --

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The sell descriptor info</returns>
        public override String ToString()
        {
            return "D" + base.ToString();
        }

        /// <summary>
        /// Creates an DebtorEntry descriptor
        /// </summary>
        public DebtorEntry()
        {

        }
        /// <summary>
        /// Gets new instance of debtor entry initialized with default values
        /// </summary>
        public static readonly DebtorEntry Empty = new DebtorEntry();
        #endregion

    }

}
