using System;

namespace TALDAVIA.DC
{

    /// <summary>
    /// Represents a Creditor
    /// </summary>
    public class Creditor : CreditorDebtor
    {
        #region -- Construction --

        /// <summary>
        /// Creates a Creditor descriptor
        /// </summary>
        public Creditor()
            : base(CreditorDebtorType.Creditor)
        {
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The client info</returns>
        public override String ToString()
        {
            return "C!" + base.ToString();
        }

        /// <summary>
        /// Gets new instance of Creditor initialized with default values
        /// </summary>
        public static readonly Creditor Empty = new Creditor();
        #endregion
    }
}
