using System;

namespace TALDAVIA.DC
{
    /// <summary>
    /// Represents a financial journal
    /// </summary>
    public class Journal : Entity<Int32>
    {

        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the journal identifier
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Gets or set the journal type
        /// </summary>
        public JournalType Type { get; set; }

        /// <summary>
        /// Gets or sets the journal descriptor
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the ledger account identifier
        /// </summary>
        public String LedgerAccountID { get; set; }
  
        #endregion
        #region -- Construction --

        /// <summary>
        /// Creates a Journal descriptor
        /// </summary>
        public Journal()
        {
            ID = String.Empty;
            Type = JournalType.Unknown;
            Description = String.Empty;
            LedgerAccountID = String.Empty;
        }
        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aJournal">Journal descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(Journal aJournal)
        {
            return ID.Equals(aJournal.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is Journal))
                return false;
            return (Equals(aObject as Journal));
        }

        /// <summary>
        /// Overrides the base class GetHashCode() method
        /// </summary>
        /// <returns>Bash code for the Journal</returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Overrides the base class ToString() method
        /// </summary>
        /// <returns>The Journal info</returns>
        public override String ToString()
        {
            return ID + ":" + Description;
        }

        /// <summary>
        /// Gets new instance of Journal initialized with default values
        /// </summary>
        public static readonly Journal Empty = new Journal();

        #endregion

    }
}
