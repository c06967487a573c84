using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a creditor or debtor entry
    /// </summary>
    public class CreditorDebtorEntry : Entity<Int32>
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry identifier
        /// </summary>
        protected String ID { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry descriptor
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the journal identifier
        /// </summary>
        public String JournalID { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry user identifier
        /// </summary>
        public String UserID { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry reference
        /// </summary>
        public String Reference { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry financial year
        /// </summary>
        public Int32 FinancialYear { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry financial period
        /// </summary>
        public Int32 FinancialPeriod { get; set; }

        /// <summary>
        /// Gets or sets the invoice number identifier. The length should be no
        /// longer than 8 characters
        /// </summary>
        public String InvoiceNumber { get; set; }

        /// <summary>
        /// Gets or sets the the creditor invoice due date
        /// </summary>
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry entry date
        /// </summary>
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Gets or sets the the creditor invoice date
        /// </summary>
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry total amount (VAT inlcuded)
        /// </summary>
        public Decimal TotalAmount { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry VAT amount
        /// </summary>
        public Decimal VatAmount { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry discount amount
        /// </summary>
        public Decimal ReductionAmount { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry nett amount
        /// </summary>
        public Decimal NettAmount { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtorEntry type
        /// </summary>
        public CreditorDebtorEntryType Type { get; set; }

        #endregion
        #region -- Construction --

        /// <summary>
        /// Creates a CreditorDebtorEntry descriptor
        /// </summary>
        public CreditorDebtorEntry()
        {
            ID = String.Empty;
            Description = String.Empty;
            JournalID = String.Empty;
            UserID = String.Empty;
            Reference = String.Empty;
            FinancialYear = -1;
            FinancialPeriod = -1;
            InvoiceNumber = String.Empty;
            DueDate = DateTime.MinValue;
            EntryDate = DateTime.MinValue;
            InvoiceDate = DateTime.MinValue;
            Type = CreditorDebtorEntryType.Unknown;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aEntry">Creditor or Debtor entry descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(CreditorDebtorEntry aEntry)
        {
            return ID.Equals(aEntry.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is CreditorDebtorEntry))
                return false;
            return (Equals(aObject as CreditorDebtorEntry));
        }

        /// <summary>
        /// Overrides the base class GetHashCode() method
        /// </summary>
        /// <returns>Bash code for the creditor</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The user info</returns>
        public override String ToString()
        {
            return ID + ":" + InvoiceNumber + "$" + TotalAmount;
        }
        #endregion
    }
}
