using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a debtor
    /// </summary>
    public class Debtor : CreditorDebtor
    {
        #region -- Construction --

        /// <summary>
        /// Creates a Debitor descriptor
        /// </summary>
        public Debtor()
            : base(CreditorDebtorType.Debtor)
        {
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The debitor info</returns>
        public override String ToString()
        {
            return "D!" + base.ToString();
        }

        /// <summary>
        /// Gets new instance of Debtor initialized with default values
        /// </summary>
        public static readonly Debtor Empty = new Debtor();

        #endregion
    }
}
