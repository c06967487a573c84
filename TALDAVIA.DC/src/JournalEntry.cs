using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a journal entry
    /// </summary>
    public class JournalEntry : Entity<Int32>
    {
        #region -- Attributes --

        private List<JournalEntryDimension> _dimensions;
        #endregion

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the journal entry identifier
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Gets or sets the journal entry credit amount
        /// </summary>
        public Decimal CreditAmount { get; set; }

        /// <summary>
        /// Gets or sets the journal entry debit amount
        /// </summary>
        public Decimal DebitAmount { get; set; }

        /// <summary>
        /// Gets or sets the journal entry financial year
        /// </summary>
        public Int32 FinancialYear { get; set; }

        /// <summary>
        /// Gets or sets the journal entry financial period
        /// </summary>
        public Int32 FinancialPeriod { get; set; }

        /// <summary>
        /// Gets or sets the journal entry descriptor
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the journal identifier
        /// </summary>
        public String JournalID { get; set; }

        /// <summary>
        /// Gets or sets the ledger account identifier
        /// </summary>
        public String LedgerAccountID { get; set; }

        /// <summary>
        /// Gets or sets the journal entry date
        /// </summary>
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Gets or sets the journal entry effective date
        /// </summary>
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// Gets or sets the journal entry document date
        /// </summary>
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Gets or sets the creditor identifier
        /// </summary>
        public String CreditorID { get; set; }

        /// <summary>
        /// Gets or sets the debtor identifier
        /// </summary>
        public String DebtorID { get; set; }

        /// <summary>
        /// Gets or sets the journal entry invoice number/identifier
        /// </summary>
        public String InvoiceNumber { get; set; }

        /// <summary>
        /// Gets or sets the user identifier
        /// </summary>
        public String UserID { get; set; }

        /// <summary>
        /// Gets or sets the journal entry invoice VAT amount
        /// </summary>
        public Decimal VATAmount { get; set; }

        /// <summary>
        /// Gets or sets the journal entry VAT code
        /// </summary>
        public String VATCode { get; set; }

        /// <summary>
        /// Gets or sets the journal entry VAT percentage
        /// </summary>
        public String VATPercentage { get; set; }

        /// <summary>
        /// Gets the list of journal entry dimensions
        /// </summary>
        public IList<JournalEntryDimension> Dimensions
        {
            get
            {
                if (_dimensions == null)
                    _dimensions = new List<JournalEntryDimension>();
                return _dimensions;
            }
        }
        #endregion

        #region -- Construction --

        /// <summary>
        /// Creates a JournalEntry descriptor
        /// </summary>
        public JournalEntry()
        {
            ID = String.Empty;
            FinancialYear = -1;
            FinancialPeriod = -1;
            Description = String.Empty;
            JournalID = String.Empty;
            LedgerAccountID = String.Empty;
            EntryDate = DateTime.MinValue;
            EffectiveDate = DateTime.MinValue;
            CreditorID = String.Empty;
            DebtorID = String.Empty;
            InvoiceNumber = String.Empty;
            VATCode = String.Empty;
            VATPercentage = String.Empty;
            UserID = String.Empty;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aEntry">JournalEntry descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(JournalEntry aEntry)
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
            if (false == (aObject is JournalEntry))
                return false;
            return (Equals(aObject as JournalEntry));
        }

        /// <summary>
        /// Overrides the base class GetHashCode() method
        /// </summary>
        /// <returns>Bash code for the client</returns>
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
            return ID + ":" + LedgerAccountID + "#" + (DebitAmount - CreditAmount);
        }

        public static JournalEntry Empty = new JournalEntry();

        #endregion
    }
}
