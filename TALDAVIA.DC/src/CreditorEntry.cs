using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a creditor entry
    /// </summary>
    public class CreditorEntry : CreditorDebtorEntry
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the creditor identifier
        /// </summary>
        public String CreditorID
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
            return "C" + base.ToString();
        }

        /// <summary>
        /// Creates an CreditorEntry descriptor
        /// </summary>
        public CreditorEntry()
        {

        }
        /// <summary>
        /// Gets new instance of sell entry entry initialized with default values
        /// </summary>
        public static readonly CreditorEntry Empty = new CreditorEntry();
        #endregion
    }
}
