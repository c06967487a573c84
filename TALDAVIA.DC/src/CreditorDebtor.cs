using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a creditor or debtor
    /// </summary>
    public class CreditorDebtor : Entity<Int32>
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the CreditorDebtor identifier
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Gets the CreditorDebtor type
        /// </summary>
        public CreditorDebtorType Type { get; private set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor company name
        /// </summary>
        public String CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor street address
        /// </summary>
        public Address StreetAddress { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor postal address
        /// </summary>
        public Address PostalAddress { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor telephone number
        /// </summary>
        public String Telephone { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor fax number
        /// </summary>
        public String Fax { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor email
        /// </summary>
        public String Email { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor web site
        /// </summary>
        public String Website { get; set; }

        /// <summary>
        /// Gets or sets the list of bank accounts, i.e. when supporting more than one
        /// </summary>
        public List<String> BankAccount
        {
            get
            {
                if (_bank_account == null)
                {
                    _bank_account = new List<String>();
                }
                return _bank_account;
            }
        }

        /// <summary>
        /// Gets or sets the CreditorDebtor terms of payment
        /// </summary>
        public String TermsOfPayment { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor pay VAT number
        /// </summary>
        public String VATNumber { get; set; }

        /// <summary>
        /// Gets or sets the CreditorDebtor status verificaton date
        /// </summary>
        public DateTime VATVerificationDate { get; set; }

        #endregion

        #region -- Construction --

        /// <summary>
        /// Creates a CreditorDebtor descriptor
        /// </summary>
        protected CreditorDebtor(CreditorDebtorType aType)
        {
            ID = String.Empty;
            Type = aType;
            CompanyName = String.Empty;
            StreetAddress = Address.Empty;
            PostalAddress = Address.Empty;
            Telephone = String.Empty;
            Fax = String.Empty;
            Email = String.Empty;
            Website = String.Empty;
            TermsOfPayment = String.Empty;
            VATNumber = String.Empty;
            VATVerificationDate = DateTime.MinValue;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aCreditorDebtor">Creditor descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(CreditorDebtor aCreditorDebtor)
        {
            return ID.Equals(aCreditorDebtor.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is CreditorDebtor))
                return false;
            return (Equals(aObject as CreditorDebtor));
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
            return (ID + ":" + CompanyName);
        }
        #endregion
        #region -- Protected Memebers --

        protected List<String> _bank_account;

        #endregion
    }
}
