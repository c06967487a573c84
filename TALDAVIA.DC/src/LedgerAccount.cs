using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a ledger account
    /// </summary>
    public class LedgerAccount : Entity<Int32>
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the ledger account identifier
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Gets or sets the ledger account descriptor
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Type of ledger account
        /// </summary>
        public LedgerAccountType Type { get; set; }
        /// <summary>
        /// Lead reference code of ex. BAS480, NL, N01, non dutch numbers
        /// </summary>
        public String LeadReference { get; set; }

        /// <summary>
        /// Lead cross reference code, lead reference of ex. BAS480, NL, N01, non dutch numbers
        /// </summary>
        public String LeadCrossReference { get; set; }

        #endregion
        #region -- Construction --

        /// <summary>
        /// Creates a LedgerAccount descriptor
        /// </summary>
        public LedgerAccount()
        {
            ID = String.Empty;
            Description = String.Empty;
            Type = LedgerAccountType.Unknown;
            LeadReference = String.Empty;
            LeadCrossReference = String.Empty;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aLedgerAccount">Ledger descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(LedgerAccount aLedgerAccount)
        {
            return ID.Equals(aLedgerAccount.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is LedgerAccount))
                return false;
            return (Equals(aObject as LedgerAccount));
        }

        /// <summary>
        /// Overrides the base class GetHashCode() method
        /// </summary>
        /// <returns>Bash code for the ledger account</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The ledger account info</returns>
        public override String ToString()
        {
            return ID + ":" + Description;
        }

        /// <summary>
        /// Gets new instance of LedgerAccount initialized with default values
        /// </summary>
        public static readonly LedgerAccount Empty = new LedgerAccount();
        #endregion
    }

}
