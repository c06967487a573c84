using System;

namespace TALDAVIA.DC
{

    /// <summary>
    /// Represents the journal entry dimension entry
    /// </summary>
    public class JournalEntryDimension : Entity<Int32>
    {
        #region -- Public Properties --

        /// <summary>
        /// Gets or sets the dimension identifier
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// Gets or sets the dimension identifier description
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the dimension
        /// </summary>
        public Int32 Dimension { get; set; }

        /// <summary>
        /// Gets or sets the dimension value
        /// </summary>
        public String Value { get; set; }

        #endregion

        #region -- Construction --

        /// <summary>
        /// Creates a JournalEntryDimension descriptor
        /// </summary>
        public JournalEntryDimension()
        {
            ID = String.Empty;
            Description = String.Empty;
            Dimension = -1;
            Value = String.Empty;
        }
        #endregion
        #region -- Public Methods --

        /// <summary>
        /// Checks if current descriptor is equal with the specified descriptor
        /// </summary>
        /// <param name="aDimension">Dimension descriptor</param>
        /// <returns>True, if both descriptor are equal; False, otherwise</returns>
        public Boolean Equals(JournalEntryDimension aDimension)
        {
            return ID.Equals(aDimension.ID);
        }

        /// <summary>
        /// Overrides the base class Equals() method
        /// </summary>
        /// <param name="aObject">Returns this objecty, if both object are equal;
        /// False, otherwise</param>
        /// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
        public override Boolean Equals(object aObject)
        {
            if (false == (aObject is JournalEntryDimension))
                return false;
            return (Equals(aObject as JournalEntryDimension));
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
        /// <returns>The journalEntryDimension info</returns>
        public override String ToString()
        {
            return ID + ":" + Dimension;
        }
        #endregion

        public static JournalEntryDimension Empty = new JournalEntryDimension();

    }
}
