using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents tax code
    /// </summary>
    public class TaxCode : Entity<Int32>
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the tax code identifier
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Gets or sets the tax code descritor
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the ledger account payable identifier which will be used in the journal
        /// entry
        /// </summary>
        public String LedgerAccountPayable { get; set; }

        /// <summary>
        /// Gets or sets the ledger account receivable identifier which will be used in the journal
        /// entry
        /// </summary>
        public String LedgerAccountReceivable { get; set; }

        /// <summary>
        /// Gets or sets the tax percentage value
        /// </summary>
        public Double Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                if (value < 0.0 || value > 100)
                    throw new ArgumentException();
                _percentage = value;
            }
        }
        #endregion
        #region -- Construction --

        /// <summary>
        /// Creates a TaxCode descriptor
        /// </summary>
        public TaxCode()
        {
            ID = String.Empty;
            Description = String.Empty;
            LedgerAccountPayable = String.Empty;
            LedgerAccountReceivable = String.Empty;
            this.Percentage = 0;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aTaxCode">TaxCode descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(TaxCode aTaxCode)
        {
            return ID.Equals(aTaxCode.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is TaxCode))
                return false;
            return (Equals(aObject as TaxCode));
        }

        /// <summary>
        /// Overrides the base class GetHashCode() method
        /// </summary>
        /// <returns>Bash code for the TaxCode</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The TaxCode info</returns>
        public override String ToString()
        {
            return ID + ":" + Description;
        }

        /// <summary>
        /// Gets new instance of TaxCode initialized with default values
        /// </summary>
        public static readonly TaxCode Empty = new TaxCode();
        #endregion

        #region -- Private/Protected Members --

        private Double _percentage;

        #endregion
    }
}
