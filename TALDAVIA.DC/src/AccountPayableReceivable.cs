using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents the user account payable/account receivable
    /// </summary>
    public class AccountPayableReceivable : Entity<Int32>
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the creditor/debtor identifier
        /// </summary>
        protected String ID { get; set; }

        /// <summary>
        /// Gets the account payable/account receivable type
        /// </summary>
        public AccountPayableReceivableType Type { get; private set; }

        /// <summary>
        /// Gets or sets the AP/AR financial year
        /// </summary>
        public Int32 FinancialYear { get; set; }

        /// <summary>
        /// Gets or sets the AP/AR financial period
        /// </summary>
        public Int32 FinancialPeriod { get; set; }

        /// <summary>
        /// Gets or sets the AP/AR descriptor
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets invoice amount including VAT
        /// </summary>
        public Decimal InvoiceAmount { get; set; }

        /// <summary>
        /// Gets or sets invoice open amount including VAT
        /// </summary>
        public Decimal InvoiceOpenAmount { get; set; }

        /// <summary>
        /// Gets or sets the AP/AR invoice VAT amount
        /// </summary>
        public Decimal InvoiceVatAmount { get; set; }

        /// <summary>
        /// Gets or sets invoice number
        /// </summary>
        public String InvoiceNumber { get; set; }

        /// <summary>
        /// Gets or sets invoice date
        /// </summary>
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Gets or sets invoice due date
        /// </summary>
        public DateTime InvoiceDueDate { get; set; }

        /// <summary>
        /// Gets or sets invoice currency code
        /// </summary>
        public String CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets currency invoice amount including VAT
        /// </summary>
        public Decimal CurrencyInvoiceAmount { get; set; }

        /// <summary>
        /// Gets or sets currency invoice open amount including VAT
        /// </summary>
        public Decimal CurrencyInvoiceOpenAmount { get; set; }

        /// <summary>
        /// Gets or sets the AP/AR currency invoice VAT amount
        /// </summary>
        public Decimal CurrencyInvoiceVatAmount { get; set; }

        /// <summary>
        /// Gets or sets the user identifier
        /// </summary>
        public String UserID { get; set; }

        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Creates an account payable/account receivable descriptor
        /// </summary>
        /// <param name="aType">AR/AP</param>
        public AccountPayableReceivable(AccountPayableReceivableType aType)
            : base()
        {
            ID = String.Empty;
            Type = aType;
            FinancialYear = -1;
            FinancialPeriod = -1;
            Description = String.Empty;
            InvoiceNumber = string.Empty;
            InvoiceDate = DateTime.MinValue;
            InvoiceDueDate = DateTime.MinValue;
            CurrencyCode = string.Empty;
            UserID = string.Empty;
        }

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aPR">Account payable or account receivable descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(AccountPayableReceivable aPR)
        {
            return ID.Equals(aPR.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is AccountPayableReceivable))
                return false;
            return (Equals(aObject as AccountPayableReceivable));
        }

        /// <summary>
        /// Overrides the base class GetHashCode() method
        /// </summary>
        /// <returns>Bash code for the sell account descriptor</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The sell descriptor info</returns>
        public override String ToString()
        {
            return ID + ":" + InvoiceNumber + "$" + InvoiceAmount;
        }

        #endregion
    }
}
